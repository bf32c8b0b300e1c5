// Stand-in for DevExpress splash and wait forms (DevExpress.XtraSplashScreen, DevExpress.XtraWaitForm): a plain form without a title bar,
// shown and run on a thread of its own, so it answers clicks while the caller's thread works; callers reach it through the manager.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;

namespace DevExpress.XtraSplashScreen
{

	public class SplashScreenManager : Component
	{
		readonly Form fParent;
		readonly Type fFormType;
		volatile Form fForm;
		Thread fThread;
		int fCalls;
		readonly ManualResetEventSlim fWake = new ManualResetEventSlim();
		public SplashScreenManager() { }
		/// <summary>
		/// useFadeIn and useFadeOut are ignored in this stub, so the form appears and disappears at
		/// once, while DevExpress fades it in and out when they are true.
		/// </summary>
		public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut) { fParent = parentForm; fFormType = splashFormType; }
		/// <summary>
		/// allowGlowEffect is ignored here as well.
		/// </summary>
		public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut, bool allowGlowEffect) : this(parentForm, splashFormType, useFadeIn, useFadeOut) { }
		public static SplashScreenManager Default { get; private set; }
		public bool IsSplashFormVisible => fForm != null && !fForm.IsDisposed && fForm.Visible;
		public static void ShowForm(Type type) => ShowForm(null, type, true, true, false);
		public static void ShowForm(Form parentForm, Type type) => ShowForm(parentForm, type, true, true, false);
		public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut) => ShowForm(parentForm, type, useFadeIn, useFadeOut, false);
		public static void ShowForm(Form parentForm, Type type, bool useFadeIn, bool useFadeOut, bool throwExceptionIfAlreadyOpened)
		{
			if (Default != null && Default.IsSplashFormVisible)
			{
				if (throwExceptionIfAlreadyOpened) throw new InvalidOperationException("Splash form has already been opened.");
				return;
			}
			Default = new SplashScreenManager(parentForm, type, useFadeIn, useFadeOut);
			Default.ShowWaitForm();
		}
		public static void CloseForm() => CloseForm(false);
		public static void CloseForm(bool throwExceptionIfAlreadyClosed)
		{
			if (Default == null || !Default.IsSplashFormVisible)
			{
				if (throwExceptionIfAlreadyClosed) throw new InvalidOperationException("Splash form has already been closed.");
				return;
			}
			Default.CloseWaitForm();
		}
		/// <summary>
		/// closingDelay and formToActivate are ignored in this stub, so the form closes at once and
		/// no form is activated, unlike DevExpress, which waits the delay and then activates
		/// formToActivate.
		/// </summary>
		public static void CloseForm(bool throwExceptionIfAlreadyClosed, int closingDelay, Form formToActivate) => CloseForm(throwExceptionIfAlreadyClosed);
		public void ShowWaitForm()
		{
			if (IsSplashFormVisible || fFormType == null) return;
			var parent = fParent != null && !fParent.IsDisposed ? fParent.Bounds : (Rectangle?)null;
			var shown = new ManualResetEventSlim();
			fThread = new Thread(() =>
			{
				var form = (Form)Activator.CreateInstance(fFormType);
				form.ShowInTaskbar = false;
				form.StartPosition = parent == null ? FormStartPosition.CenterScreen : FormStartPosition.Manual;
				if (parent is Rectangle p) form.Location = new Point(p.Left + (p.Width - form.Width) / 2, p.Top + (p.Height - form.Height) / 2);
				fForm = form;
				// Shown and pumped here rather than by Application.Run, whose activation would take over timers of the caller's thread.
				form.Show();
				Paint(form);
				shown.Set();
				// Mono's window and drawing code is not safe for two threads at once: the form handles its messages while its caller
				// waits on it, or while the pointer is over it (a click on Cancel while the caller works).
				while (!form.IsDisposed && form.Visible)
				{
					if (fCalls > 0 || form.Bounds.Contains(Control.MousePosition)) Application.DoEvents();
					fWake.Wait(20);
					fWake.Reset();
				}
				form.Dispose();
			}) { IsBackground = true, Name = "Wait form" };
			fThread.SetApartmentState(ApartmentState.STA);
			fThread.Start();
			shown.Wait();
		}
		public void CloseWaitForm()
		{
			var form = fForm;
			var thread = fThread;
			fForm = null;
			if (form == null || form.IsDisposed) return;
			Call(form, () => { form.Close(); form.Dispose(); });
			if (Thread.CurrentThread != thread) thread.Join();
		}
		static void Paint(Form form)
		{
			form.Refresh();
			Application.DoEvents();
		}
		// Runs the action on the form's thread and waits for it.
		void Call(Form form, Action action)
		{
			if (!form.InvokeRequired) { action(); return; }
			Interlocked.Increment(ref fCalls);
			try
			{
				var result = form.BeginInvoke(action);
				fWake.Set();
				form.EndInvoke(result);
			}
			catch (InvalidOperationException) { }
			finally { Interlocked.Decrement(ref fCalls); }
		}
		void OnForm(Action<WaitForm> action) { if (fForm is WaitForm w) Call(w, () => { action(w); Paint(w); }); }
		public void SetWaitFormDescription(string description) => OnForm(w => w.SetDescription(description));
		public void SendCommand(Enum cmd, object arg) => OnForm(w => w.ProcessCommand(cmd, arg));
		protected override void Dispose(bool disposing) { if (disposing) CloseWaitForm(); base.Dispose(disposing); }
	}

	class DefaultWaitForm : WaitForm
	{
		readonly ProgressPanel fPanel = new ProgressPanel { Dock = DockStyle.Fill };
		public DefaultWaitForm() { Controls.Add(fPanel); ClientSize = new Size(246, 66); }
		public override void SetCaption(string caption) => fPanel.Caption = caption;
		public override void SetDescription(string description) => fPanel.Description = description;
	}
}

