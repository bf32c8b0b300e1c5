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
	public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
	public enum FormatType { None, Numeric, DateTime, Custom }
	public enum Locations { Default, Top, Bottom, Left, Right }
	public enum GroupElementLocation { Default, BeforeText, AfterText, Left = BeforeText }
	public enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning, WindLogo }
	public enum ToolTipType { Default, Standard, SuperTip, Flyout }
	public enum ToolTipStyle { Default, WindowsXP, Windows7, SuperTip }
	public enum ToolTipLocation { Default, BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom }

	public class HideException : Exception { }

	public class FormatInfo
	{
		public FormatType FormatType { get; set; }
		public string FormatString { get; set; } = "";
		public IFormatProvider Format { get; set; }
		public string GetDisplayText(object value)
		{
			if (value == null || value is DBNull) return "";
			if (FormatType == FormatType.None || string.IsNullOrEmpty(FormatString)) return value.ToString();
			try { return FormatString.Contains("{") ? string.Format(Format, FormatString, value) : value is IFormattable f ? f.ToString(FormatString, Format) : value.ToString(); }
			catch (FormatException) { return value.ToString(); }
		}
	}

	public class TextOptions
	{
		public HorzAlignment HAlignment { get; set; }
		public VertAlignment VAlignment { get; set; }
		public WordWrap WordWrap { get; set; }
		public Trimming Trimming { get; set; }
	}

	public class AppearanceOptions
	{
		public bool UseBackColor { get; set; }
		public bool UseForeColor { get; set; }
		public bool UseBorderColor { get; set; }
		public bool UseFont { get; set; }
		public bool UseTextOptions { get; set; }
		public bool UseImage { get; set; }
	}

	public class AppearanceObject
	{
		Color fBackColor, fForeColor, fBorderColor, fBackColor2;
		Font fFont;
		public event EventHandler Changed;
		public static Font DefaultFont { get; set; } = Control.DefaultFont;
		public static Font DefaultMenuFont { get; set; } = SystemFonts.MenuFont ?? Control.DefaultFont;
		public AppearanceOptions Options { get; } = new AppearanceOptions();
		public TextOptions TextOptions { get; } = new TextOptions();
		public Color BackColor { get => fBackColor; set { fBackColor = value; Options.UseBackColor = true; OnChanged(); } }
		public Color BackColor2 { get => fBackColor2; set { fBackColor2 = value; OnChanged(); } }
		public Color ForeColor { get => fForeColor; set { fForeColor = value; Options.UseForeColor = true; OnChanged(); } }
		public Color BorderColor { get => fBorderColor; set { fBorderColor = value; Options.UseBorderColor = true; OnChanged(); } }
		public Font Font { get => fFont ?? DefaultFont; set { fFont = value; Options.UseFont = value != null; OnChanged(); } }
		public FontStyle FontStyleDelta { get; set; }
		public int FontSizeDelta { get; set; }
		public Image Image { get; set; }
		public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
		public object Tag { get; set; }
		protected void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
		public virtual void Assign(AppearanceObject source)
		{
			if (source == null) return;
			fBackColor = source.fBackColor; fForeColor = source.fForeColor; fBorderColor = source.fBorderColor; fFont = source.fFont;
			Options.UseBackColor = source.Options.UseBackColor; Options.UseForeColor = source.Options.UseForeColor;
			Options.UseFont = source.Options.UseFont; Options.UseBorderColor = source.Options.UseBorderColor;
			TextOptions.HAlignment = source.TextOptions.HAlignment; TextOptions.VAlignment = source.TextOptions.VAlignment;
			OnChanged();
		}
		public virtual void Reset() { fBackColor = fForeColor = fBorderColor = Color.Empty; fFont = null; Options.UseBackColor = Options.UseForeColor = Options.UseFont = Options.UseBorderColor = false; OnChanged(); }
		public Font GetFont() => Font;
		public Color GetBackColor() => BackColor;
		public Color GetForeColor() => ForeColor;
		public void DrawString(GraphicsCache cache, string text, Rectangle bounds) => cache.Graphics.DrawString(text, Font, new SolidBrush(Options.UseForeColor ? ForeColor : SystemColors.ControlText), bounds);
		public void FillRectangle(GraphicsCache cache, Rectangle bounds) => cache.Graphics.FillRectangle(new SolidBrush(BackColor), bounds);
		internal void ApplyTo(Control c)
		{
			if (Options.UseBackColor) c.BackColor = BackColor;
			if (Options.UseForeColor) c.ForeColor = ForeColor;
			if (Options.UseFont && fFont != null) c.Font = fFont;
		}
	}

	public class SerializableAppearanceObject : AppearanceObject { }
	public class AppearanceDefault : AppearanceObject { }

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
		public static readonly KeyShortcut Empty = new KeyShortcut(Keys.None);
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
		public ImageCollection() { }
		public ImageCollection(IContainer container) { container?.Add(this); }
		public ImageList.ImageCollection Images => fList.Images;
		readonly ImageList fList = new ImageList();
		public ImageCollectionStreamer ImageStream { get; set; }
		public Color TransparentColor { get => fList.TransparentColor; set => fList.TransparentColor = value; }
		public Size ImageSize { get => fList.ImageSize; set => fList.ImageSize = value; }
		public void AddImage(Image image) => fList.Images.Add(image);
		public void AddImage(Image image, string key) => fList.Images.Add(key, image);
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class ImageCollectionStreamer
	{
		public ImageCollectionStreamer(ImageCollection owner) { }
	}

	public class ToolTipItem
	{
		public string Text { get; set; }
		public Image Image { get; set; }
		public Font Font { get; set; }
		public DefaultBoolean AllowHtmlText { get; set; }
		public int LeftIndent { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
	}
	public class ToolTipTitleItem : ToolTipItem { }
	public class ToolTipSeparatorItem : ToolTipItem { }

	public class ToolTipItemCollection : List<object>
	{
		public ToolTipItem Add(string text) { var i = new ToolTipItem { Text = text }; Add(i); return i; }
		public ToolTipTitleItem AddTitle(string text) { var i = new ToolTipTitleItem { Text = text }; Add(i); return i; }
		public ToolTipSeparatorItem AddSeparator() { var i = new ToolTipSeparatorItem(); Add(i); return i; }
	}

	public class SuperToolTipSetupArgs
	{
		public ToolTipItem Title { get; } = new ToolTipTitleItem();
		public ToolTipItem Contents { get; } = new ToolTipItem();
		public ToolTipItem Footer { get; } = new ToolTipTitleItem();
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
		public override string ToString() => string.Join(Environment.NewLine, Items.ConvertAll(i => (i as ToolTipItem)?.Text).FindAll(t => !string.IsNullOrEmpty(t)));
	}

	public class ToolTipControlInfo
	{
		public ToolTipControlInfo() { }
		public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
		public ToolTipControlInfo(object obj, string text, string title) : this(obj, text) { Title = title; }
		public ToolTipControlInfo(object obj, string text, bool immediateToolTip, ToolTipIconType iconType) : this(obj, text) { ImmediateToolTip = immediateToolTip; IconType = iconType; }
		public object Object { get; set; }
		public string Text { get; set; }
		public string Title { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public bool ImmediateToolTip { get; set; }
		public DefaultBoolean AllowHtmlText { get; set; }
		public ToolTipIconType IconType { get; set; }
		public ToolTipType ToolTipType { get; set; }
		public ToolTipLocation ToolTipLocation { get; set; }
		public Point ToolTipPosition { get; set; } = new Point(-10000, -10000);
	}

	public class ToolTipControllerEventArgsBase : EventArgs
	{
		public Control SelectedControl { get; set; }
		public object SelectedObject { get; set; }
	}

	public class ToolTipControllerGetActiveObjectInfoEventArgs : ToolTipControllerEventArgsBase
	{
		public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, object obj, ToolTipControlInfo info, Point controlMousePosition)
		{ SelectedControl = control; SelectedObject = obj; Info = info; ControlMousePosition = controlMousePosition; }
		public ToolTipControlInfo Info { get; set; }
		public Point ControlMousePosition { get; }
	}
	public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

	public class ToolTipControllerShowEventArgs : ToolTipControllerEventArgsBase
	{
		public string ToolTip { get; set; }
		public string Title { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public ToolTipIconType IconType { get; set; }
		public ToolTipType ToolTipType { get; set; }
		public bool AllowHtmlText { get; set; }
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
		public ToolTipController() { }
		public ToolTipController(IContainer container) : this() { container?.Add(this); }
		public static ToolTipController DefaultController => fDefault ?? (fDefault = new ToolTipController());
		public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;
		public event ToolTipControllerBeforeShowEventHandler BeforeShow;
		public int AutoPopDelay { get => fTip.AutoPopDelay; set => fTip.AutoPopDelay = value; }
		public int InitialDelay { get => fTip.InitialDelay; set => fTip.InitialDelay = value; }
		public int ReshowDelay { get => fTip.ReshowDelay; set => fTip.ReshowDelay = value; }
		public bool Rounded { get; set; }
		public bool AllowHtmlText { get; set; }
		public bool Active { get => fTip.Active; set => fTip.Active = value; }
		public bool KeepWhileHovered { get; set; }
		public int SuperTipMaxWidth { get; set; }
		public ToolTipType ToolTipType { get; set; }
		public ToolTipStyle ToolTipStyle { get; set; }
		public ToolTipLocation ToolTipLocation { get; set; }
		public ToolTipIconType IconType { get; set; }
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public AppearanceObject AppearanceTitle { get; } = new AppearanceObject();
		public void SetToolTipDuration(int seconds) => fTip.AutoPopDelay = Math.Max(1, seconds) * 1000;
		public void SetToolTip(Control control, string text) { if (control == null) return; fTexts[control] = text; fTip.SetToolTip(control, text); }
		public string GetToolTip(Control control) => control != null && fTexts.TryGetValue(control, out var t) ? t : null;
		public void SetTitle(Control control, string title) { }
		public void SetToolTipIconType(Control control, ToolTipIconType type) { }
		public void SetSuperTip(Control control, SuperToolTip tip) => SetToolTip(control, tip?.ToString());
		public void SetAllowHtmlText(Control control, DefaultBoolean value) { }
		internal void Attach(Control control) { control.MouseMove -= OnControlMouseMove; control.MouseMove += OnControlMouseMove; control.MouseLeave -= OnControlMouseLeave; control.MouseLeave += OnControlMouseLeave; }
		void OnControlMouseLeave(object sender, EventArgs e) => HideHint();
		object fLastObject;
		void OnControlMouseMove(object sender, MouseEventArgs e)
		{
			var control = (Control)sender;
			if (GetActiveObjectInfo == null) return;
			var args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, null, null, e.Location);
			GetActiveObjectInfo(this, args);
			if (args.Info == null) { if (fLastObject != null) HideHint(); fLastObject = null; return; }
			if (Equals(args.Info.Object, fLastObject)) return;
			fLastObject = args.Info.Object;
			ShowHint(args.Info, control.PointToScreen(new Point(e.X + 12, e.Y + 16)));
		}
		public void ShowHint(ToolTipControlInfo info) => ShowHint(info, Cursor.Position);
		public void ShowHint(ToolTipControlInfo info, Point screenPoint)
		{
			if (info == null) return;
			ShowText(info.SuperTip?.ToString() ?? info.Text, info.Title, info.IconType, info.SuperTip, screenPoint);
		}
		public void ShowHint(string toolTip) => ShowText(toolTip, null, IconType, null, Cursor.Position);
		public void ShowHint(string toolTip, Point screenPoint) => ShowText(toolTip, null, IconType, null, screenPoint);
		public void ShowHint(string toolTip, string title, Point screenPoint) => ShowText(toolTip, title, IconType, null, screenPoint);
		public void ShowHint(string toolTip, string title) => ShowText(toolTip, title, IconType, null, Cursor.Position);
		public void ShowHint(string toolTip, string title, Control control, ToolTipLocation location) => ShowText(toolTip, title, IconType, null, control?.PointToScreen(new Point(0, control.Height)) ?? Cursor.Position);
		public void ShowHint(string toolTip, Control control, ToolTipLocation location) => ShowHint(toolTip, null, control, location);
		public void ShowHint(string toolTip, ToolTipLocation location) => ShowHint(toolTip);
		public void ShowHint(ToolTipControllerShowEventArgs args) => ShowText(args.ToolTip, args.Title, args.IconType, args.SuperTip, Cursor.Position);
		void ShowText(string text, string title, ToolTipIconType icon, SuperToolTip superTip, Point screenPoint)
		{
			var args = new ToolTipControllerShowEventArgs { ToolTip = text, Title = title, IconType = icon, SuperTip = superTip, ToolTipType = ToolTipType };
			BeforeShow?.Invoke(this, args);
			if (!args.Show) return;
			text = args.SuperTip?.ToString() ?? args.ToolTip;
			if (string.IsNullOrEmpty(text)) return;
			var owner = Control.FromHandle(WindowFromPointSafe(screenPoint)) ?? Form.ActiveForm;
			if (owner == null) return;
			HideHint();
			fShownOn = owner;
			fTip.ToolTipTitle = args.Title ?? "";
			fTip.Show(text, owner, owner.PointToClient(screenPoint), AutoPopDelay > 0 ? AutoPopDelay : 5000);
		}
		static IntPtr WindowFromPointSafe(Point p) { var f = Form.ActiveForm; if (f == null) return IntPtr.Zero; var c = f.GetChildAtPoint(f.PointToClient(p)); return (c ?? f).Handle; }
		public void HideHint() { if (fShownOn != null && !fShownOn.IsDisposed) fTip.Hide(fShownOn); fShownOn = null; }
		protected override void Dispose(bool disposing) { if (disposing) fTip.Dispose(); base.Dispose(disposing); }
	}
}

