// Stand-in for the DevExpress ribbon (DevExpress.XtraBars.Ribbon): page tabs and the selected page's groups shown as tool strips.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars.Ribbon.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars.Ribbon
{
	[Flags] public enum RibbonItemStyles { Default = 0, Large = 1, SmallWithText = 2, SmallWithoutText = 4, All = 7 }
	public enum RibbonQuickAccessToolbarLocation { Default, Above, Below, Hidden }
	public enum RibbonPageGroupItemsLayout { Default, OneRow, TwoRows, ThreeRows }
	public enum RibbonPageGroupState { Auto, Expanded, Collapsed }
	public enum RibbonPageGroupAlignment { Default, Near, Far }
	public enum RibbonControlStyle { Default, Office2007, Office2010, Office2013, Office2019, OfficeUniversal, TabletOffice, MacOffice }
	public enum ShowPageHeadersMode { Default, Show, Hide, ShowOnMultiplePages }
	public enum RibbonVisibility { Auto, Visible, Hidden }

	public class RibbonPageGroup : Component
	{
		string fText = "";
		bool fVisible = true;
		public RibbonPageGroup() { ItemLinks = new BarItemLinkCollection(this); ItemLinks.Changed += (s, e) => Page?.Ribbon?.RefreshPage(); }
		public RibbonPageGroup(string text) : this() { fText = text; }
		public string Text { get => fText; set { fText = value ?? ""; Page?.Ribbon?.RefreshPage(); } }
		public string Name { get; set; } = "";
		public bool Visible { get => fVisible; set { fVisible = value; Page?.Ribbon?.RefreshPage(); } }
		public object Tag { get; set; }
		public BarItemLinkCollection ItemLinks { get; }
		/// <summary>
		/// AllowMinimize, ItemsLayout, State and Alignment are only stored. The shown groups never
		/// collapse or change layout as the ribbon narrows, unlike the real ribbon, which shrinks
		/// and collapses groups to fit.
		/// </summary>
		public bool AllowMinimize { get; set; } = true;
		public bool AllowTextClipping { get; set; } = true;
		public RibbonPageGroupItemsLayout ItemsLayout { get; set; }
		public bool ShowCaptionButton { get; set; } = true;
		public RibbonPageGroupState State { get; set; }
		public RibbonPageGroupAlignment Alignment { get; set; }
		public SuperToolTip SuperTip { get; set; }
		public RibbonPage Page { get; internal set; }
	}

	public class RibbonPageGroupCollection : Collection<RibbonPageGroup>
	{
		readonly RibbonPage fPage;
		internal RibbonPageGroupCollection(RibbonPage page) { fPage = page; }
		public void AddRange(RibbonPageGroup[] groups) { foreach (var g in groups) Add(g); }
		public RibbonPageGroup this[string text] => this.FirstOrDefault(g => g.Text == text);
		protected override void InsertItem(int index, RibbonPageGroup group) { group.Page = fPage; base.InsertItem(index, group); fPage.Ribbon?.RefreshPage(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); fPage.Ribbon?.RefreshPage(); }
	}

	public class RibbonPage : Component
	{
		string fText = "";
		bool fVisible = true;
		public RibbonPage() { Groups = new RibbonPageGroupCollection(this); }
		public RibbonPage(string text) : this() { fText = text; }
		public string Text { get => fText; set { fText = value ?? ""; Ribbon?.RefreshPages(); } }
		public string Name { get; set; } = "";
		public bool Visible { get => fVisible; set { fVisible = value; Ribbon?.RefreshPages(); } }
		public object Tag { get; set; }
		public RibbonPageGroupCollection Groups { get; }
		public RibbonControl Ribbon { get; internal set; }
		public RibbonPageCategory Category { get; set; }
	}

	public class RibbonPageCategory : Component
	{
		public string Text { get; set; } = "";
		public object Tag { get; set; }
	}

	public class RibbonPageCollection : Collection<RibbonPage>
	{
		readonly RibbonControl fRibbon;
		internal RibbonPageCollection(RibbonControl ribbon) { fRibbon = ribbon; }
		public void AddRange(RibbonPage[] pages) { foreach (var p in pages) Add(p); }
		protected override void InsertItem(int index, RibbonPage page) { page.Ribbon = fRibbon; base.InsertItem(index, page); fRibbon.RefreshPages(); }
		protected override void RemoveItem(int index) { base.RemoveItem(index); fRibbon.RefreshPages(); }
		protected override void ClearItems() { base.ClearItems(); fRibbon.RefreshPages(); }
	}

	public class RibbonQuickAccessToolbar
	{
		readonly RibbonControl fRibbon;
		internal RibbonQuickAccessToolbar(RibbonControl ribbon) { fRibbon = ribbon; }
		public bool ShowCustomizeItem { get; set; } = true;
		public BarItemLinkCollection ItemLinks => fRibbon.QuickToolbarItemLinks;
		// The links as the names of their items, one a line.
		public void SaveLayoutToStream(Stream stream)
		{
			var w = new StreamWriter(stream);
			foreach (var l in ItemLinks) w.WriteLine(l.Item?.Name);
			w.Flush();
		}
		public void RestoreLayoutFromStream(Stream stream)
		{
			var names = new StreamReader(stream).ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
			var items = names.Select(n => fRibbon.Items.FirstOrDefault(i => i.Name == n)).Where(i => i != null).ToList();
			if (items.Count == 0) return;
			ItemLinks.Clear();
			foreach (var i in items) ItemLinks.Add(i);
		}
	}

	public class RibbonSearchEditItem : BarEditItem
	{
		public BarItemLinkAlignment Alignment { get; set; }
	}

	public class RibbonBarManager : BarManager
	{
		internal RibbonBarManager(RibbonControl ribbon) { Ribbon = ribbon; }
		public RibbonControl Ribbon { get; }
	}

	public class RibbonCustomizationMenuEventArgs : EventArgs
	{
		public RibbonCustomizationMenuEventArgs(PopupMenu menu, RibbonHitInfo hitInfo, BarItemLink link) { CustomizationMenu = menu; HitInfo = hitInfo; Link = link; }
		public PopupMenu CustomizationMenu { get; }
		public RibbonHitInfo HitInfo { get; }
		public BarItemLink Link { get; }
		public bool ShowCustomizationMenu { get; set; } = true;
	}
	public delegate void RibbonCustomizationMenuEventHandler(object sender, RibbonCustomizationMenuEventArgs e);

	// The ribbon: a strip of page tabs (with the quick access links at its right) over a strip with the groups of the selected page.
	public class RibbonControl : Control, ISupportInitialize, IDXMenuManager
	{
		readonly ToolStrip fHeader = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, CanOverflow = false };
		readonly ToolStrip fGroups = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top, LayoutStyle = ToolStripLayoutStyle.Flow, ImageScalingSize = new Size(16, 16) };
		RibbonPage fSelectedPage;
		Font fTabFont;
		bool fMinimized, fSuppressPageClick;
		int fInit;
		public RibbonControl()
		{
			Manager = new RibbonBarManager(this);
			Pages = new RibbonPageCollection(this);
			QuickToolbarItemLinks = new BarItemLinkCollection(this);
			QuickToolbarItemLinks.Changed += (s, e) => RefreshPages();
			Toolbar = new RibbonQuickAccessToolbar(this);
			Items.Add(ExpandCollapseItem);
			Items.Add(SearchEditItem);
			Dock = DockStyle.Top;
			Controls.Add(fGroups);
			Controls.Add(fHeader);
			fGroups.SizeChanged += (s, e) => UpdateHeight();
			fHeader.SizeChanged += (s, e) => UpdateHeight();
			MouseEventHandler forward = (s, e) =>
			{
				var strip = (Control)s;
				var args = new DXMouseEventArgs(e.Button, e.Clicks, e.X + strip.Left, e.Y + strip.Top, e.Delta);
				OnMouseDown(args);
				fSuppressPageClick = args.Handled;
			};
			fHeader.MouseDown += forward;
			fGroups.MouseDown += forward;
			UpdateHeight();
		}
		public RibbonBarManager Manager { get; }
		public BarItems Items => Manager.Items;
		public RibbonPageCollection Pages { get; }
		public BarButtonItem ExpandCollapseItem { get; } = new BarButtonItem { Visibility = BarItemVisibility.Never };
		public RibbonSearchEditItem SearchEditItem { get; } = new RibbonSearchEditItem { Visibility = BarItemVisibility.Never };
		public BarItemLinkCollection QuickToolbarItemLinks { get; }
		public RibbonQuickAccessToolbar Toolbar { get; }
		public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
		public RibbonStatusBar StatusBar { get; set; }
		public int MaxItemId { get => Manager.MaxItemId; set => Manager.MaxItemId = value; }
		public object Images { get; set; }
		public object LargeImages { get; set; }
		public Image ApplicationIcon { get; set; }
		string fApplicationCaption = "";
		// Shown in the title of the ribbon's form, as the ribbon does.
		public string ApplicationCaption { get => fApplicationCaption; set { fApplicationCaption = value ?? ""; var f = FindForm(); if (f != null && fApplicationCaption.Length > 0) f.Text = fApplicationCaption; } }
		/// <summary>
		/// This option and the ShowXxx, DrawXxx, ToolbarLocation and OptionsMenuMinWidth ones below
		/// are only stored, and nothing here reads them. In the real ribbon they change how it
		/// looks and what it shows.
		/// </summary>
		public RibbonControlStyle RibbonStyle { get; set; }
		public DefaultBoolean ShowApplicationButton { get; set; }
		public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }
		public DefaultBoolean ShowMoreCommandsButton { get; set; }
		public DefaultBoolean ShowPageHeadersInFormCaption { get; set; }
		public DefaultBoolean DrawGroupsBorderMode { get; set; }
		public DefaultBoolean DrawGroupCaptions { get; set; }
		public bool ShowToolbarCustomizeItem { get; set; }
		public ShowPageHeadersMode ShowPageHeadersMode { get; set; }
		public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }
		public bool AllowMinimizeRibbon { get; set; } = true;
		public int OptionsMenuMinWidth { get; set; }
		public ToolTipController ToolTipController { get; set; }
		/// <summary>
		/// Minimizing only hides the group strip, and AllowMinimizeRibbon is not checked. In the
		/// real ribbon, clicking a tab of a minimized ribbon shows that page's groups in a popup;
		/// here the groups stay hidden until Minimized is set back to false.
		/// </summary>
		public bool Minimized { get => fMinimized; set { fMinimized = value; fGroups.Visible = !value; UpdateHeight(); } }
		int Wanted => fHeader.Height + (fMinimized ? 0 : fGroups.Height);
		public event RibbonCustomizationMenuEventHandler ShowCustomizationMenu;
		public event EventHandler SelectedPageChanged;
		public RibbonPage SelectedPage
		{
			get => fSelectedPage;
			set { if (fSelectedPage == value) return; fSelectedPage = value; RefreshPages(); SelectedPageChanged?.Invoke(this, EventArgs.Empty); }
		}
		// Which page tab, item or category lies at the point (client coordinates).
		public RibbonHitInfo CalcHitInfo(Point point)
		{
			var info = new RibbonHitInfo();
			// Only page tabs and item links are recognised. Group, PageHeaderCategory,
			// ApplicationButton and FormCaption are never returned, unlike the real ribbon.
			// PageCategory is set only from the hit page's Category.
			foreach (var strip in new[] { fHeader, fGroups })
			{
				if (!strip.Visible || !strip.Bounds.Contains(point)) continue;
				var tag = strip.GetItemAt(point.X - strip.Left, point.Y - strip.Top)?.Tag;
				if (tag is RibbonPage page) { info.Page = page; info.PageCategory = page.Category; info.HitTest = RibbonHitTest.PageHeader; }
				else if (tag is BarItemLink link) { info.Item = link; info.HitTest = strip == fHeader ? RibbonHitTest.ToolbarItemLinkSelf : RibbonHitTest.Item; }
			}
			return info;
		}
		// Shows the customization menu that a right click on a quick access link opens.
		void OnHeaderRightClick(BarItemLink link, Point screenPoint)
		{
			// The menu holds a single Customize item, which has no click handler. The real menu
			// also offers commands such as moving the quick access toolbar below the ribbon and
			// minimizing the ribbon.
			var menu = new PopupMenu(Manager);
			var customize = new BarButtonItem { Caption = Localization.BarLocalizer.Active.GetLocalizedString(Localization.BarString.Customize) };
			menu.ItemLinks.Add(customize);
			var args = new RibbonCustomizationMenuEventArgs(menu, new RibbonHitInfo { Item = link, HitTest = RibbonHitTest.ToolbarItemLinkSelf }, link);
			ShowCustomizationMenu?.Invoke(this, args);
			if (args.ShowCustomizationMenu) menu.ShowPopup(screenPoint);
		}
		// The items of the page groups' links (and of their drop-downs' links) belong to the ribbon's items, as the ribbon's own designer adds them.
		void AdoptItems()
		{
			foreach (var item in Pages.SelectMany(p => p.Groups).SelectMany(g => g.ItemLinks).Select(l => l.Item).Where(i => i != null && !Items.Contains(i)).ToList()) Items.Add(item);
			foreach (var item in Items.OfType<BarLinkContainerItem>().ToList().SelectMany(s => s.ItemLinks).Select(l => l.Item).Where(i => i != null && !Items.Contains(i)).ToList()) Items.Add(item);
		}

		internal void RefreshPages()
		{
			AdoptItems();
			if (fInit > 0) return;
			var visible = Pages.Where(p => p.Visible).ToList();
			if (fSelectedPage == null || !visible.Contains(fSelectedPage)) fSelectedPage = visible.FirstOrDefault();
			foreach (ToolStripItem old in fHeader.Items.Cast<ToolStripItem>().ToList()) old.Dispose();
			fHeader.Items.Clear();
			foreach (var page in visible)
			{
				var tab = new ToolStripButton(page.Text) { Tag = page, Checked = page == fSelectedPage, Font = fTabFont ?? (fTabFont = new Font(fHeader.Font, FontStyle.Bold)) };
				tab.Click += (s, e) => { if (!fSuppressPageClick) SelectedPage = page; fSuppressPageClick = false; };
				fHeader.Items.Add(tab);
			}
			var quick = QuickToolbarItemLinks.CreateViews(false);
			quick.Reverse();
			foreach (var view in quick)
			{
				view.Alignment = ToolStripItemAlignment.Right;
				if (view.Tag is BarItemLink link) view.MouseUp += (s, e) => { if (e.Button == MouseButtons.Right) OnHeaderRightClick(link, Cursor.Position); };
				fHeader.Items.Add(view);
			}
			RefreshPage();
		}
		internal void RefreshPage()
		{
			AdoptItems();
			if (fInit > 0) return;
			fGroups.SuspendLayout();
			foreach (ToolStripItem old in fGroups.Items.Cast<ToolStripItem>().ToList()) old.Dispose();
			fGroups.Items.Clear();
			foreach (var group in fSelectedPage?.Groups.Where(g => g.Visible) ?? Enumerable.Empty<RibbonPageGroup>())
			{
				if (fGroups.Items.Count > 0) fGroups.Items.Add(new ToolStripSeparator { Font = BarItem.ViewFont });
				if (group.Text.Length > 0) fGroups.Items.Add(new ToolStripLabel(group.Text) { ForeColor = SystemColors.GrayText, Font = BarItem.ViewFont });
				fGroups.Items.AddRange(group.ItemLinks.CreateViews(false).ToArray());
			}
			fGroups.ResumeLayout(true);
			UpdateHeight();
		}
		void UpdateHeight() => Height = Wanted;
		protected override void OnSizeChanged(EventArgs e) { base.OnSizeChanged(e); if (Height != Wanted) UpdateHeight(); }
		public void BeginInit() => fInit++;
		public void EndInit() { if (fInit > 0) fInit--; RefreshPages(); }
		public void ForceInitialize() => RefreshPages();
	}

	// The status bar of a ribbon form: a status strip with the links of its items.
	public class RibbonStatusBar : StatusStrip
	{
		public RibbonStatusBar() { ItemLinks = new BarItemLinkCollection(this); ItemLinks.Changed += (s, e) => ItemLinks.Fill(Items, false); SizingGrip = false; }
		public BarItemLinkCollection ItemLinks { get; }
		public RibbonControl Ribbon { get; set; }
	}

	// A form whose ribbon and status bar sit at its top and bottom.
	public class RibbonForm : XtraForm
	{
		RibbonVisibility fRibbonVisibility;
		public RibbonControl Ribbon { get; set; }
		public RibbonStatusBar StatusBar { get; set; }
		public DefaultBoolean AllowFormGlass { get; set; }
		public RibbonVisibility RibbonVisibility { get => fRibbonVisibility; set { fRibbonVisibility = value; if (Ribbon != null) Ribbon.Visible = value != RibbonVisibility.Hidden; } }
		protected virtual DevExpress.Utils.FormShadow.FormShadow CreateFormShadow() => new DevExpress.Utils.FormShadow.FormShadow();
	}

	public class RibbonFormPainter : DevExpress.Skins.XtraForm.FormPainter
	{
		public RibbonFormPainter(RibbonForm form, ISkinProvider provider) : base(form, provider) { RibbonSkin = new RibbonSkin { Name = provider?.SkinName }; }
		public RibbonSkin RibbonSkin { get; }
	}

	public class GalleryItem
	{
		public GalleryItem() { }
		public GalleryItem(Image image, string caption, string description) { ImageOptions.Image = image; Caption = caption; Description = description; }
		public string Caption { get; set; } = "";
		public string Description { get; set; } = "";
		public string Hint { get; set; } = "";
		public object Tag { get; set; }
		public object Value { get; set; }
		public bool Visible { get; set; } = true;
		public bool Checked { get; set; }
		public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions(null);
	}

	public class GalleryItemCollection : Collection<GalleryItem>
	{
		public void AddRange(GalleryItem[] items) { foreach (var i in items) Add(i); }
	}

	public class GalleryItemGroup
	{
		public string Caption { get; set; } = "";
		public bool Visible { get; set; } = true;
		public object Tag { get; set; }
		public GalleryItemCollection Items { get; } = new GalleryItemCollection();
		public bool HasVisibleItems() => Items.Any(i => i.Visible);
	}

	public class GalleryItemGroupCollection : Collection<GalleryItemGroup>
	{
		public void AddRange(GalleryItemGroup[] groups) { foreach (var g in groups) Add(g); }
	}

	public class InDropDownGallery
	{
		public GalleryItemGroupCollection Groups { get; } = new GalleryItemGroupCollection();
		/// <summary>
		/// AllowFilter, ColumnCount and RowCount are only stored. GalleryDropDown lists the items
		/// as menu check items, with no grid of columns and rows and no filter box as the real
		/// gallery has.
		/// </summary>
		public bool AllowFilter { get; set; }
		public int ColumnCount { get; set; }
		public int RowCount { get; set; }
	}

	public class GalleryItemClickEventArgs : EventArgs
	{
		public GalleryItemClickEventArgs(InDropDownGallery gallery, GalleryItem item) { Gallery = gallery; Item = item; }
		public InDropDownGallery Gallery { get; }
		public GalleryItem Item { get; }
	}
	public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

	// A drop-down gallery: its visible items shown as a menu, grouped by caption.
	public class GalleryDropDown : PopupMenu
	{
		public GalleryDropDown() { BeforePopup += (s, e) => FillGallery(); }
		public GalleryDropDown(IContainer container) : this() { container?.Add(this); }
		public InDropDownGallery Gallery { get; } = new InDropDownGallery();
		public event GalleryItemClickEventHandler GalleryItemClick;
		void FillGallery()
		{
			ItemLinks.Clear();
			foreach (var group in Gallery.Groups.Where(g => g.Visible))
			{
				bool first = true;
				foreach (var item in group.Items.Where(i => i.Visible))
				{
					var button = new BarCheckItem { Caption = item.Caption, Checked = item.Checked, Glyph = item.ImageOptions.Image };
					button.ItemClick += (s, e) => GalleryItemClick?.Invoke(this, new GalleryItemClickEventArgs(Gallery, item));
					ItemLinks.Add(button, first && ItemLinks.Count > 0);
					first = false;
				}
			}
		}
	}
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo
{
	public enum RibbonHitTest { None, PageHeader, PageHeaderCategory, Item, Group, ToolbarItemLinkSelf, ApplicationButton, FormCaption }

	public class RibbonHitInfo
	{
		public RibbonHitTest HitTest { get; set; }
		public BarItemLink Item { get; set; }
		public RibbonPage Page { get; set; }
		public RibbonPageCategory PageCategory { get; set; }
		public bool InItem => Item != null;
		public bool InPage => Page != null;
		public bool InPageCategory => PageCategory != null;
	}
}

namespace DevExpress.XtraBars.Helpers
{
	public static class SkinHelper
	{
		// Fills the gallery with one item per known skin; a click applies that skin.
		public static void InitSkinGalleryDropDown(Ribbon.GalleryDropDown galleryDropDown, bool useDefaultCustomization = false)
		{
			// All skins go into one "Skins" group with no images, where the real helper groups
			// skins by kind and shows a preview image for each.
			var group = new Ribbon.GalleryItemGroup { Caption = "Skins" };
			foreach (var skin in DevExpress.Skins.SkinManager.Default.Skins)
				group.Items.Add(new Ribbon.GalleryItem { Caption = skin.SkinName, Tag = skin.SkinName, Value = skin.SkinName });
			galleryDropDown.Gallery.Groups.Add(group);
			if (useDefaultCustomization) galleryDropDown.GalleryItemClick += (s, e) => DevExpress.LookAndFeel.UserLookAndFeel.Default.SkinName = e.Item.Tag as string;
		}
	}
}

namespace DevExpress.Utils.FormShadow
{
	public class FormShadow : Component
	{
		public int Opacity { get; set; } = 255;
	}
}
