// Stand-in for the DevExpress layout control (DevExpress.XtraLayout, DevExpress.XtraDataLayout): groups and items laid out in rows, top to bottom, each control with its caption.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraLayout.Utils
{
	public enum LayoutVisibility { Always, Never, OnlyInCustomization, OnlyInRuntime }
	public enum InsertType { Left, Right, Top, Bottom }
	public enum LayoutType { Horizontal, Vertical }

	public struct Padding
	{
		public Padding(int all) : this(all, all, all, all) { }
		public Padding(int left, int right, int top, int bottom) { Left = left; Right = right; Top = top; Bottom = bottom; }
		public int Left { get; set; }
		public int Right { get; set; }
		public int Top { get; set; }
		public int Bottom { get; set; }
		public int Width => Left + Right;
		public int Height => Top + Bottom;
		public static readonly Padding Empty = new Padding(0);
	}

	public class BaseItemCollection : Collection<BaseLayoutItem>
	{
		public void AddRange(BaseLayoutItem[] items) { foreach (var i in items) Add(i); }
		public BaseLayoutItem FindByName(string name) => this.FirstOrDefault(i => i.Name == name);
	}
}

namespace DevExpress.XtraLayout
{
	public enum SizeConstraintsType { Default, SupportHorzAlignment, Custom }
	public enum TextAlignModeItem { UseParentOptions, AutoSize, CustomSize, AutoSizeInLayoutControl }
	public enum TextAlignModeGroup { UseParentOptions, AlignLocal, AlignWithChildren, AutoSize, CustomSize }

	public class LayoutItemImageOptions
	{
		public Image Image { get; set; }
		public ContentAlignment Alignment { get; set; } = ContentAlignment.MiddleLeft;
	}

	// An item of a layout: where the designer put it, its caption and its size limits.
	[DesignTimeVisible(false), ToolboxItem(false)]
	public class BaseLayoutItem : Component, ISupportInitialize
	{
		string fText = "";
		bool fTextVisible = true;
		LayoutVisibility fVisibility;
		Point fLocation;
		Size fSize;
		internal bool fLocated;
		LayoutControl fOwner;
		public string Name { get; set; } = "";
		public virtual string Text { get => fText; set { fText = value ?? ""; Changed(); } }
		public bool TextVisible { get => fTextVisible; set { fTextVisible = value; Changed(); } }
		public LayoutVisibility Visibility { get => fVisibility; set { fVisibility = value; Changed(); } }
		public bool Visible => fVisibility == LayoutVisibility.Always || fVisibility == LayoutVisibility.OnlyInRuntime;
		public Point Location { get => fLocation; set { fLocation = value; fLocated = true; Changed(); } }
		public Size Size { get => fSize; set { fSize = value; Changed(); } }
		public int X => fLocation.X;
		public int Y => fLocation.Y;
		public int Width { get => fSize.Width; set => Size = new Size(value, fSize.Height); }
		public int Height { get => fSize.Height; set => Size = new Size(fSize.Width, value); }
		public Rectangle Bounds => new Rectangle(fLocation, fSize);
		Size fMinSize;
		// A group without a size of its own needs what its items need.
		public Size MinSize { get => fMinSize.IsEmpty && this is LayoutGroup g && Owner != null ? Owner.MinSizeOf(g) : fMinSize; set => fMinSize = value; }
		public Size MaxSize { get; set; }
		public SizeConstraintsType SizeConstraintsType { get; set; }
		public Utils.Padding Padding { get; set; } = new Utils.Padding(2);
		public Utils.Padding Spacing { get; set; }
		public Size TextSize { get; set; }
		public Locations TextLocation { get; set; }
		public TextAlignModeItem TextAlignMode { get; set; }
		public int TextToControlDistance { get; set; } = 5;
		public bool ShowInCustomizationForm { get; set; } = true;
		public string CustomizationFormText { get; set; } = "";
		public bool AllowHotTrack { get; set; } = true;
		public bool AllowHide { get; set; } = true;
		public bool StartNewLine { get; set; }
		public Image Image { get; set; }
		public ContentAlignment ImageAlignment { get; set; }
		public int ImageToTextDistance { get; set; }
		public LayoutItemImageOptions ImageOptions { get; } = new LayoutItemImageOptions();
		public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
		public object Tag { get; set; }
		public LayoutGroup Parent { get; internal set; }
		public LayoutControl Owner { get => Parent?.Owner ?? fOwner; internal set => fOwner = value; }
		// Places the item beside another one of the same group.
		public void Move(BaseLayoutItem baseItem, InsertType type) { if (baseItem != null) PlaceBeside(baseItem, type); Changed(); }
		internal void PlaceBeside(BaseLayoutItem b, InsertType type)
		{
			fLocation = type == InsertType.Left ? new Point(b.X - Math.Max(1, Width), b.Y) : type == InsertType.Right ? new Point(b.X + Math.Max(1, b.Width), b.Y)
				: type == InsertType.Top ? new Point(b.X, b.Y - 1) : new Point(b.X, b.Y + Math.Max(1, b.Height));
			fLocated = true;
		}
		protected void Changed() { var o = Owner; if (o == null) return; o.PerformLayout(); o.Invalidate(); }
		public virtual void BeginInit() { }
		public virtual void EndInit() { }
	}