namespace DevExpress.Utils.Drawing
{
	public enum ProgressAnimationMode { Default, Cycle, PingPong }
	public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

	public class GraphicsCache : IDisposable
	{
		public GraphicsCache(Graphics graphics) { Graphics = graphics; }
		public GraphicsCache(PaintEventArgs e) : this(e.Graphics) { }
		public Graphics Graphics { get; }
		public Brush GetSolidBrush(Color color) => new SolidBrush(color);
		public Pen GetPen(Color color) => new Pen(color);
		public void FillRectangle(Brush brush, Rectangle rect) => Graphics.FillRectangle(brush, rect);
		public void FillRectangle(Color color, Rectangle rect) => Graphics.FillRectangle(new SolidBrush(color), rect);
		public void DrawRectangle(Pen pen, Rectangle rect) => Graphics.DrawRectangle(pen, rect);
		public void DrawString(string text, Font font, Brush brush, Rectangle rect) => Graphics.DrawString(text, font, brush, rect);
		public void DrawImage(Image image, Point point) => Graphics.DrawImage(image, point);
		public void DrawImage(Image image, Rectangle rect) => Graphics.DrawImage(image, rect);
		public void Dispose() { }
	}

	public class ObjectInfoArgs
	{
		public Rectangle Bounds { get; set; }
		public GraphicsCache Cache { get; set; }
		public Graphics Graphics => Cache?.Graphics;
		public ObjectState State { get; set; }
	}

	public class ObjectPainter
	{
		public virtual void DrawObject(ObjectInfoArgs e) { }
		public virtual Rectangle CalcObjectMinBounds(ObjectInfoArgs e) => Rectangle.Empty;
	}
}
