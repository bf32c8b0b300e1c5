// Stand-in for DevExpress menus (DevExpress.Utils.Menu): DXMenuItem family, shown as a WinForms context menu.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
	public interface IDXMenuManager { }
	public interface IDXDropDownControl
	{
		void Show(IDXMenuManager manager, Control control, Point pos);
		void Hide();
		bool Visible { get; }
	}

	public class DXMenuItemCollection : CollectionBase
	{
		readonly DXSubMenuItem fOwner;
		internal DXMenuItemCollection(DXSubMenuItem owner) { fOwner = owner; }
		public DXMenuItem this[int index] => (DXMenuItem)List[index];
		public DXMenuItem Add(DXMenuItem item) { List.Add(item); return item; }
		public void Insert(int index, DXMenuItem item) => List.Insert(index, item);
		public void Remove(DXMenuItem item) => List.Remove(item);
		public bool Contains(DXMenuItem item) => List.Contains(item);
		public int IndexOf(DXMenuItem item) => List.IndexOf(item);
		protected override void OnInsertComplete(int index, object value) => ((DXMenuItem)value).Collection = this;
	}

	public class DXMenuItem
	{
		public DXMenuItem() : this("") { }
		public DXMenuItem(string caption) { Caption = caption; }
		public DXMenuItem(string caption, EventHandler click) : this(caption) { if (click != null) Click += click; }
		public DXMenuItem(string caption, EventHandler click, Image image) : this(caption, click) { Image = image; }
		/// <summary>
		/// The imageDisabled argument is ignored, so a disabled item shows its normal image.
		/// </summary>
		public DXMenuItem(string caption, EventHandler click, Image image, Image imageDisabled) : this(caption, click, image) { }
		public string Caption { get; set; }
		public bool Enabled { get; set; } = true;
		public bool Visible { get; set; } = true;
		public bool BeginGroup { get; set; }
		public object Tag { get; set; }
		public Image Image { get; set; }
		public Image Glyph { get => Image; set => Image = value; }
		public DXMenuItemCollection Collection { get; internal set; }
		public DXMenuImageOptions ImageOptions { get; } = new DXMenuImageOptions();
		/// <summary>
		/// Appearance is never applied: CreateToolStripItem copies only caption, image and Enabled,
		/// so fonts and colours set here do not show.
		/// </summary>
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public event EventHandler Click;
		protected virtual void OnClick() => Click?.Invoke(this, EventArgs.Empty);
		internal virtual ToolStripItem CreateToolStripItem()
		{
			var item = new ToolStripMenuItem(Caption, ImageOptions.Image ?? Image) { Enabled = Enabled, Tag = this };
			item.Click += (s, e) => OnClick();
			return item;
		}
	}

	public class DXMenuImageOptions
	{
		public Image Image { get; set; }
	}

	public class DXMenuCheckItem : DXMenuItem
	{
		bool fChecked;
		public DXMenuCheckItem() { }
		public DXMenuCheckItem(string caption) : base(caption) { }
		public DXMenuCheckItem(string caption, bool check) : base(caption) { fChecked = check; }
		public DXMenuCheckItem(string caption, bool check, Image image, EventHandler checkedChanged) : this(caption, check) { Image = image; if (checkedChanged != null) CheckedChanged += checkedChanged; }
		public bool Checked { get => fChecked; set { if (fChecked == value) return; fChecked = value; CheckedChanged?.Invoke(this, EventArgs.Empty); } }
		public event EventHandler CheckedChanged;
		protected override void OnClick() { Checked = !Checked; base.OnClick(); }
		internal override ToolStripItem CreateToolStripItem() { var item = (ToolStripMenuItem)base.CreateToolStripItem(); item.Checked = Checked; return item; }
	}

	public class DXSubMenuItem : DXMenuItem
	{
		public DXSubMenuItem() : this("") { }
		public DXSubMenuItem(string caption) : base(caption) { Items = new DXMenuItemCollection(this); }
		public DXSubMenuItem(string caption, EventHandler beforePopup) : this(caption) { if (beforePopup != null) BeforePopup += beforePopup; }
		public DXMenuItemCollection Items { get; }
		public event EventHandler BeforePopup;
		protected void OnBeforePopup() => BeforePopup?.Invoke(this, EventArgs.Empty);
		internal void Fill(ToolStripItemCollection target)
		{
			// BeforePopup is raised while the items are being built, not when this submenu opens
			// as in the real menu. A nested submenu's handler therefore runs as soon as its parent
			// menu is filled, even if the submenu is never opened.
			OnBeforePopup();
			foreach (DXMenuItem i in Items)
			{
				if (!i.Visible) continue;
				if (i.BeginGroup && target.Count > 0) target.Add(new ToolStripSeparator());
				target.Add(i.CreateToolStripItem());
			}
		}
		internal override ToolStripItem CreateToolStripItem()
		{
			var item = new ToolStripMenuItem(Caption, ImageOptions.Image ?? Image) { Enabled = Enabled, Tag = this };
			Fill(item.DropDownItems);
			return item;
		}
	}


	public class DXPopupMenu : DXSubMenuItem, IDXDropDownControl
	{
		ContextMenuStrip fStrip;
		public DXPopupMenu() { }
		public DXPopupMenu(EventHandler beforePopup) : base("", beforePopup) { }
		public event EventHandler CloseUp;
		// Shows the items as a context menu at the point (client coordinates of the control).
		public void ShowPopup(Control control, Point pos)
		{
			var strip = fStrip = new ContextMenuStrip();
			Fill(strip.Items);
			strip.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
			if (strip.Items.Count > 0) strip.Show(control, pos);
		}
		void IDXDropDownControl.Show(IDXMenuManager manager, Control control, Point pos) => ShowPopup(control, pos);
		void IDXDropDownControl.Hide() => fStrip?.Close();
		bool IDXDropDownControl.Visible => fStrip != null && fStrip.Visible;
	}

	public static class MenuManagerHelper
	{
		/// <summary>
		/// The lookAndFeel and manager arguments are ignored; only the menu, control and point are
		/// used.
		/// </summary>
		public static void ShowMenu(DXPopupMenu menu, object lookAndFeel, IDXMenuManager manager, Control control, Point pos) => menu.ShowPopup(control, pos);
	}
}