	public class LayoutControlItem : BaseLayoutItem
	{
		Control fControl;
		public LayoutControlItem() { }
		public LayoutControlItem(LayoutControl layoutControl, Control control) { Control = control; layoutControl?.Root.Add(this); }
		public Control Control { get => fControl; set { fControl = value; Changed(); } }
		public ContentAlignment ControlAlignment { get; set; }
		public bool FillControlToClientArea { get; set; } = true;
		public bool TrimClientAreaToControl { get; set; } = true;
	}

	public class EmptySpaceItem : LayoutControlItem { public EmptySpaceItem() { TextVisible = false; } }
	public class SimpleLabelItem : BaseLayoutItem { }
	public class SimpleSeparator : BaseLayoutItem { public SimpleSeparator() { TextVisible = false; } }
	public class SplitterItem : BaseLayoutItem { public SplitterItem() { TextVisible = false; } }

	public class LayoutGroupItemCollection : BaseItemCollection
	{
		readonly LayoutGroup fGroup;
		internal LayoutGroupItemCollection(LayoutGroup group) { fGroup = group; }
		protected override void InsertItem(int index, BaseLayoutItem item) { item.Parent?.Items.Remove(item); item.Parent = fGroup; base.InsertItem(index, item); fGroup.ChildrenChanged(); }
		protected override void RemoveItem(int index) { this[index].Parent = null; base.RemoveItem(index); fGroup.ChildrenChanged(); }
		protected override void ClearItems() { foreach (var i in this) i.Parent = null; base.ClearItems(); fGroup.ChildrenChanged(); }
	}

	public class LayoutGroup : BaseLayoutItem
	{
		public LayoutGroup() { Items = new LayoutGroupItemCollection(this); Padding = new Utils.Padding(2); }
		public LayoutGroupItemCollection Items { get; }
		public bool GroupBordersVisible { get; set; } = true;
		public DefaultBoolean EnableIndentsWithoutBorders { get; set; }
		public bool AllowCustomizeChildren { get; set; } = true;
		public bool AllowDrawBackground { get; set; } = true;
		public LayoutType DefaultLayoutType { get; set; } = LayoutType.Vertical;
		public FlowDirection FlowDirection { get; set; } = FlowDirection.TopDown;
		public bool ShowTabPageCloseButton { get; set; }
		internal bool IsFlow => FlowDirection == FlowDirection.LeftToRight || FlowDirection == FlowDirection.RightToLeft || DefaultLayoutType == LayoutType.Horizontal;
		internal void ChildrenChanged() => Changed();
		public void Add(BaseLayoutItem item) => AddItem(item);
		public LayoutControlItem AddItem() => (LayoutControlItem)AddItem(new LayoutControlItem());
		public LayoutControlItem AddItem(string text, Control control) => (LayoutControlItem)AddItem(new LayoutControlItem { Text = text, Control = control });
		// A new item goes below the others (or right of them in a flow group).
		public BaseLayoutItem AddItem(BaseLayoutItem item)
		{
			if (!item.fLocated && Items.Count > 0)
				item.PlaceBeside(IsFlow ? Items.OrderBy(i => i.X + i.Width).Last() : Items.OrderBy(i => i.Y + i.Height).Last(), IsFlow ? InsertType.Right : InsertType.Bottom);
			Items.Add(item);
			return item;
		}
		// An item put left or right of another one takes its place in the row; the items after it move aside.
		public BaseLayoutItem AddItem(BaseLayoutItem item, BaseLayoutItem baseItem, InsertType type)
		{
			bool beside = baseItem != null && (type == InsertType.Left || type == InsertType.Right);
			if (beside && item.Width == 0 && item is LayoutControlItem ci && ci.Control != null) item.Size = new Size(ci.Control.Width + item.Padding.Width, baseItem.Height);
			if (beside) item.Location = new Point(type == InsertType.Left ? baseItem.X : baseItem.X + baseItem.Width, baseItem.Y);
			else if (baseItem != null) item.PlaceBeside(baseItem, type);
			if (beside) foreach (var other in Items) if (other.Y == item.Y && other.X >= item.X) other.Location = new Point(other.X + Math.Max(1, item.Width), other.Y);
			Items.Add(item);
			return item;
		}
		public LayoutControlGroup AddGroup() => (LayoutControlGroup)AddItem(new LayoutControlGroup());
		public LayoutControlGroup AddGroup(string text) { var g = AddGroup(); g.Text = text; return g; }
	}

