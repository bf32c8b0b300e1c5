// Stand-in for DevExpress bars (DevExpress.XtraBars): bar items and their links, shown as WinForms tool strips and menus.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
	public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }
	public enum BarItemLinkAlignment { Default, Left, Right }
	public enum BarButtonStyle { Default, Check, DropDown, CheckDropDown }
	public enum BarItemPaintStyle { Standard, Caption, CaptionInMenu, CaptionGlyph }
	[Flags] public enum BarCanDockStyle { None = 0, Floating = 1, Left = 2, Top = 4, Right = 8, Bottom = 16, Standalone = 32, All = 63 }
	public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }
	[Flags] public enum BarLinkUserDefines { None = 0, Caption = 1, Glyph = 2, PaintStyle = 4, Width = 8 }

	public class BarShortcut
	{
		public static readonly BarShortcut Empty = new BarShortcut(Keys.None);
		public BarShortcut(Keys key) { Key = key; }
		public Keys Key { get; }
		internal bool IsExist => Key != Keys.None;
	}

	public class ItemClickEventArgs : EventArgs
	{
		public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
		public BarItem Item { get; }
		public BarItemLink Link { get; }
	}
	public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

	public class BarItemImageOptions
	{
		readonly BarItem fOwner;
		Image fImage, fLargeImage;
		internal BarItemImageOptions(BarItem owner) { fOwner = owner; }
		public Image Image { get => fImage; set { fImage = value; fOwner?.Update(); } }
		public Image LargeImage { get => fLargeImage; set { fLargeImage = value; fOwner?.Update(); } }
		public Image DisabledLargeImage { get; set; }
		public DefaultBoolean AllowGlyphSkinning { get; set; }
	}

	// An item: its settings and the tool strip items (views) that show its links.
	[DesignTimeVisible(false), ToolboxItem(false)]
	public class BarItem : Component
	{
		string fCaption = "";
		bool fEnabled = true;
		BarItemVisibility fVisibility;
		internal readonly List<BarItemLink> fLinks = new List<BarItemLink>();
		readonly List<ToolStripItem> fViews = new List<ToolStripItem>();
		readonly HashSet<ToolStripItem> fMenuViews = new HashSet<ToolStripItem>();
		// Mono's tool strip item without a font of its own (and without a shown strip) makes a new font at each layout;
		// the finalizer thread deleting them while the UI thread draws text crashes libgdiplus, so the views share one.
		internal static readonly Font ViewFont = SystemFonts.MessageBoxFont;
		public BarItem() { ImageOptions = new BarItemImageOptions(this); }
		protected BarItem(BarManager manager, string caption) : this() { Manager = manager; Caption = caption; manager?.Items.Add(this); }
		public string Caption { get => fCaption; set { fCaption = value ?? ""; Update(); } }
		public virtual bool Enabled { get => fEnabled; set { fEnabled = value; Update(); } }
		public virtual BarItemVisibility Visibility { get => fVisibility; set { fVisibility = value; Update(); } }
		public object Tag { get; set; }
		public int Id { get; set; }
		public string Name { get; set; } = "";
		public BarItemImageOptions ImageOptions { get; }
		public Image Glyph { get => ImageOptions.Image; set => ImageOptions.Image = value; }
		public Image LargeGlyph { get => ImageOptions.LargeImage; set => ImageOptions.LargeImage = value; }
		public SuperToolTip SuperTip { get; set; }
		/// <summary>
		/// The shortcut is only shown as text on menu entries here, and no key press ever clicks
		/// the item, whereas in DevExpress the bar manager runs the item on that key.
		/// </summary>
		public BarShortcut ItemShortcut { get; set; } = BarShortcut.Empty;
		public DefaultBoolean ShowItemShortcut { get; set; }
		public RibbonItemStyles RibbonStyle { get; set; }
		/// <summary>
		/// PaintStyle is stored only and no view reads it; DevExpress uses it to choose between
		/// caption, glyph or both.
		/// </summary>
		public BarItemPaintStyle PaintStyle { get; set; }
		public int Width { get; set; }
		public BarManager Manager { get; set; }
		public IReadOnlyList<BarItemLink> Links => fLinks;
		public event ItemClickEventHandler ItemClick;
		public void PerformClick() => OnClick(fLinks.FirstOrDefault());
		internal virtual bool IsShown => Visibility != BarItemVisibility.Never && Visibility != BarItemVisibility.OnlyInCustomizing;
		protected internal virtual void OnClick(BarItemLink link)
		{
			if (!Enabled) return;
			ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
			Manager?.RaiseItemClick(this, link);
		}
		internal BarItemLink CreateLink() { var l = NewLink(); l.Item = this; return l; }
		internal virtual BarItemLink NewLink() => new BarItemLink();
		// Creates a view of a link: a button on a tool strip or an entry of a menu.
		internal ToolStripItem CreateView(BarItemLink link, bool inMenu)
		{
			var view = CreateToolStripItem(link, inMenu);
			view.Font = ViewFont;
			view.Tag = link;
			fViews.Add(view);
			if (inMenu) fMenuViews.Add(view);
			view.Disposed += (s, e) => { fViews.Remove(view); fMenuViews.Remove(view); };
			UpdateView(view);
			return view;
		}
		protected virtual ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
		{
			ToolStripItem view = inMenu ? new ToolStripMenuItem() : new ToolStripButton();
			view.Click += (s, e) => OnClick(link);
			return view;
		}
		internal virtual void UpdateView(ToolStripItem view)
		{
			var link = (BarItemLink)view.Tag;
			bool large = !fMenuViews.Contains(view) && ImageOptions.LargeImage != null && ((RibbonStyle & RibbonItemStyles.Large) != 0 || RibbonStyle == RibbonItemStyles.Default && link?.Links?.Owner is RibbonPageGroup);
			view.Text = link?.Caption ?? Caption;
			view.Enabled = Enabled;
			view.Available = IsShown && (link?.Visible ?? true);
			view.Image = large ? ImageOptions.LargeImage : ImageOptions.Image ?? ImageOptions.LargeImage;
			// On a bar, an item whose image is blank (no pixel drawn) shows its caption alone.
			if (link?.Links?.Owner is Bar && view.Text.Length > 0 && view.Image is Bitmap bitmap && IsBlank(bitmap)) view.Image = null;
			view.ImageScaling = large ? ToolStripItemImageScaling.None : ToolStripItemImageScaling.SizeToFit;
			if (large) { view.TextImageRelation = TextImageRelation.ImageAboveText; view.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText; }
			else if (RibbonStyle == RibbonItemStyles.SmallWithoutText && view.Image != null) view.DisplayStyle = ToolStripItemDisplayStyle.Image;
			view.ToolTipText = SuperTip?.ToString() ?? "";
			if (view is ToolStripMenuItem mi && ItemShortcut.IsExist && ShowItemShortcut != DefaultBoolean.False) mi.ShortcutKeyDisplayString = new KeysConverter().ConvertToString(ItemShortcut.Key);
		}
		static bool IsBlank(Bitmap bitmap)
		{
			for (int x = 0; x < bitmap.Width; x++)
				for (int y = 0; y < bitmap.Height; y++)
					if (bitmap.GetPixel(x, y).A != 0) return false;
			return true;
		}
		// Brings every view up to the item's current settings.
		internal void Update() { foreach (var v in fViews.ToArray()) UpdateView(v); }
	}

	public class BarItemLink
	{
		string fCaption;
		bool fVisible = true;
		public BarItem Item { get; internal set; }
		public string Caption { get => fCaption ?? Item?.Caption ?? ""; set { fCaption = value; Item?.Update(); } }
		public bool Enabled => Item?.Enabled ?? false;
		public bool Visible { get => fVisible; set { fVisible = value; Item?.Update(); } }
		bool fBeginGroup;
		public bool BeginGroup { get => fBeginGroup; set { fBeginGroup = value; Links?.OnChanged(); } }
		public BarItemLinkAlignment Alignment { get; set; }
		public BarItem OwnerItem => Links?.Owner as BarItem;
		public BarItemLinkCollection Links { get; internal set; }
	}

	public class BarButtonItemLink : BarItemLink { }

	// The links of a bar, menu, sub item or ribbon group; a change refreshes the strip that shows them.
	public class BarItemLinkCollection : Collection<BarItemLink>
	{
		internal BarItemLinkCollection(object owner) { Owner = owner; }
		internal object Owner { get; }
		internal event EventHandler Changed;
		internal void OnChanged() => Changed?.Invoke(this, EventArgs.Empty);
		public BarItemLink Add(BarItem item) => Add(item, false);
		public BarItemLink Add(BarItem item, bool beginGroup) { var l = item.CreateLink(); l.BeginGroup = beginGroup; Add(l); return l; }
		public BarItemLink Insert(int index, BarItem item) { var l = item.CreateLink(); Insert(index, l); return l; }
		public void Remove(BarItem item) { foreach (var l in this.Where(l => l.Item == item).ToList()) Remove(l); }
		protected override void InsertItem(int index, BarItemLink link) { link.Links = this; base.InsertItem(index, link); link.Item?.fLinks.Add(link); Changed?.Invoke(this, EventArgs.Empty); }
		protected override void RemoveItem(int index) { var l = this[index]; l.Item?.fLinks.Remove(l); base.RemoveItem(index); Changed?.Invoke(this, EventArgs.Empty); }
		protected override void ClearItems() { foreach (var l in this) l.Item?.fLinks.Remove(l); base.ClearItems(); Changed?.Invoke(this, EventArgs.Empty); }
		protected override void SetItem(int index, BarItemLink link) { RemoveItem(index); InsertItem(index, link); }
		// One view per link; links asking for a group get a separator before them.
		internal List<ToolStripItem> CreateViews(bool inMenu)
		{
			var views = new List<ToolStripItem>();
			foreach (var link in this)
			{
				if (link.Item == null) continue;
				if (link.BeginGroup && views.Count > 0) views.Add(new ToolStripSeparator { Font = BarItem.ViewFont });
				var view = link.Item.CreateView(link, inMenu);
				if (!inMenu && link.Alignment == BarItemLinkAlignment.Right) view.Alignment = ToolStripItemAlignment.Right;
				views.Add(view);
			}
			return views;
		}
		internal void Fill(ToolStripItemCollection target, bool inMenu)
		{
			foreach (ToolStripItem old in target.Cast<ToolStripItem>().ToList()) old.Dispose();
			target.Clear();
			target.AddRange(CreateViews(inMenu).ToArray());
		}
	}

	public class LinkPersistInfo
	{
		public LinkPersistInfo(BarItem item) : this(item, false) { }
		public LinkPersistInfo(BarItem item, bool beginGroup) { Item = item; BeginGroup = beginGroup; }
		public LinkPersistInfo(BarLinkUserDefines userDefines, BarItem item, string caption, bool beginGroup = false) : this(item, beginGroup) { if ((userDefines & BarLinkUserDefines.Caption) != 0) fCaption = caption; }
		public BarItem Item { get; }
		public bool BeginGroup { get; set; }
		internal readonly string fCaption;
		internal BarItemLink Link { get; set; }
	}

	// The designer's form of the links: each entry adds a link to the owner's ItemLinks.
	public class LinksInfo : Collection<LinkPersistInfo>
	{
		readonly BarItemLinkCollection fLinks;
		internal LinksInfo(BarItemLinkCollection links) { fLinks = links; }
		public void AddRange(LinkPersistInfo[] infos) { foreach (var i in infos) Add(i); }
		protected override void InsertItem(int index, LinkPersistInfo info)
		{
			base.InsertItem(index, info);
			if (info.Item == null) return;
			info.Link = info.Item.CreateLink();
			info.Link.BeginGroup = info.BeginGroup;
			if (info.fCaption != null) info.Link.Caption = info.fCaption;
			var next = this.Skip(index + 1).Select(i => i.Link).FirstOrDefault(l => l != null && fLinks.Contains(l));
			fLinks.Insert(next != null ? fLinks.IndexOf(next) : fLinks.Count, info.Link);
		}
		protected override void RemoveItem(int index) { fLinks.Remove(this[index].Link); base.RemoveItem(index); }
		protected override void ClearItems() { foreach (var i in this) fLinks.Remove(i.Link); base.ClearItems(); }
	}

	public class BarButtonItem : BarItem
	{
		public BarButtonItem() { }
		public BarButtonItem(BarManager manager, string caption) : base(manager, caption) { }
		/// <summary>
		/// The image index is dropped here, unlike DevExpress, where it picks the item's image from
		/// the manager's Images.
		/// </summary>
		public BarButtonItem(BarManager manager, string caption, int imageIndex) : base(manager, caption) { }
		public BarButtonStyle ButtonStyle { get; set; }
		public bool ActAsDropDown { get; set; }
		/// <summary>
		/// Down is stored only and no view shows it pressed, whereas DevExpress draws a check-style
		/// button pressed while Down is set.
		/// </summary>
		public bool Down { get; set; }
		public IDXDropDownControl DropDownControl { get; set; }
		internal override BarItemLink NewLink() => new BarButtonItemLink();
		protected override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
		{
			// Only a PopupMenu with the DropDown style gets a drop-down here; any other drop-down
			// control, such as a PopupControlContainer, leaves a plain button, unlike DevExpress,
			// which opens any of them.
			if (!(DropDownControl is PopupMenu menu) || ButtonStyle != BarButtonStyle.DropDown) return base.CreateToolStripItem(link, inMenu);
			var view = inMenu ? new ToolStripMenuItem() : ActAsDropDown ? new ToolStripDropDownButton() : (ToolStripDropDownItem)new ToolStripSplitButton();
			view.DropDownItems.Add(new ToolStripSeparator());
			view.DropDownOpening += (s, e) => menu.FillDropDown(view.DropDownItems);
			if (view is ToolStripSplitButton split) split.ButtonClick += (s, e) => OnClick(link);
			else if (!ActAsDropDown) view.Click += (s, e) => OnClick(link);
			return view;
		}
	}

	public class BarLargeButtonItem : BarButtonItem
	{
		public BarLargeButtonItem() { RibbonStyle = RibbonItemStyles.Large; }
	}

	public class BarCheckItem : BarItem
	{
		bool fDown;
		public BarCheckItem() { }
		public BarCheckItem(BarManager manager) : base(manager, "") { }
		public BarCheckItem(BarManager manager, bool check) : this(manager) { fDown = check; }
		public virtual bool Down { get => fDown; set { if (fDown == value) return; fDown = value; Update(); CheckedChanged?.Invoke(this, new ItemClickEventArgs(this, null)); } }
		public bool Checked { get => Down; set => Down = value; }
		public event ItemClickEventHandler CheckedChanged;
		protected internal override void OnClick(BarItemLink link) { if (!Enabled) return; Down = !Down; base.OnClick(link); }
		internal override void UpdateView(ToolStripItem view)
		{
			base.UpdateView(view);
			if (view is ToolStripMenuItem m) m.Checked = Down; else if (view is ToolStripButton b) b.Checked = Down;
		}
	}

	public class BarStaticItem : BarItem
	{
		/// <summary>
		/// The indents, text alignment and AutoSize are stored only and leave the label as it is,
		/// while DevExpress lays the caption out by them.
		/// </summary>
		public int RightIndent { get; set; }
		public int LeftIndent { get; set; }
		public StringAlignment TextAlignment { get; set; }
		public bool AutoSize { get; set; } = true;
		protected override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu) => inMenu ? new ToolStripMenuItem() : (ToolStripItem)new ToolStripLabel();
	}

	public class BarEditItem : BarItem
	{
		object fEditValue;
		public RepositoryItem Edit { get; set; }
		public int EditWidth { get; set; }
		public object EditValue { get => fEditValue; set { fEditValue = value; EditValueChanged?.Invoke(this, EventArgs.Empty); Update(); } }
		public event EventHandler EditValueChanged;
		/// <summary>
		/// An editor other than a progress bar shows here as a label with the caption and value,
		/// not as the in-place editor that DevExpress hosts for the repository item.
		/// </summary>
		protected override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
		{
			if (Edit is RepositoryItemProgressBar || Edit is RepositoryItemMarqueeProgressBar)
				return new ToolStripProgressBar { Style = Edit is RepositoryItemMarqueeProgressBar ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous };
			return new ToolStripLabel();
		}
		internal override void UpdateView(ToolStripItem view)
		{
			base.UpdateView(view);
			if (view is ToolStripProgressBar bar)
			{
				// Width, not EditWidth, sizes the bar here; DevExpress sizes the editor by
				// EditWidth.
				if (Width > 0) bar.Width = Width;
				try { bar.Value = Math.Max(bar.Minimum, Math.Min(bar.Maximum, Convert.ToInt32(EditValue ?? 0))); } catch (FormatException) { } catch (InvalidCastException) { }
			}
			else if (EditValue != null) view.Text = Caption.Length > 0 ? Caption + " " + EditValue : EditValue.ToString();
		}
	}

	// An item that holds links of its own: shown as a drop-down filled when it opens.
	public class BarLinkContainerItem : BarItem
	{
		public BarLinkContainerItem() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); }
		public BarItemLinkCollection ItemLinks { get; }
		public LinksInfo LinksPersistInfo { get; }
		public event EventHandler Popup;
		public void AddItem(BarItem item) => ItemLinks.Add(item);
		public void AddItems(BarItem[] items) { foreach (var i in items) ItemLinks.Add(i); }
		/// <summary>
		/// Every link container shows as a drop-down here, while DevExpress shows a
		/// BarLinkContainerItem's links in its place on the bar or menu and keeps drop-downs for
		/// BarSubItem.
		/// </summary>
		protected override ToolStripItem CreateToolStripItem(BarItemLink link, bool inMenu)
		{
			ToolStripDropDownItem view = inMenu ? new ToolStripMenuItem() : (ToolStripDropDownItem)new ToolStripDropDownButton();
			view.DropDownItems.Add(new ToolStripSeparator());
			view.DropDownOpening += (s, e) => { Popup?.Invoke(this, EventArgs.Empty); ItemLinks.Fill(view.DropDownItems, true); };
			view.Click += (s, e) => OnClick(link);
			return view;
		}
	}

	public class BarSubItem : BarLinkContainerItem
	{
		public BarSubItem() { }
		public BarSubItem(BarManager manager, string caption) : this() { Manager = manager; Caption = caption; manager?.Items.Add(this); }
		public BarSubItem(BarManager manager, string caption, int imageIndex) : this(manager, caption) { }
		public bool ShowMenuCaption { get; set; }
	}

	public class BarItems : Collection<BarItem>
	{
		readonly BarManager fManager;
		internal BarItems(BarManager manager) { fManager = manager; }
		public void AddRange(BarItem[] items) { foreach (var i in items) if (!Contains(i)) Add(i); }
		protected override void InsertItem(int index, BarItem item) { if (item.Manager == null) item.Manager = fManager; base.InsertItem(index, item); }
		public BarItem this[string name] => this.FirstOrDefault(i => i.Name == name);
	}

	public class BarOptions
	{
		public bool AllowQuickCustomization { get; set; } = true;
		public bool DrawDragBorder { get; set; } = true;
		public bool UseWholeRow { get; set; }
		/// <summary>
		/// The bar options are stored only: every strip here uses flow layout and wraps even with
		/// MultiLine off, where DevExpress keeps the bar on one row.
		/// </summary>
		public bool MultiLine { get; set; }
		public bool DrawBorder { get; set; } = true;
		public bool DisableClose { get; set; }
		public bool DisableCustomization { get; set; }
	}

	// A toolbar or the main menu of a BarManager: a ToolStrip on a dock control of the form, its items wrapping onto
	// further rows where the width is too small for them all.
	public class Bar
	{
		ToolStrip fStrip;
		public Bar() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); ItemLinks.Changed += (s, e) => Refresh(); }
		public Bar(BarManager manager) : this() { manager?.Bars.Add(this); }
		public Bar(BarManager manager, string name) : this(manager) { BarName = name; Text = name; }
		public BarManager Manager { get; internal set; }
		public string BarName { get; set; } = "";
		public string Text { get; set; } = "";
		/// <summary>
		/// DockStyle is read once, when the strip is made, so changing it later moves nothing;
		/// None, Standalone and Top all dock at the top, unlike DevExpress, where None floats the
		/// bar.
		/// </summary>
		public BarDockStyle DockStyle { get; set; } = BarDockStyle.Top;
		public BarCanDockStyle CanDockStyle { get; set; } = BarCanDockStyle.All;
		/// <summary>
		/// DockRow and DockCol are not read here, unlike DevExpress, which orders docked bars by
		/// them.
		/// </summary>
		public int DockRow { get; set; }
		public int DockCol { get; set; }
		/// <summary>
		/// Visible is read only when bars are placed: a hidden bar's strip is not made or added,
		/// setting it to false later does not hide a placed strip, and setting it to true shows the
		/// bar only at the next placing, whereas DevExpress shows or hides the bar at once.
		/// </summary>
		public bool Visible { get; set; } = true;
		public BarOptions OptionsBar { get; } = new BarOptions();
		public BarItemLinkCollection ItemLinks { get; }
		public LinksInfo LinksPersistInfo { get; }
		public void AddItem(BarItem item) => ItemLinks.Add(item);
		public void AddItems(BarItem[] items) { foreach (var i in items) ItemLinks.Add(i); }
		internal ToolStrip Strip => fStrip ?? (fStrip = CreateStrip());
		ToolStrip CreateStrip()
		{
			var strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, LayoutStyle = ToolStripLayoutStyle.Flow };
			strip.Dock = DockStyle == BarDockStyle.Left ? System.Windows.Forms.DockStyle.Left : DockStyle == BarDockStyle.Right ? System.Windows.Forms.DockStyle.Right : DockStyle == BarDockStyle.Bottom ? System.Windows.Forms.DockStyle.Bottom : System.Windows.Forms.DockStyle.Top;
			strip.Text = Text;
			ItemLinks.Fill(strip.Items, false);
			return strip;
		}
		void Refresh() { if (fStrip != null) ItemLinks.Fill(fStrip.Items, false); }
	}

	public class Bars : Collection<Bar>
	{
		readonly BarManager fManager;
		internal Bars(BarManager manager) { fManager = manager; }
		public void AddRange(Bar[] bars) { foreach (var b in bars) Add(b); }
		public Bar this[string name] => this.FirstOrDefault(b => b.BarName == name);
		protected override void InsertItem(int index, Bar bar) { bar.Manager = fManager; base.InsertItem(index, bar); fManager.PlaceBars(); }
	}

	// One edge of the form where bars dock; it grows to the strips it holds.
	[ToolboxItem(false)]
	public class BarDockControl : Panel
	{
		public BarDockControl() { AutoSize = true; AutoSizeMode = AutoSizeMode.GrowAndShrink; }
		public BarManager Manager { get; set; }
	}

	public class BarDockControls : Collection<BarDockControl>
	{
		readonly BarManager fManager;
		internal BarDockControls(BarManager manager) { fManager = manager; }
		protected override void InsertItem(int index, BarDockControl c) { c.Manager = fManager; base.InsertItem(index, c); fManager.PlaceBars(); }
	}

	public class BarAndDockingControllerProperties
	{
		public bool AllowLinkLighting { get; set; } = true;
	}

	public class BarAndDockingController : Component, ISupportInitialize
	{
		public BarAndDockingController() { }
		public BarAndDockingController(IContainer container) { container?.Add(this); }
		public string PaintStyleName { get; set; } = "Skin";
		public BarAndDockingControllerProperties PropertiesBar { get; } = new BarAndDockingControllerProperties();
		public DevExpress.LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new DevExpress.LookAndFeel.UserLookAndFeel(null);
		public void BeginInit() { }
		public void EndInit() { }
	}

	// Holds the items, bars and dock controls of a form; a MenuManager of editors.
	public class BarManager : Component, ISupportInitialize, IDXMenuManager
	{
		Control fForm;
		int fInit;
		public BarManager() { Items = new BarItems(this); Bars = new Bars(this); DockControls = new BarDockControls(this); }
		public BarManager(IContainer container) : this() { container?.Add(this); }
		public BarItems Items { get; }
		public Bars Bars { get; }
		public BarDockControls DockControls { get; }
		public Control Form { get => fForm; set { fForm = value; PlaceBars(); } }
		public Bar MainMenu { get; set; }
		public Bar StatusBar { get; set; }
		public bool AllowCustomization { get; set; } = true;
		public bool AllowQuickCustomization { get; set; } = true;
		public bool UseAltKeyForMenu { get; set; } = true;
		public bool ShowScreenTipsInMenus { get; set; }
		public int MaxItemId { get; set; }
		public ToolTipController ToolTipController { get; set; }
		public BarAndDockingController Controller { get; set; }
		public ImageCollection Images { get; set; }
		public ImageCollection LargeImages { get; set; }
		public event ItemClickEventHandler ItemClick;
		internal void RaiseItemClick(BarItem item, BarItemLink link) => ItemClick?.Invoke(this, new ItemClickEventArgs(item, link));
		// Shows the popup menu's links as the context menu of the control.
		public void SetPopupContextMenu(Control control, PopupMenu menu)
		{
			if (control == null) return;
			if (menu == null) { control.ContextMenuStrip = null; return; }
			var strip = new ContextMenuStrip();
			strip.Items.Add(new ToolStripSeparator());
			strip.Opening += (s, e) => e.Cancel = !menu.FillDropDown(strip.Items);
			control.ContextMenuStrip = strip;
		}
		// Puts each bar's strip into the dock control of its edge, or on the form where there is none.
		internal void PlaceBars()
		{
			if (fInit > 0 || fForm == null) return;
			foreach (var bar in Bars)
			{
				if (!bar.Visible || bar.Strip.Parent != null) continue;
				var dock = bar.Strip.Dock;
				var target = (Control)DockControls.FirstOrDefault(d => d.Dock == dock) ?? fForm;
				target.Controls.Add(bar.Strip);
			}
		}
		public void BeginInit() => fInit++;
		public void EndInit() { if (fInit > 0) fInit--; PlaceBars(); }
		public void BeginUpdate() => fInit++;
		public void EndUpdate() => EndInit();
		public void ForceInitialize() => PlaceBars();
	}

	[ToolboxItem(false)]
	public class PopupMenuBase : Component
	{
		public BarManager Manager { get; set; }
		public RibbonControl Ribbon { get; set; }
		public PopupMenuBase() { ItemLinks = new BarItemLinkCollection(this); LinksPersistInfo = new LinksInfo(ItemLinks); }
		public BarItemLinkCollection ItemLinks { get; }
		public LinksInfo LinksPersistInfo { get; }
		public string Name { get; set; } = "";
		public void AddItem(BarItem item) => ItemLinks.Add(item);
		public void AddItems(BarItem[] items) { foreach (var i in items) ItemLinks.Add(i); }
	}

	// A context menu of links; BeforePopup may cancel it.
	public class PopupMenu : PopupMenuBase, ISupportInitialize, IDXDropDownControl
	{
		ContextMenuStrip fShown;
		public PopupMenu() { }
		public PopupMenu(IContainer container) : this() { container?.Add(this); }
		public PopupMenu(BarManager manager) : this() { Manager = manager; }
		public event CancelEventHandler BeforePopup;
		public event EventHandler CloseUp;
		public bool Visible => fShown != null && fShown.Visible;
		/// <summary>
		/// ShowCaption is stored only and no caption row is ever shown, unlike DevExpress.
		/// </summary>
		public bool ShowCaption { get; set; }
		internal bool FillDropDown(ToolStripItemCollection target)
		{
			var e = new CancelEventArgs();
			BeforePopup?.Invoke(this, e);
			if (e.Cancel) return false;
			ItemLinks.Fill(target, true);
			return target.Cast<ToolStripItem>().Any(i => i.Available);
		}
		public void ShowPopup(Point screenPoint) => ShowPopup(Manager, screenPoint);
		/// <summary>
		/// The manager argument is not used here; the menu opens as a WinForms context menu at the
		/// point, while DevExpress shows it through the given manager.
		/// </summary>
		public void ShowPopup(BarManager manager, Point screenPoint)
		{
			HidePopup();
			var strip = new ContextMenuStrip();
			if (!FillDropDown(strip.Items)) { strip.Dispose(); return; }
			strip.Closed += (s, e) => { CloseUp?.Invoke(this, EventArgs.Empty); if (fShown == strip) fShown = null; };
			fShown = strip;
			strip.Show(screenPoint);
		}
		void HidePopup() { fShown?.Close(); fShown = null; }
		void IDXDropDownControl.Show(IDXMenuManager manager, Control control, Point pos) => ShowPopup(control.PointToScreen(pos));
		void IDXDropDownControl.Hide() => HidePopup();
		public void BeginInit() { }
		public void EndInit() { }
	}

	// A drop-down that holds controls of its own.
	public class PopupControlContainer : DevExpress.XtraEditors.PanelControl, IDXDropDownControl
	{
		ToolStripDropDown fHost;
		public PopupControlContainer() { Visible = false; }
		public PopupControlContainer(IContainer container) : this() { container?.Add(this); }
		public BarManager Manager { get; set; }
		public RibbonControl Ribbon { get; set; }
		/// <summary>
		/// This is not read here; the drop-down host closes on an outside click whatever its value,
		/// while DevExpress keeps the popup open when it is false.
		/// </summary>
		public bool CloseOnOuterMouseClick { get; set; } = true;
		public void ShowPopup(Point screenPoint)
		{
			HidePopup();
			fHost = new ToolStripDropDown { Padding = Padding.Empty };
			Visible = true;
			fHost.Items.Add(new ToolStripControlHost(this) { AutoSize = false, Size = Size });
			fHost.Show(screenPoint);
		}
		void HidePopup() { fHost?.Close(); fHost = null; }
		void IDXDropDownControl.Show(IDXMenuManager manager, Control control, Point pos) => ShowPopup(control.PointToScreen(pos));
		void IDXDropDownControl.Hide() => HidePopup();
		bool IDXDropDownControl.Visible => fHost != null && fHost.Visible;
	}
}

namespace DevExpress.XtraBars.Controls
{
	public class CustomControl : Control { }
	public class CustomLinksControl : CustomControl { }
	public class CustomPopupBarControl : CustomLinksControl { }
	public class SubMenuBarControl : CustomPopupBarControl { }
	public class PopupMenuBarControl : SubMenuBarControl { }
}

namespace DevExpress.XtraBars.Localization
{
	public enum BarString { None, Customize, AddOrRemove, ResetBar, ResetBarCaption, CustomizeButton, MinimizeRibbon, ToolbarMenu }

	public class BarLocalizer
	{
		public static BarLocalizer Active { get; set; } = new BarLocalizer();
		/// <summary>
		/// Only Customize gets text here and every other id gives its enum name, while DevExpress
		/// gives English display text for each.
		/// </summary>
		public virtual string GetLocalizedString(BarString id) => id == BarString.Customize ? "Customize..." : id.ToString();
	}
}

namespace DevExpress.XtraBars.Docking2010.Views.WindowsUI
{
	public interface ICommand<T>
	{
		bool CanExecute(T parameter);
		void Execute(T parameter);
		event EventHandler CanExecuteChanged;
	}
}
