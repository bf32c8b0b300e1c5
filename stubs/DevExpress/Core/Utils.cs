// Stand-in for DevExpress Utils (DevExpress.Utils): appearance, alignment, tool tips, image collection.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils.Drawing;

namespace DevExpress.Utils
{
	public enum DefaultBoolean { True, False, Default }
	public enum HorzAlignment { Default, Near, Center, Far }
	public enum VertAlignment { Default, Top, Center, Bottom }
	public enum WordWrap { Default, Wrap, NoWrap }
	public enum FormatType { None, Numeric, DateTime, Custom }
	public enum Locations { Default, Top, Bottom, Left, Right }
	public enum GroupElementLocation { Default, Left, Right }
	public enum ToolTipIconType { None, Information, Warning, Error, Question, Hand }
	public enum ToolTipType { Default, Standard, SuperTip }
	public enum ToolTipStyle { Default, WindowsXP, Windows7, SuperTip }

	public class HideException : Exception { }

	public class FormatInfo
	{
		public FormatType FormatType { get; set; }
		public string FormatString { get; set; } = "";
		public string GetDisplayText(object value)
		{
			if (value == null || value is DBNull) return "";
			if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return value.ToString();
			try { return FormatString.Contains("{") ? string.Format(FormatString, value) : value is IFormattable f ? f.ToString(FormatString, null) : value.ToString(); }
			catch (FormatException) { return value.ToString(); }
		}
	}

	public class TextOptions
	{
		public HorzAlignment HAlignment { get; set; }
		public VertAlignment VAlignment { get; set; }
		public WordWrap WordWrap { get; set; }
	}

	public class AppearanceOptions
	{
		public bool UseBackColor { get; set; }
		public bool UseForeColor { get; set; }
		public bool UseBorderColor { get; set; }
		public bool UseFont { get; set; }
		public bool UseTextOptions { get; set; }
	}

	public class AppearanceObject
	{
		Color fBackColor, fForeColor, fBorderColor;
		Font fFont;
		public event EventHandler Changed;
		public static Font DefaultFont { get; set; } = Control.DefaultFont;
		public static Font DefaultMenuFont { get; set; } = SystemFonts.MenuFont ?? Control.DefaultFont;
		public AppearanceOptions Options { get; } = new AppearanceOptions();
		public TextOptions TextOptions { get; } = new TextOptions();
		public Color BackColor { get => fBackColor; set { fBackColor = value; Options.UseBackColor = true; OnChanged(); } }
		public Color BackColor2 { get; set; }
		public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
		public Color ForeColor { get => fForeColor; set { fForeColor = value; Options.UseForeColor = true; OnChanged(); } }
		public Color BorderColor { get => fBorderColor; set { fBorderColor = value; Options.UseBorderColor = true; OnChanged(); } }
		public Font Font { get => fFont ?? DefaultFont; set { fFont = value; Options.UseFont = value != null; OnChanged(); } }
		public FontStyle FontStyleDelta { get; set; }
		void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
		/// <summary>
		/// Copies only the colours, the font, their Use flags and the two alignments. BackColor2,
		/// GradientMode, FontStyleDelta, WordWrap and the UseTextOptions flag stay as they were,
		/// whereas the library's Assign copies the whole appearance.
		/// </summary>
		public virtual void Assign(AppearanceObject source)
		{
			if (source == null) return;
			fBackColor = source.fBackColor; fForeColor = source.fForeColor; fBorderColor = source.fBorderColor; fFont = source.fFont;
			Options.UseBackColor = source.Options.UseBackColor; Options.UseForeColor = source.Options.UseForeColor;
			Options.UseFont = source.Options.UseFont; Options.UseBorderColor = source.Options.UseBorderColor;
			TextOptions.HAlignment = source.TextOptions.HAlignment; TextOptions.VAlignment = source.TextOptions.VAlignment;
			OnChanged();
		}
		public Font GetFont() => FontStyleDelta == FontStyle.Regular ? Font : new Font(Font, Font.Style | FontStyleDelta);
		public Brush GetForeBrush(GraphicsCache cache) => cache.GetSolidBrush(Options.UseForeColor ? ForeColor : SystemColors.ControlText);
		public StringFormat GetStringFormat()
		{
			StringAlignment Map(int a) => a == 2 ? StringAlignment.Center : a == 3 ? StringAlignment.Far : StringAlignment.Near;
			var format = new StringFormat { Alignment = Map((int)TextOptions.HAlignment), LineAlignment = Map((int)TextOptions.VAlignment) };
			if (TextOptions.WordWrap != WordWrap.Wrap) format.FormatFlags |= StringFormatFlags.NoWrap;
			return format;
		}
		public void DrawString(GraphicsCache cache, string text, Rectangle bounds) => cache.Graphics.DrawString(text, GetFont(), GetForeBrush(cache), bounds, GetStringFormat());
		internal void ApplyTo(Control c)
		{
			if (Options.UseBackColor) c.BackColor = BackColor;
			if (Options.UseForeColor) c.ForeColor = ForeColor;
			if (Options.UseFont && fFont != null) c.Font = fFont;
		}
	}