	public class LayoutControlGroup : LayoutGroup { }

	public class OptionsPrintControl
	{
		public AppearanceObject AppearanceGroupCaption { get; } = new AppearanceObject();
		public AppearanceObject AppearanceItemCaption { get; } = new AppearanceObject();
	}
	public class OptionsView
	{
		public bool UseDefaultDragAndDropRendering { get; set; }
	}
	public class OptionsCustomizationForm
	{
		public Rectangle DesignTimeCustomizationFormPositionAndSize { get; set; }
	}

	// Lays out the items of Root: each group's items in rows (items sharing a designer row sit side by side, their widths
	// in the designer's proportions); rows of tall controls take the height left over. Captions are painted beside or above.
	public class LayoutControl : ContainerControl, ISupportInitialize, IStyleController
	{
		/// <summary>
		/// Group captions always take a fixed 22 pixels here. In DevExpress, the header height
		/// follows the skin and the caption font.
		/// </summary>
		const int HeaderHeight = 22, Stretchy = 60;
		LayoutControlGroup fRoot;
		int fUpdate;
		Font fBold;
		readonly HashSet<Control> fHidden = new HashSet<Control>();
		readonly Dictionary<Control, Size> fOwnSizes = new Dictionary<Control, Size>();
		// A control's size as its owner set it, before the layout first sized it.
		Size Own(Control c) { if (!fOwnSizes.TryGetValue(c, out var s)) fOwnSizes[c] = s = c.Size; return s; }
		readonly List<(string Text, Rectangle Bounds, Font Font, bool Line)> fCaptions = new List<(string, Rectangle, Font, bool)>();
		public LayoutControl() { SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true); Root = new LayoutControlGroup { Name = "Root", GroupBordersVisible = false }; }
		public LayoutControlGroup Root { get => fRoot; set { if (fRoot != null) fRoot.Owner = null; fRoot = value; if (value != null) value.Owner = this; PerformLayout(); } }
		public BaseItemCollection Items { get { var all = new BaseItemCollection(); if (Root != null) { all.Add(Root); Collect(Root, all); } return all; } }
		static void Collect(LayoutGroup g, BaseItemCollection all) { foreach (var i in g.Items) { all.Add(i); if (i is LayoutGroup sub) Collect(sub, all); } }
		public bool AllowCustomization { get; set; } = true;
		public OptionsPrintControl OptionsPrint { get; } = new OptionsPrintControl();
		public OptionsView OptionsView { get; } = new OptionsView();
		public OptionsCustomizationForm OptionsCustomizationForm { get; } = new OptionsCustomizationForm();
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel(null);
		public BorderStyles BorderStyle { get; set; }
		public LayoutControlItem AddItem() => Root.AddItem();
		public LayoutControlItem AddItem(string text, Control control) => Root.AddItem(text, control);
		public BaseLayoutItem AddItem(BaseLayoutItem item) => Root.AddItem(item);
		public BaseLayoutItem AddItem(BaseLayoutItem item, BaseLayoutItem baseItem, InsertType type) => Root.AddItem(item, baseItem, type);
		public LayoutControlGroup AddGroup() => Root.AddGroup();
		public void BeginUpdate() => fUpdate++;
		public void EndUpdate() { if (fUpdate > 0) fUpdate--; PerformLayout(); Invalidate(); }
		public void BeginInit() => fUpdate++;
		public void EndInit() => EndUpdate();
		/// <summary>
		/// BestFit only runs the layout again here and resizes no item. DevExpress resizes the
		/// layout items to fit their contents.
		/// </summary>
		public void BestFit() => PerformLayout();
		// The layout as lines of item name, location and size.
		public void SaveLayoutToStream(Stream stream)
		{
			// This writes plain tab-separated text, while DevExpress saves the layout as XML by
			// default. A stream saved by one cannot be read back by the other.
			var w = new StreamWriter(stream);
			foreach (var i in Items) w.WriteLine(string.Join("\t", i.Name, i.X, i.Y, i.Width, i.Height));
			w.Flush();
		}
		/// <summary>
		/// Only the location and size of items found by name are restored. Lines that do not split
		/// into five fields, or whose numbers do not parse, are skipped. Unlike DevExpress, no
		/// item's visibility, caption or group membership is restored, and no missing item is
		/// created.
		/// </summary>
		public void RestoreLayoutFromStream(Stream stream)
		{
			var items = Items;
			var r = new StreamReader(stream);
			string line;
			while ((line = r.ReadLine()) != null)
			{
				var f = line.Split('\t');
				var item = f.Length == 5 ? items.FindByName(f[0]) : null;
				if (item == null || !int.TryParse(f[1], out var x) || !int.TryParse(f[2], out var y) || !int.TryParse(f[3], out var w) || !int.TryParse(f[4], out var h)) continue;
				item.Location = new Point(x, y);
				item.Size = new Size(w, h);
			}
		}
		public override Size GetPreferredSize(Size proposedSize) => new Size(Math.Max(Root?.Width ?? 0, 1), Root == null ? 0 : Natural(Root, Math.Max(1, proposedSize.Width)));
		protected override void OnControlRemoved(ControlEventArgs e) { base.OnControlRemoved(e); fOwnSizes.Remove(e.Control); fHidden.Remove(e.Control); }
		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);
			if (fUpdate > 0 || Root == null) return;
			fCaptions.Clear();
			var client = ClientRectangle;
			// An auto-sized layout widens its auto-sized form to the width its items need (see XtraForm.AutoSize).
			var form = FindForm() as XtraForm;
			int need = AutoSize && form != null && form.AutoSize ? MinWidth(Root) - client.Width : 0;
			if (need > 0) { form.Width += need; return; }
			int natural = Natural(Root, client.Width, true);
			AutoScrollMinSize = natural > client.Height && AutoScroll ? new Size(0, natural) : Size.Empty;
			Arrange(Root, new Rectangle(AutoScrollPosition.X, AutoScrollPosition.Y, client.Width, Math.Max(client.Height, natural)));
			Invalidate();
		}
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			// Every caption is drawn in the control's ForeColor with plain text or a line. Only
			// the item's caption font is taken from AppearanceItemCaption, and its colours are
			// ignored, unlike DevExpress, which paints captions with the item's appearance and the
			// skin.
			foreach (var c in fCaptions)
				if (c.Line) e.Graphics.DrawLine(SystemPens.ControlDark, c.Bounds.Left, c.Bounds.Top + c.Bounds.Height / 2, c.Bounds.Right, c.Bounds.Top + c.Bounds.Height / 2);
				else TextRenderer.DrawText(e.Graphics, c.Text, c.Font, c.Bounds, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
		}
		internal Size MinSizeOf(LayoutGroup g) { int w = MinWidth(g); return new Size(w, Natural(g, w)); }
		int MinWidth(BaseLayoutItem item)
		{
			if (item is LayoutGroup g) return g.Padding.Width + Rows(g).Select(row => row.Sum(MinWidth)).DefaultIfEmpty(0).Max();
			if (item.SizeConstraintsType == SizeConstraintsType.Custom && item.MinSize.Width > 0 || !(item is LayoutControlItem ci) || ci.Control == null) return item.MinSize.Width;
			return Math.Max(Own(ci.Control).Width, ButtonWidth(ci.Control)) + item.Padding.Width + (LabelOnTop(item) ? 0 : LabelWidth(item));
		}
		// A button asks for the width that shows its text (and image) in one line, as the real layout's buttons do.
		static int ButtonWidth(Control c) => c is Button b ? Math.Max(b.MinimumSize.Width, TextRenderer.MeasureText(b.Text, b.Font).Width + (b.Image?.Width ?? 0) + b.Padding.Horizontal + 12) : 0;
		static IEnumerable<IGrouping<int, BaseLayoutItem>> Rows(LayoutGroup g) => g.Items.Where(i => i.Visible).OrderBy(i => i.Y).ThenBy(i => i.X).GroupBy(i => g.IsFlow ? 0 : i.Y);
		bool HasHeader(LayoutGroup g) => g != Root && g.GroupBordersVisible && g.TextVisible && g.Text.Length > 0;
		Font CaptionFont(BaseLayoutItem i) => i.AppearanceItemCaption.Options.UseFont ? i.AppearanceItemCaption.Font : Font;
		int LabelWidth(BaseLayoutItem i) => !i.TextVisible || i.Text.Length == 0 ? 0 : Math.Max(i.TextSize.Width, TextRenderer.MeasureText(i.Text, CaptionFont(i)).Width) + i.TextToControlDistance;
		static bool LabelOnTop(BaseLayoutItem i) => i.TextLocation == Locations.Top || i.TextLocation == Locations.Bottom;
		bool Stretches(BaseLayoutItem i) => i is LayoutGroup g ? g.Items.Any(c => c.Visible && Stretches(c)) : i is LayoutControlItem ci && ci.Control != null && Math.Max(i.Height, Own(ci.Control).Height) > Stretchy && !(i.SizeConstraintsType == SizeConstraintsType.Custom && i.MaxSize.Height > 0);
		// The height an item needs at the given width; at the least, a row of tall controls takes its items' own minimum heights.
		int Natural(BaseLayoutItem item, int width, bool least = false)
		{
			if (item is LayoutGroup g)
				return (HasHeader(g) ? HeaderHeight : 0) + g.Padding.Height + Heights(g, Rows(g).Select(row => (row.ToList(), Widths(row.ToList(), width - g.Padding.Width))).ToList(), least).Sum();
			if (least && item.SizeConstraintsType == SizeConstraintsType.Custom && item.MinSize.Height > 0) return item.MinSize.Height;
			int h = item.Height > 0 ? item.Height : item is LayoutControlItem ci && ci.Control != null ? Own(ci.Control).Height + item.Padding.Height + (LabelOnTop(item) ? 16 : 0) : item is EmptySpaceItem ? 0 : 24;
			if (item.SizeConstraintsType == SizeConstraintsType.Custom) { if (item.MinSize.Height > 0) h = Math.Max(h, item.MinSize.Height); if (item.MaxSize.Height > 0) h = Math.Min(h, item.MaxSize.Height); }
			return h;
		}
		int[] Widths(List<BaseLayoutItem> row, int width)
		{
			int total = row.Sum(i => Math.Max(1, i.Width)), used = 0;
			var widths = new int[row.Count];
			for (int k = 0; k < row.Count; k++)
			{
				widths[k] = k == row.Count - 1 ? width - used : width * Math.Max(1, row[k].Width) / total;
				used += widths[k];
			}
			// A text without a control (a message), a button or an item with a minimum size of its own takes the width it needs
			// from the empty space beside it, then from the items wider than they need; a button still short of it widens the
			// row (what follows is clipped).
			bool Custom(BaseLayoutItem i) => i.SizeConstraintsType == SizeConstraintsType.Custom && i.MinSize.Width > 0;
			for (int k = 0; k < row.Count; k++)
			{
				bool text = row[k] is SimpleLabelItem || row[k] is LayoutControlItem ci && ci.Control == null && !(ci is EmptySpaceItem) && ci.TextVisible;
				bool button = row[k] is LayoutControlItem bi && bi.Control is Button && bi.SizeConstraintsType != SizeConstraintsType.Custom;
				if (!text && !button && !Custom(row[k])) continue;
				int need = (text ? TextRenderer.MeasureText(row[k].Text, CaptionFont(row[k])).Width + row[k].Padding.Width : MinWidth(row[k])) - widths[k];
				foreach (int j in Enumerable.Range(0, row.Count).OrderBy(j => row[j] is EmptySpaceItem ? 0 : 1))
					if (j != k && need > 0) { int take = Math.Max(0, Math.Min(need, widths[j] - (row[j] is EmptySpaceItem && !Custom(row[j]) ? 0 : MinWidth(row[j])))); widths[j] -= take; widths[k] += take; need -= take; }
				if (button && need > 0) widths[k] += need;
			}
			return widths;
		}
		void Arrange(BaseLayoutItem item, Rectangle r)
		{
			if (item is LayoutGroup g) { ArrangeGroup(g, r); return; }
			if (item is SimpleLabelItem) { fCaptions.Add((item.Text, r, CaptionFont(item), false)); return; }
			if (item is SimpleSeparator) { fCaptions.Add(("", r, Font, true)); return; }
			if (!(item is LayoutControlItem ci)) return;
			if (ci.Control == null) { if (item.TextVisible && item.Text.Length > 0) fCaptions.Add((item.Text, r, CaptionFont(item), false)); return; }
			var c = ci.Control;
			var own = Own(c);
			if (c.Parent != this) Controls.Add(c);
			var inner = new Rectangle(r.X + item.Padding.Left, r.Y + item.Padding.Top, Math.Max(0, r.Width - item.Padding.Width), Math.Max(0, r.Height - item.Padding.Height));
			int label = LabelWidth(item);
			if (label > 0 && LabelOnTop(item))
			{
				// An auto-sized caption takes the height of all its lines.
				int lh = Math.Max(item.TextAlignMode == TextAlignModeItem.AutoSize ? TextRenderer.MeasureText(item.Text, CaptionFont(item)).Height : item.TextSize.Height, Font.Height) + 2;
				fCaptions.Add((item.Text, new Rectangle(inner.X, inner.Y, inner.Width, lh), CaptionFont(item), false));
				inner = new Rectangle(inner.X, inner.Y + lh, inner.Width, Math.Max(0, inner.Height - lh));
			}
			else if (label > 0)
			{
				// A caption takes its width where the control keeps its own beside it, else at most half.
				if (inner.Width < label + own.Width) label = Math.Min(label, inner.Width / 2);
				fCaptions.Add((item.Text, new Rectangle(inner.X, inner.Y, label, Math.Min(inner.Height, Math.Max(own.Height, Font.Height + 4))), CaptionFont(item), false));
				inner = new Rectangle(inner.X + label, inner.Y, inner.Width - label, inner.Height);
			}
			int w = inner.Width, h = Stretches(item) ? inner.Height : Math.Min(inner.Height, own.Height), a = (int)ci.ControlAlignment;
			if (item.SizeConstraintsType == SizeConstraintsType.Custom && item.MaxSize.Width > 0) w = Math.Min(w, item.MaxSize.Width);
			if (a != 0 || c is BaseControl bc && bc.AutoSizeInLayoutControl) { w = Math.Min(w, Math.Max(own.Width, ButtonWidth(c))); h = Math.Min(inner.Height, own.Height); }
			int dx = inner.Width - w, dy = inner.Height - h;
			c.SetBounds(inner.X + ((a & 0x222) != 0 ? dx / 2 : (a & 0x444) != 0 ? dx : 0), inner.Y + ((a & 0x70) != 0 ? dy / 2 : (a & 0x700) != 0 ? dy : 0), Math.Max(w, 0), Math.Max(h, 1));
			if (fHidden.Remove(c)) c.Visible = true;
		}
		void ArrangeGroup(LayoutGroup g, Rectangle r)
		{
			foreach (var hidden in g.Items.Where(i => !i.Visible)) Hide(hidden);
			int y = r.Y;
			if (HasHeader(g)) { fCaptions.Add((g.Text, new Rectangle(r.X + 4, y, r.Width - 8, HeaderHeight), fBold ?? (fBold = new Font(Font, FontStyle.Bold)), false)); y += HeaderHeight; }
			r = new Rectangle(r.X + g.Padding.Left, y + g.Padding.Top, Math.Max(0, r.Width - g.Padding.Width), Math.Max(0, r.Bottom - y - g.Padding.Height));
			y = r.Y;
			var rows = Rows(g).Select(row => row.ToList()).Select(row => (Items: row, Widths: Widths(row, r.Width))).ToList();
			var heights = Heights(g, rows);
			var stretch = rows.Select(row => row.Items.Any(Stretches)).ToList();
			int extra = r.Bottom - y - heights.Sum(), count = stretch.Count(s => s);
			// Short of room, the rows of tall controls shrink towards their least heights and share what is left.
			if (extra < 0) { heights = Heights(g, rows, true); extra = r.Bottom - y - heights.Sum(); }
			heights = heights.Select((h, k) => h + (extra > 0 && stretch[k] ? extra / count : 0)).ToList();
			for (int k = 0; k < rows.Count; k++)
			{
				int x = r.X;
				for (int n = 0; n < rows[k].Items.Count; n++) { Arrange(rows[k].Items[n], new Rectangle(x, y, rows[k].Widths[n], heights.Skip(k).Take(Below(g, rows, k, rows[k].Items[n]) - k + 1).Sum())); x += rows[k].Widths[n]; }
				y += heights[k];
			}
		}
		// The rows' heights: an item that reaches below the top of the next row spans the rows down to its bottom and sets
		// no row's height; at the least, only the rows of tall controls shrink.
		List<int> Heights(LayoutGroup g, List<(List<BaseLayoutItem> Items, int[] Widths)> rows, bool least = false) =>
			rows.Select((row, k) => row.Items.Zip(row.Widths, (i, w) => Below(g, rows, k, i) > k ? 0 : Natural(i, w, least && row.Items.Any(Stretches))).DefaultIfEmpty(0).Max()).ToList();
		// The last row that an item of row k reaches into.
		static int Below(LayoutGroup g, List<(List<BaseLayoutItem> Items, int[] Widths)> rows, int k, BaseLayoutItem item)
		{
			int last = k;
			while (!g.IsFlow && item.Height > 0 && last + 1 < rows.Count && rows[last + 1].Items[0].Y < item.Y + item.Height) last++;
			return last;
		}
		// Hides the controls of a hidden item; they show again when it does.
		void Hide(BaseLayoutItem item)
		{
			if (item is LayoutControlItem ci && ci.Control != null && ci.Control.Visible) { ci.Control.Visible = false; fHidden.Add(ci.Control); }
			if (item is LayoutGroup g) foreach (var i in g.Items) Hide(i);
		}
	}
}

