// Stand-in for DevExpress controls (DevExpress.XtraEditors): labels, buttons, panels, check edit, radio group, picture, progress, list boxes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
	public enum DropDownArrowStyle { Default, SplitButton, Show, Hide }

	public class BaseButtonImageOptions
	{
		readonly ButtonBase fOwner;
		ImageLocation fLocation;
		internal BaseButtonImageOptions(ButtonBase owner) { fOwner = owner; }
		public Image Image { get => fOwner.Image; set => fOwner.Image = value; }
		public ImageLocation Location
		{
			get => fLocation;
			set
			{
				fLocation = value;
				fOwner.ImageAlign = value == ImageLocation.MiddleCenter ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
				fOwner.TextImageRelation = value == ImageLocation.MiddleCenter ? TextImageRelation.Overlay : TextImageRelation.ImageBeforeText;
			}
		}
	}

	public class LabelImageOptions
	{
		internal Action Changed;
		Image fImage;
		public Image Image { get => fImage; set { fImage = value; Changed?.Invoke(); } }
	}

	// A label painted by hand so that it keeps BaseStyleControl's settings; sizes itself to its text.
	public class LabelControl : BaseStyleControl
	{
		LabelAutoSizeMode fAutoSizeMode;
		public LabelControl()
		{
			SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.Selectable, false);
			BackColor = Color.Transparent;
			TabStop = false;
			ImageOptions.Changed = Invalidate;
			Appearance.Changed += (s, e) => { FitSize(); Invalidate(); };
			AutoSize = true;
		}
		// A label that sizes its width to its text is auto-sized to the layouts (a table sizes its cell to the text).
		public LabelAutoSizeMode AutoSizeMode { get => fAutoSizeMode; set { fAutoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; FitSize(); } }
		public LabelImageOptions ImageOptions { get; } = new LabelImageOptions();
		/// <summary>
		/// AppearanceHovered and AppearanceDisabled are never read by this stub's painting:
		/// disabled text is always drawn in GrayText and hovering changes nothing, unlike
		/// DevExpress, which applies these appearances in those states.
		/// </summary>
		public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
		public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
		string PlainText => Text ?? "";
		TextFormatFlags Flags
		{
			get
			{
				var t = Appearance.TextOptions;
				var f = TextFormatFlags.NoPrefix;
				f |= t.HAlignment == HorzAlignment.Center ? TextFormatFlags.HorizontalCenter : t.HAlignment == HorzAlignment.Far ? TextFormatFlags.Right : TextFormatFlags.Left;
				f |= t.VAlignment == VertAlignment.Center ? TextFormatFlags.VerticalCenter : t.VAlignment == VertAlignment.Bottom ? TextFormatFlags.Bottom : TextFormatFlags.Top;
				if (t.WordWrap == WordWrap.Wrap || fAutoSizeMode == LabelAutoSizeMode.Vertical) f |= TextFormatFlags.WordBreak;
				return f;
			}
		}
		void FitSize()
		{
			if (fAutoSizeMode == LabelAutoSizeMode.None || (fAutoSizeMode == LabelAutoSizeMode.Default && Dock != DockStyle.None)) return;
			var image = ImageOptions.Image;
			if (fAutoSizeMode == LabelAutoSizeMode.Vertical)
				Height = Math.Max(TextRenderer.MeasureText(PlainText, Font, new Size(Math.Max(1, Width), int.MaxValue), Flags).Height, image?.Height ?? 0) + Padding.Vertical;
			else
				Size = TextSize;
		}
		Size TextSize
		{
			get
			{
				var image = ImageOptions.Image;
				var s = TextRenderer.MeasureText(PlainText.Length == 0 ? " " : PlainText, Font, Size.Empty, TextFormatFlags.NoPrefix);
				return new Size(s.Width + (image == null ? 0 : image.Width + 2) + Padding.Horizontal, Math.Max(s.Height, image?.Height ?? 0) + Padding.Vertical);
			}
		}
		// A layout asks an auto-sized label (docked or not) for its text's size.
		public override Size GetPreferredSize(Size proposedSize) => AutoSize ? TextSize : base.GetPreferredSize(proposedSize);
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); FitSize(); Invalidate(); }
		protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); FitSize(); }
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			var r = new Rectangle(Padding.Left, Padding.Top, Width - Padding.Horizontal, Height - Padding.Vertical);
			if (ImageOptions.Image != null) { e.Graphics.DrawImage(ImageOptions.Image, r.X, r.Y + Math.Max(0, (r.Height - ImageOptions.Image.Height) / 2)); r.X += ImageOptions.Image.Width + 2; r.Width -= ImageOptions.Image.Width + 2; }
			var color = Enabled ? (Appearance.Options.UseForeColor ? Appearance.ForeColor : ForeColor) : SystemColors.GrayText;
			TextRenderer.DrawText(e.Graphics, PlainText, Appearance.Options.UseFont ? Appearance.Font : Font, r, color, Flags);
		}
	}

	public class HyperlinkClickEventArgs : EventArgs
	{
		public string Link { get; set; }
		public string Text { get; set; }
	}

	// A button on WinForms' Button, so that forms' AcceptButton/CancelButton and DialogResult work.
	public class SimpleButton : Button, ISupportInitialize
	{
		public SimpleButton()
		{
			ImageOptions = new BaseButtonImageOptions(this);
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
			UseVisualStyleBackColor = true;
		}
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		/// <summary>
		/// This class never applies AppearanceHovered or AppearanceDisabled. Only Appearance is
		/// copied onto the button, whereas DevExpress uses the hovered and disabled appearances in
		/// those states.
		/// </summary>
		public AppearanceObject AppearanceHovered { get; } = new AppearanceObject();
		public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
		public BaseButtonImageOptions ImageOptions { get; }
		/// <summary>
		/// BorderStyle and ButtonStyle are only stored here and do not change how the WinForms
		/// button is drawn, unlike DevExpress, where they set the button's border painting.
		/// </summary>
		public new BorderStyles BorderStyle { get; set; }
		public BorderStyles ButtonStyle { get; set; }
		public bool AutoWidthInLayoutControl { get; set; }
		public bool AllowFocus { get => GetStyle(ControlStyles.Selectable); set => SetStyle(ControlStyles.Selectable, value); }
		public IStyleController StyleController { get; set; }
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
		/// <summary>
		/// The tip is always kept on ToolTipController.DefaultController, even when the
		/// ToolTipController property below is set. DevExpress shows the tip through the assigned
		/// controller when there is one.
		/// </summary>
		public string ToolTip { get => ToolTipController.DefaultController.GetToolTip(this); set => ToolTipController.DefaultController.SetToolTip(this, value); }
		/// <summary>
		/// ToolTipTitle, ToolTipIconType and SuperTip are only stored in this stub and are never
		/// shown, unlike DevExpress, where they appear in the button's tooltip.
		/// </summary>
		public string ToolTipTitle { get; set; }
		public ToolTipIconType ToolTipIconType { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public ToolTipController ToolTipController { get; set; }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class DropDownButton : SimpleButton
	{
		Rectangle fArrow => new Rectangle(Width - 16, 0, 16, Height);
		public DropDownButton() { TextImageRelation = TextImageRelation.ImageBeforeText; Padding = new Padding(0, 0, 14, 0); }
		public IDXDropDownControl DropDownControl { get; set; }
		public DropDownArrowStyle DropDownArrowStyle { get; set; }
		public IDXMenuManager MenuManager { get; set; }
		public bool ActAsDropDown { get; set; }
		public event EventHandler ArrowButtonClick;
		protected virtual Point CalcMenuLocation() => new Point(0, Height);
		public void ShowDropDown()
		{
			if (DropDownControl == null) return;
			DropDownControl.Show(MenuManager, this, CalcMenuLocation());
		}
		bool ArrowShown => DropDownArrowStyle != DropDownArrowStyle.Hide;
		protected override void OnMouseUp(MouseEventArgs mevent)
		{
			if (ArrowShown && mevent.Button == MouseButtons.Left && (ActAsDropDown || fArrow.Contains(mevent.Location)))
			{
				base.OnMouseUp(new MouseEventArgs(MouseButtons.None, 0, mevent.X, mevent.Y, 0));
				ArrowButtonClick?.Invoke(this, EventArgs.Empty);
				ShowDropDown();
				return;
			}
			base.OnMouseUp(mevent);
		}
		protected override void OnClick(EventArgs e)
		{
			var p = PointToClient(Cursor.Position);
			if (ArrowShown && (ActAsDropDown || fArrow.Contains(p))) return;
			base.OnClick(e);
		}
		protected override void OnPaint(PaintEventArgs pevent)
		{
			base.OnPaint(pevent);
			if (!ArrowShown) return;
			var r = fArrow;
			var c = new Point(r.X + r.Width / 2, r.Y + r.Height / 2);
			pevent.Graphics.FillPolygon(Enabled ? SystemBrushes.ControlText : SystemBrushes.GrayText, new[] { new Point(c.X - 4, c.Y - 2), new Point(c.X + 4, c.Y - 2), new Point(c.X, c.Y + 2) });
			if (DropDownArrowStyle != DropDownArrowStyle.Show) pevent.Graphics.DrawLine(SystemPens.ControlDark, r.X, 4, r.X, Height - 4);
		}
	}

	public class PanelControl : Panel, ISupportInitialize
	{
		BorderStyles fBorderStyle;
		public PanelControl()
		{
			Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
			base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
		}
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public new BorderStyles BorderStyle { get => fBorderStyle; set { fBorderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; } }
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
		public bool AutoSizeInLayoutControl { get; set; }
		public virtual void BeginInit() { }
		public virtual void EndInit() { }
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			// An auto-sized panel widens its auto-sized form to the width its content needs, up to the form's maximum
			// width, which Mono does not hold a form to (see XtraForm.AutoSize).
			var form = FindForm() as XtraForm;
			int need = AutoSize && form != null && form.AutoSize ? GetPreferredSize(Size.Empty).Width - Width : 0;
			if (need > 0) form.Width = form.MaximumSize.Width > 0 ? Math.Min(form.Width + need, form.MaximumSize.Width) : form.Width + need;
		}
	}

	// A panel with a caption bar painted at the top; children lie below it.
	public class GroupControl : PanelControl
	{
		/// <summary>
		/// The caption bar and the top padding stay this height whatever the font, unlike
		/// DevExpress, which sizes the caption to its font.
		/// </summary>
		const int CaptionHeight = 22;
		bool fShowCaption = true;
		Font fBold;
		public GroupControl() { SetStyle(ControlStyles.ResizeRedraw, true); Padding = new Padding(2, CaptionHeight, 2, 2); }
		public bool ShowCaption { get => fShowCaption; set { fShowCaption = value; Padding = new Padding(2, value ? CaptionHeight : 2, 2, 2); Invalidate(); } }
		public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!fShowCaption) return;
			var r = new Rectangle(0, 0, Width, CaptionHeight);
			e.Graphics.FillRectangle(SystemBrushes.ControlLight, r);
			TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : fBold?.Name == Font.Name && fBold.Size == Font.Size ? fBold : (fBold = new Font(Font, FontStyle.Bold)), new Rectangle(6, 0, Width - 8, CaptionHeight), AppearanceCaption.Options.UseForeColor ? AppearanceCaption.ForeColor : ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.NoPrefix | TextFormatFlags.EndEllipsis);
		}
		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		public override string Text { get => base.Text; set => base.Text = value; }
	}

	public class SplitGroupPanel : PanelControl
	{
		[Browsable(true), EditorBrowsable(EditorBrowsableState.Always)]
		public override string Text { get => base.Text; set => base.Text = value; }
	}

	// Two panels with a splitter; Horizontal (the default) lays them side by side.
	public class SplitContainerControl : Control, ISupportInitialize
	{
		readonly SplitContainer fSplit = new SplitContainer { Dock = DockStyle.Fill };
		// A position set while the split is still too small for it (designer code sets it before the control is sized).
		int fPending = -1;
		public SplitContainerControl()
		{
			fSplit.SizeChanged += (s, e) => { if (fPending >= 0) SplitterPosition = fPending; };
			fSplit.Panel1.Controls.Add(Panel1);
			fSplit.Panel2.Controls.Add(Panel2);
			Panel1.Dock = Panel2.Dock = DockStyle.Fill;
			Panel1.BorderStyle = Panel2.BorderStyle = BorderStyles.NoBorder;
			Controls.Add(fSplit);
		}
		public SplitGroupPanel Panel1 { get; } = new SplitGroupPanel();
		public SplitGroupPanel Panel2 { get; } = new SplitGroupPanel();
		public bool Horizontal { get => fSplit.Orientation == Orientation.Vertical; set => fSplit.Orientation = value ? Orientation.Vertical : Orientation.Horizontal; }
		public int SplitterPosition
		{
			get => fSplit.SplitterDistance;
			set
			{
				fPending = Math.Max(0, value);
				try { fSplit.SplitterDistance = fPending; } catch (InvalidOperationException) { } catch (ArgumentException) { }
				if (fSplit.SplitterDistance == fPending) fPending = -1;
			}
		}
		public void BeginInit() { }
		public void EndInit() { }
	}

	[ToolboxItem(false)]
	public class PopupContainerControl : PanelControl
	{
		public PopupContainerEdit OwnerEdit { get; set; }
	}

	public class CheckEdit : BaseEdit
	{
		readonly CheckBox fBox = new CheckBox { AutoCheck = false, UseVisualStyleBackColor = true };
		bool fUpdating;
		public CheckEdit()
		{
			HostControl(fBox);
			fBox.Click += (s, e) => Toggle();
			EditValue = Properties.ValueUnchecked;
		}
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemCheckEdit();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemCheckEdit Properties => (RepositoryItemCheckEdit)base.Properties;
		public event EventHandler CheckedChanged;
		public bool Checked { get => CheckState == CheckState.Checked; set => CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		public CheckState CheckState { get => Properties.GetCheckState(EditValue); set => EditValue = Properties.GetValueByState(value); }
		public override string Text { get => Properties.Caption; set => Properties.Caption = value ?? ""; }
		void Toggle()
		{
			if (ReadOnly || !Enabled) return;
			var state = CheckState;
			var next = state == CheckState.Unchecked ? CheckState.Checked : state == CheckState.Checked && Properties.AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
			if (!SetEditValue(Properties.GetValueByState(next), true)) return;
			if (next == CheckState.Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
				foreach (Control c in Parent.Controls)
					if (c != this && c is CheckEdit other && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex) other.Checked = false;
		}
		object fLastValue;
		protected override void OnEditValueChanged()
		{
			var was = Properties.GetCheckState(fLastValue);
			fLastValue = EditValue;
			base.OnEditValueChanged();
			if (was == CheckState) return;
			Properties.RaiseCheckedChanged(this);
			CheckedChanged?.Invoke(this, EventArgs.Empty);
		}
		protected override void UpdateDisplay()
		{
			if (fUpdating) return;
			fUpdating = true;
			fBox.ThreeState = Properties.AllowGrayed;
			fBox.CheckState = CheckState;
			fBox.Text = Properties.Caption;
			fBox.Image = Properties.GetStateImage(CheckState);
			Properties.Appearance.ApplyTo(fBox);
			fUpdating = false;
		}
	}

	public class RadioGroup : BaseEdit
	{
		readonly TableLayoutPanel fPanel = new TableLayoutPanel();
		bool fUpdating;
		int fLastIndex = -1;
		public RadioGroup()
		{
			HostControl(fPanel);
			Properties.Items.CollectionChanged += (s, e) => Rebuild();
			Size = new Size(100, 96);
		}
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemRadioGroup();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemRadioGroup Properties => (RepositoryItemRadioGroup)base.Properties;
		public event EventHandler SelectedIndexChanged;
		public int SelectedIndex { get => Properties.Items.GetItemIndexByValue(EditValue); set => EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
		protected override void OnPropertiesChanged() { Rebuild(); base.OnPropertiesChanged(); }
		void Rebuild()
		{
			fPanel.SuspendLayout();
			foreach (Control c in fPanel.Controls) c.Dispose();
			fPanel.Controls.Clear();
			var items = Properties.Items;
			int cols = Properties.Columns > 0 ? Properties.Columns : 1;
			fPanel.ColumnCount = cols;
			fPanel.RowCount = Math.Max(1, (items.Count + cols - 1) / cols);
			fPanel.ColumnStyles.Clear();
			for (int i = 0; i < cols; i++) fPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f / cols));
			foreach (var item in items)
			{
				var button = new RadioButton { Text = item.Description, Enabled = item.Enabled, Visible = item.Visible, Tag = item, AutoSize = true, AutoCheck = false };
				button.Click += (s, e) => { if (!ReadOnly) SetEditValue(((RadioGroupItem)((Control)s).Tag).Value, true); };
				fPanel.Controls.Add(button);
			}
			fPanel.ResumeLayout();
			UpdateDisplay();
		}
		protected override void UpdateDisplay()
		{
			if (fUpdating) return;
			fUpdating = true;
			foreach (Control c in fPanel.Controls)
				if (c is RadioButton b) b.Checked = Equals(((RadioGroupItem)b.Tag).Value, EditValue);
			fUpdating = false;
		}
		protected override void OnEditValueChanged()
		{
			base.OnEditValueChanged();
			if (SelectedIndex == fLastIndex) return;
			fLastIndex = SelectedIndex;
			SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
		}
	}

	public class PictureEdit : BaseEdit
	{
		readonly PictureBox fBox = new PictureBox();
		public PictureEdit() { HostControl(fBox); Size = new Size(100, 96); }
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemPictureEdit();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemPictureEdit Properties => (RepositoryItemPictureEdit)base.Properties;
		public Image Image { get => EditValue as Image ?? fBox.Image; set => EditValue = value; }
		protected override void UpdateDisplay()
		{
			var v = EditValue;
			fBox.Image = v as Image ?? (v is byte[] bytes && bytes.Length > 0 ? TryLoad(bytes) : null);
			fBox.SizeMode = Properties.SizeMode switch { PictureSizeMode.Stretch => PictureBoxSizeMode.StretchImage, PictureSizeMode.Zoom => PictureBoxSizeMode.Zoom, _ => PictureBoxSizeMode.Normal };
			Properties.Appearance.ApplyTo(fBox);
		}
		static Image TryLoad(byte[] bytes) { try { return Image.FromStream(new System.IO.MemoryStream(bytes)); } catch (ArgumentException) { return null; } }
	}

	public class MarqueeProgressBarControl : BaseEdit
	{
		readonly ProgressBar fBar = new ProgressBar { Style = ProgressBarStyle.Marquee };
		public MarqueeProgressBarControl() { HostControl(fBar); }
		protected override RepositoryItem CreateDefaultProperties() => new RepositoryItemMarqueeProgressBar();
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public new RepositoryItemMarqueeProgressBar Properties => (RepositoryItemMarqueeProgressBar)base.Properties;
		protected override void UpdateDisplay()
		{
			fBar.Style = Properties.Stopped ? ProgressBarStyle.Continuous : ProgressBarStyle.Marquee;
			fBar.MarqueeAnimationSpeed = Properties.MarqueeAnimationSpeed;
		}
	}
}

namespace DevExpress.XtraEditors.Controls
{
}
