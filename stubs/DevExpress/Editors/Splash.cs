// Stand-in for DevExpress splash and wait forms (DevExpress.XtraSplashScreen, DevExpress.XtraWaitForm): a plain form shown without blocking.
using System;
using System.ComponentModel;
using System.Drawing;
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
		Form fForm;
		public SplashScreenManager() { }
		public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut) { fParent = parentForm; fFormType = splashFormType; }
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
		public static void CloseForm(bool throwExceptionIfAlreadyClosed, int closingDelay, Form formToActivate) => CloseForm(throwExceptionIfAlreadyClosed);
		public void ShowWaitForm()
		{
			if (IsSplashFormVisible || fFormType == null) return;
			fForm = (Form)Activator.CreateInstance(fFormType);
			fForm.ShowInTaskbar = false;
			if (fParent != null && !fParent.IsDisposed)
			{
				fForm.StartPosition = FormStartPosition.Manual;
				fForm.Location = new Point(fParent.Left + (fParent.Width - fForm.Width) / 2, fParent.Top + (fParent.Height - fForm.Height) / 2);
				fForm.Show(fParent);
			}
			else
			{
				fForm.StartPosition = FormStartPosition.CenterScreen;
				fForm.Show();
			}
			fForm.Refresh();
		}
		public void CloseWaitForm()
		{
			var form = fForm;
			fForm = null;
			if (form == null || form.IsDisposed) return;
			form.Close();
			form.Dispose();
		}
		public void SetWaitFormDescription(string description) { if (fForm is WaitForm w) { w.SetDescription(description); w.Refresh(); } }
		public void SendCommand(Enum cmd, object arg) { if (fForm is WaitForm w) w.ProcessCommand(cmd, arg); }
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
		public WaitForm() { FormBorderStyle = FormBorderStyle.FixedSingle; ControlBox = false; ShowInTaskbar = false; StartPosition = FormStartPosition.CenterScreen; }
		public virtual void SetCaption(string caption) { }
		public virtual void SetDescription(string description) { }
		public virtual void ProcessCommand(Enum cmd, object arg) { }
	}

	// A caption and a description beside a moving progress bar.
	public class ProgressPanel : BaseControl
	{
		readonly Label fCaption = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 20, Font = new Font(Control.DefaultFont.FontFamily, 10f) };
		readonly Label fDescription = new Label { Dock = DockStyle.Top, AutoSize = false, Height = 18 };
		readonly ProgressBar fBar = new ProgressBar { Dock = DockStyle.Left, Width = 32, Style = ProgressBarStyle.Marquee };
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
		public string Description { get => fDescription.Text; set => fDescription.Text = value; }
		public bool AutoHeight { get; set; }
		public bool AutoWidth { get; set; }
		public int ImageHorzOffset { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
		public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
		public DevExpress.XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
	}
}