namespace DevExpress.XtraDataLayout
{
	public class DataLayoutControl : DevExpress.XtraLayout.LayoutControl
	{
		public object DataSource { get; set; }
		public string DataMember { get; set; }
	}
}

namespace DevExpress.Utils.Layout
{
	public enum TablePanelEntityStyle { AutoSize, Absolute, Relative }

	public abstract class TablePanelEntity
	{
		bool fVisible = true;
		protected TablePanelEntity(TablePanelEntityStyle style, float size, bool visible) { Style = style; Size = size; fVisible = visible; }
		public TablePanelEntityStyle Style { get; set; }
		public float Size { get; set; }
		public bool Visible { get => fVisible; set { fVisible = value; Owner?.PerformLayout(); } }
		internal TablePanel Owner { get; set; }
	}
	public class TablePanelColumn : TablePanelEntity
	{
		public TablePanelColumn(TablePanelEntityStyle style, float width) : this(style, width, true) { }
		public TablePanelColumn(TablePanelEntityStyle style, float width, bool visible) : base(style, width, visible) { }
		public float Width { get => Size; set => Size = value; }
	}
	public class TablePanelRow : TablePanelEntity
	{
		public TablePanelRow(TablePanelEntityStyle style, float height) : this(style, height, true) { }
		public TablePanelRow(TablePanelEntityStyle style, float height, bool visible) : base(style, height, visible) { }
		public float Height { get => Size; set => Size = value; }
	}
	public class TablePanelEntityCollection<T> : Collection<T> where T : TablePanelEntity
	{
		readonly TablePanel fOwner;
		internal TablePanelEntityCollection(TablePanel owner) { fOwner = owner; }
		public void AddRange(T[] items) { foreach (var i in items) Add(i); }
		protected override void InsertItem(int index, T item) { item.Owner = fOwner; base.InsertItem(index, item); fOwner.PerformLayout(); }
	}