namespace DevExpress.XtraWaitForm
{
	public class WaitForm : XtraForm
	{
		public WaitForm() { FormBorderStyle = FormBorderStyle.None; Padding = new Padding(1); ControlBox = false; ShowInTaskbar = false; StartPosition = FormStartPosition.CenterScreen; }
		// A thin frame in place of the title bar's.
		protected override void OnPaint(PaintEventArgs e) { base.OnPaint(e); ControlPaint.DrawBorder(e.Graphics, ClientRectangle, SystemColors.ControlDark, ButtonBorderStyle.Solid); }
		public virtual void SetCaption(string caption) { }
		public virtual void SetDescription(string description) { }
		public virtual void ProcessCommand(Enum cmd, object arg) { }
	}

	// A caption and a description beside a moving progress bar.
	public class ProgressPanel : BaseControl
	{
		readonly Label fCaption = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20, Font = new Font(Control.DefaultFont.FontFamily, 10f) };
		readonly Label fDescription = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 18 };
		readonly ProgressBar fBar = new ProgressBar { Dock = DockStyle.Left, Width = 32 };
		public ProgressPanel()
		{
			var texts = new Panel { Dock = DockStyle.Fill, Padding = new Padding(6, 4, 4, 4) };
			texts.Controls.Add(fDescription);
			texts.Controls.Add(fCaption);
			Controls.Add(texts);
			Controls.Add(fBar);
			AppearanceCaption.Changed += (s, e) => AppearanceCaption.ApplyTo(fCaption);
			AppearanceDescription.Changed += (s, e) => AppearanceDescription.ApplyTo(fDescription);
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
			Size = new Size(246, 66);
		}
		public string Caption { get => fCaption.Text; set => fCaption.Text = value; }
		/// <summary>
		/// The bar moves here only when the description changes, by 10 each time and wrapping after
		/// 100 (90 becomes 100, 100 becomes 0), while DevExpress's ProgressPanel animates its
		/// indicator on its own.
		/// </summary>
		public string Description { get => fDescription.Text; set { fDescription.Text = value; fBar.Value = (fBar.Value + 10) % 110; } }
		/// <summary>
		/// AutoHeight, AutoWidth and ImageHorzOffset are only stored in this stub and change
		/// neither size nor layout, unlike DevExpress, where AutoHeight and AutoWidth fit the panel
		/// to its content.
		/// </summary>
		public bool AutoHeight { get; set; }
		public bool AutoWidth { get; set; }
		public int ImageHorzOffset { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
		public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
	}
}