	public class SerializableAppearanceObject : AppearanceObject { }

	public struct PointFloat
	{
		public PointFloat(float x, float y) { X = x; Y = y; }
		public float X { get; set; }
		public float Y { get; set; }
	}

	public class KeyShortcut
	{
		public KeyShortcut(Keys key) { Key = key; }
		public Keys Key { get; }
	}

	public class OptionsLayoutBase
	{
		public string LayoutVersion { get; set; } = "";
	}

	public class LayoutAllowEventArgs : EventArgs
	{
		public LayoutAllowEventArgs(string previousVersion) { PreviousVersion = previousVersion; }
		public bool Allow { get; set; } = true;
		public string PreviousVersion { get; }
	}

	public class DXMouseEventArgs : MouseEventArgs
	{
		public DXMouseEventArgs(MouseButtons button, int clicks, int x, int y, int delta) : base(button, clicks, x, y, delta) { }
		public bool Handled { get; set; }
		public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e) => e as DXMouseEventArgs ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
	}

	[ToolboxItem(false)]
	public class ImageCollection : Component, ISupportInitialize
	{
		readonly ImageList fList = new ImageList();
		public ImageCollection() { }
		public ImageCollection(IContainer container) { container?.Add(this); }
		public ImageList.ImageCollection Images => fList.Images;
		/// <summary>
		/// This is only stored: images in a stream set here never reach Images, and BeginInit and
		/// EndInit do nothing, while the library's collection loads its images from this stream.
		/// </summary>
		public ImageCollectionStreamer ImageStream { get; set; }
		public Color TransparentColor { get => fList.TransparentColor; set => fList.TransparentColor = value; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class ImageCollectionStreamer { }

	/// <summary>The library's image list adds an image under a name: image first.</summary>
	public static class ImageCollectionImagesExtensions
	{
		public static void Add(this ImageList.ImageCollection images, Image image, string name) => images.Add(name, image);
	}

	public class ToolTipItem
	{
		public string Text { get; set; }
		public Image Image { get; set; }
		public Font Font { get; set; }
		public DefaultBoolean AllowHtmlText { get; set; }
		public int LeftIndent { get; set; }
	}
	public class ToolTipTitleItem : ToolTipItem { }
	public class ToolTipSeparatorItem : ToolTipItem { }

	public class ToolTipItemCollection : List<ToolTipItem>
	{
		public ToolTipItem Add(string text) { var i = new ToolTipItem { Text = text }; Add(i); return i; }
		public ToolTipTitleItem AddTitle(string text) { var i = new ToolTipTitleItem { Text = text }; Add(i); return i; }
		public ToolTipSeparatorItem AddSeparator() { var i = new ToolTipSeparatorItem(); Add(i); return i; }
	}

	public class SuperToolTipSetupArgs
	{
		public ToolTipItem Title { get; } = new ToolTipTitleItem();
		public ToolTipItem Contents { get; } = new ToolTipItem();
	}

	public class SuperToolTip
	{
		public ToolTipItemCollection Items { get; } = new ToolTipItemCollection();
		public DefaultBoolean AllowHtmlText { get; set; }
		public int MaxWidth { get; set; }
		public void Setup(SuperToolTipSetupArgs info)
		{
			Items.Clear();
			if (!string.IsNullOrEmpty(info.Title.Text)) Items.AddTitle(info.Title.Text);
			if (!string.IsNullOrEmpty(info.Contents.Text)) Items.Add(info.Contents.Text);
		}
		// The texts of the items, one a line, without HTML tags.
		public override string ToString() => System.Text.RegularExpressions.Regex.Replace(string.Join(Environment.NewLine, Items.FindAll(i => !string.IsNullOrEmpty(i.Text)).ConvertAll(i => i.Text)), "<[^>]*>", "");
	}

	public class ToolTipControlInfo
	{
		public ToolTipControlInfo() { }
		public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
		public ToolTipControlInfo(object obj, string text, string title) : this(obj, text) { Title = title; }
		public object Object { get; set; }
		public string Text { get; set; }
		public string Title { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public bool ImmediateToolTip { get; set; }
		public DefaultBoolean AllowHtmlText { get; set; }
		public ToolTipType ToolTipType { get; set; }
	}

	public class ToolTipControllerEventArgsBase : EventArgs
	{
		public Control SelectedControl { get; set; }
	}

	public class ToolTipControllerGetActiveObjectInfoEventArgs : ToolTipControllerEventArgsBase
	{
		public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, ToolTipControlInfo info, Point controlMousePosition)
		{ SelectedControl = control; Info = info; ControlMousePosition = controlMousePosition; }
		public ToolTipControlInfo Info { get; set; }
		public Point ControlMousePosition { get; }
	}
	public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

	public class ToolTipControllerShowEventArgs : ToolTipControllerEventArgsBase
	{
		public string ToolTip { get; set; }
		public string Title { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public bool Show { get; set; } = true;
	}
	public delegate void ToolTipControllerBeforeShowEventHandler(object sender, ToolTipControllerShowEventArgs e);

	// Shows hints through a WinForms ToolTip on the control under the mouse (or the active form).
	public class ToolTipController : Component
	{
		static ToolTipController fDefault;
		readonly ToolTip fTip = new ToolTip();
		readonly Dictionary<Control, string> fTexts = new Dictionary<Control, string>();
		Control fShownOn;
		object fLastObject;
		public ToolTipController() { }
		public ToolTipController(IContainer container) : this() { container?.Add(this); }
		public static ToolTipController DefaultController => fDefault ?? (fDefault = new ToolTipController());
		public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
		public event ToolTipControllerBeforeShowEventHandler BeforeShow;
		public int AutoPopDelay { get => fTip.AutoPopDelay; set => fTip.AutoPopDelay = value; }
		public int InitialDelay { get => fTip.InitialDelay; set => fTip.InitialDelay = value; }
		/// <summary>
		/// Rounded, CloseOnClick, SuperTipMaxWidth, ToolTipType and ToolTipStyle are kept, but
		/// nothing here reads them; the library's controller uses them to choose and draw its hint
		/// window.
		/// </summary>
		public bool Rounded { get; set; }
		public DefaultBoolean CloseOnClick { get; set; }
		public int SuperTipMaxWidth { get; set; }
		public ToolTipType ToolTipType { get; set; }
		public ToolTipStyle ToolTipStyle { get; set; }
		public void SetToolTipDuration(int seconds) => fTip.AutoPopDelay = Math.Max(1, seconds) * 1000;
		public void SetToolTip(Control control, string text) { if (control == null) return; fTexts[control] = text; fTip.SetToolTip(control, text); }
		public string GetToolTip(Control control) => control != null && fTexts.TryGetValue(control, out var t) ? t : null;
		// Asks GetActiveObjectInfo, as the mouse moves over the control, what hint to show.
		internal void Attach(Control control)
		{
			control.MouseMove -= OnControlMouseMove; control.MouseMove += OnControlMouseMove;
			control.MouseLeave -= OnControlMouseLeave; control.MouseLeave += OnControlMouseLeave;
		}
		void OnControlMouseLeave(object sender, EventArgs e) { HideHint(); fLastObject = null; }
		void OnControlMouseMove(object sender, MouseEventArgs e)
		{
			if (GetActiveObjectInfo == null) return;
			var control = (Control)sender;
			var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, null, e.Location);
			GetActiveObjectInfo(this, args);
			if (args.Info == null) { if (fLastObject != null) HideHint(); fLastObject = null; return; }
			if (Equals(args.Info.Object, fLastObject)) return;
			fLastObject = args.Info.Object;
			ShowHint(args.Info, control.PointToScreen(new Point(e.X + 12, e.Y + 16)));
		}
		public void ShowHint(ToolTipControlInfo info, Point screenPoint) { if (info != null) ShowText(info.Text, info.Title, info.SuperTip, screenPoint); }
		public void ShowHint(string toolTip) => ShowText(toolTip, null, null, Cursor.Position);
		public void ShowHint(string toolTip, Point screenPoint) => ShowText(toolTip, null, null, screenPoint);
		public void ShowHint(string toolTip, string title, Point screenPoint) => ShowText(toolTip, title, null, screenPoint);
		void ShowText(string text, string title, SuperToolTip superTip, Point screenPoint)
		{
			var args = new ToolTipControllerShowEventArgs { ToolTip = text, Title = title, SuperTip = superTip };
			BeforeShow?.Invoke(this, args);
			if (!args.Show) return;
			// A super tip is shown as its plain text with tags removed, and nothing is shown when
			// no form is active, unlike the library, which draws super tips with their title,
			// items and separators in its own window.
			text = args.SuperTip?.ToString() ?? args.ToolTip;
			var form = Form.ActiveForm;
			if (string.IsNullOrEmpty(text) || form == null) return;
			HideHint();
			fShownOn = form;
			fTip.ToolTipTitle = args.Title ?? "";
			fTip.Show(text, form, form.PointToClient(screenPoint), AutoPopDelay > 0 ? AutoPopDelay : 5000);
		}
		public void HideHint() { if (fShownOn != null && !fShownOn.IsDisposed) fTip.Hide(fShownOn); fShownOn = null; }
		protected override void Dispose(bool disposing) { if (disposing) fTip.Dispose(); base.Dispose(disposing); }
	}
}

namespace DevExpress.Utils.Drawing
{
	public enum ProgressAnimationMode { Default, Cycle, PingPong }

	public class GraphicsCache : IDisposable
	{
		public GraphicsCache(Graphics graphics) { Graphics = graphics; }
		public Graphics Graphics { get; }
		public DevExpress.Utils.Paint.XPaint Paint { get; } = new DevExpress.Utils.Paint.XPaint();
		/// <summary>
		/// Gives a new brush on every call, which nothing here disposes, while the library's
		/// GraphicsCache keeps brushes by colour and frees them when it is disposed.
		/// </summary>
		public Brush GetSolidBrush(Color color) => new SolidBrush(color);
		public void DrawImage(Image image, Rectangle rect) => Graphics.DrawImage(image, rect);
		// Text turned by the angle (degrees) about the centre of the bounds.
		public void DrawVString(string text, Font font, Brush brush, Rectangle bounds, StringFormat format, int angle)
		{
			var state = Graphics.Save();
			Graphics.TranslateTransform(bounds.X + bounds.Width / 2f, bounds.Y + bounds.Height / 2f);
			Graphics.RotateTransform(angle);
			bool turned = angle % 180 != 0;
			float w = turned ? bounds.Height : bounds.Width, h = turned ? bounds.Width : bounds.Height;
			Graphics.DrawString(text, font, brush, new RectangleF(-w / 2, -h / 2, w, h), format);
			Graphics.Restore(state);
		}
		/// <summary>
		/// Frees nothing in this stub; the library's cache disposes the brushes, pens and other
		/// objects it has handed out.
		/// </summary>
		public void Dispose() { }
	}

	public class ObjectInfoArgs
	{
		public Rectangle Bounds { get; set; }
		public GraphicsCache Cache { get; set; }
		public Graphics Graphics => Cache?.Graphics;
	}

	public class DrawElementInfo
	{
		public DrawElementInfo(ObjectPainter painter, ObjectInfoArgs info) { ElementPainter = painter; ElementInfo = info; }
		public ObjectPainter ElementPainter { get; }
		public ObjectInfoArgs ElementInfo { get; }
	}

	public class ObjectPainter
	{
		public virtual void DrawObject(ObjectInfoArgs e) { }
		public static void DrawObject(GraphicsCache cache, ObjectPainter painter, ObjectInfoArgs e)
		{
			if (painter == null || e == null) return;
			e.Cache = cache;
			painter.DrawObject(e);
		}
	}
}

namespace DevExpress.Utils.Paint
{
	public class XPaint
	{
		public void DrawImage(Graphics g, Image image, Rectangle rect) => g.DrawImage(image, rect);
	}
}