	// A grid of rows and columns (absolute, auto-sized or sharing the rest); each control sits in its cell, hidden rows and columns take no room.
	public class TablePanel : Panel, ISupportInitialize
	{
		readonly Dictionary<Control, Point> fCells = new Dictionary<Control, Point>();
		readonly HashSet<Control> fHidden = new HashSet<Control>();
		public TablePanel() { Columns = new TablePanelEntityCollection<TablePanelColumn>(this); Rows = new TablePanelEntityCollection<TablePanelRow>(this); }
		public TablePanelEntityCollection<TablePanelColumn> Columns { get; }
		public TablePanelEntityCollection<TablePanelRow> Rows { get; }
		public void SetRow(Control control, int row) { fCells[control] = new Point(GetColumn(control), row); PerformLayout(); }
		public void SetColumn(Control control, int column) { fCells[control] = new Point(column, GetRow(control)); PerformLayout(); }
		public void SetCell(Control control, int row, int column) { fCells[control] = new Point(column, row); PerformLayout(); }
		public int GetRow(Control control) => fCells.TryGetValue(control, out var p) ? p.Y : 0;
		public int GetColumn(Control control) => fCells.TryGetValue(control, out var p) ? p.X : 0;
		static int[] Sizes<T>(IList<T> items, int total, Func<int, int> auto) where T : TablePanelEntity
		{
			var sizes = new int[items.Count];
			for (int i = 0; i < items.Count; i++) sizes[i] = !items[i].Visible ? 0 : items[i].Style == TablePanelEntityStyle.Absolute ? (int)items[i].Size : items[i].Style == TablePanelEntityStyle.AutoSize ? auto(i) : 0;
			float relative = items.Where(c => c.Visible && c.Style == TablePanelEntityStyle.Relative).Sum(c => c.Size);
			int rest = Math.Max(0, total - sizes.Sum());
			for (int i = 0; i < items.Count; i++) if (items[i].Visible && items[i].Style == TablePanelEntityStyle.Relative && relative > 0) sizes[i] = (int)(rest * items[i].Size / relative);
			return sizes;
		}
		int[] ColumnWidths(int width) => Sizes(Columns, width, i => Controls.Cast<Control>().Where(c => GetColumn(c) == i && c.Visible).Select(c => c.Width + c.Margin.Horizontal).DefaultIfEmpty(0).Max());
		int[] RowHeights(int height) => Sizes(Rows, height, i => Controls.Cast<Control>().Where(c => GetRow(c) == i && c.Visible).Select(c => c.Height + c.Margin.Vertical).DefaultIfEmpty(0).Max());
		public override Size GetPreferredSize(Size proposedSize) => new Size(Math.Max(ColumnWidths(0).Sum(), Controls.Cast<Control>().Where(c => c.Visible).Select(c => c.Right).DefaultIfEmpty(0).Max()), RowHeights(0).Sum());
		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			var widths = ColumnWidths(ClientSize.Width);
			var heights = RowHeights(ClientSize.Height);
			foreach (Control c in Controls)
			{
				int col = Math.Min(GetColumn(c), widths.Length - 1), row = Math.Min(GetRow(c), heights.Length - 1);
				if (col < 0 || row < 0) continue;
				if (!Columns[col].Visible || !Rows[row].Visible) { if (c.Visible) { c.Visible = false; fHidden.Add(c); } continue; }
				if (fHidden.Remove(c)) c.Visible = true;
				var cell = new Rectangle(widths.Take(col).Sum(), heights.Take(row).Sum(), widths[col], heights[row]);
				if (c.Dock == DockStyle.Fill) c.Bounds = cell;
				else c.Location = new Point(cell.X + c.Margin.Left, cell.Y + c.Margin.Top);
			}
		}
		public void BeginInit() => SuspendLayout();
		public void EndInit() => ResumeLayout(true);
	}

	public class StackPanel : FlowLayoutPanel, ISupportInitialize
	{
		public StackPanel() { WrapContents = false; }
		public void BeginInit() => SuspendLayout();
		public void EndInit() => ResumeLayout(true);
	}
}
