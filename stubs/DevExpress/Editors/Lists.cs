// Stand-in for DevExpress list boxes (DevExpress.XtraEditors): ListBoxControl and CheckedListBoxControl on WinForms list boxes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;

namespace DevExpress.XtraEditors
{
	public class ListBoxDrawItemEventArgs : EventArgs
	{
		public ListBoxDrawItemEventArgs(Graphics graphics, AppearanceObject appearance, Rectangle bounds, object item, int index) { Graphics = graphics; Appearance = appearance; Bounds = bounds; Item = item; Index = index; }
		public Graphics Graphics { get; }
		public AppearanceObject Appearance { get; }
		public Rectangle Bounds { get; }
		public object Item { get; }
		public int Index { get; }
		public bool Handled { get; set; }
	}
	public delegate void ListBoxDrawItemEventHandler(object sender, ListBoxDrawItemEventArgs e);

	public class ListBoxItemCollection : CollectionBase
	{
		internal event EventHandler Changed;
		public object this[int index] { get => List[index]; set => List[index] = value; }
		public int Add(object item) => List.Add(item);
		public void AddRange(object[] items) { foreach (var i in items) List.Add(i); }
		public void Insert(int index, object item) => List.Insert(index, item);
		public void Remove(object item) => List.Remove(item);
		public bool Contains(object item) => List.Contains(item);
		public int IndexOf(object item) => List.IndexOf(item);
		/// <summary>
		/// This method is empty here. Each Add or Remove still raises Changed, and ListBoxControl
		/// refills itself at once, whereas DevExpress holds off refreshes until EndUpdate.
		/// </summary>
		public void BeginUpdate() { }
		public void EndUpdate() { }
		protected override void OnInsertComplete(int index, object value) => Changed?.Invoke(this, EventArgs.Empty);
		protected override void OnRemoveComplete(int index, object value) => Changed?.Invoke(this, EventArgs.Empty);
		protected override void OnSetComplete(int index, object oldValue, object newValue) => Changed?.Invoke(this, EventArgs.Empty);
		protected override void OnClearComplete() => Changed?.Invoke(this, EventArgs.Empty);
	}

	// Shared by the list boxes: a hosted WinForms list box showing Items or the rows of DataSource.
	public abstract class BaseListBoxControl : BaseControl
	{
		protected readonly ListBox fBox;
		object fDataSource;
		string fDisplayMember = "", fValueMember = "";
		SortOrder fSortOrder;
		protected BaseListBoxControl(ListBox box)
		{
			fBox = box;
			fBox.Dock = DockStyle.Fill;
			fBox.IntegralHeight = false;
			fBox.FormattingEnabled = true;
			fBox.Format += (s, e) => e.Value = GetDisplayText(e.ListItem);
			Controls.Add(fBox);
			fBox.SelectedIndexChanged += (s, e) => { SelectedIndexChanged?.Invoke(this, EventArgs.Empty); SelectedValueChanged?.Invoke(this, EventArgs.Empty); };
			fBox.MouseMove += (s, e) => OnMouseMove(e);
			fBox.MouseLeave += (s, e) => OnMouseLeave(e);
			fBox.MouseEnter += (s, e) => OnMouseEnter(e);
			fBox.MouseDown += (s, e) => OnMouseDown(e);
			fBox.MouseUp += (s, e) => OnMouseUp(e);
			fBox.Click += (s, e) => OnClick(e);
			fBox.DoubleClick += (s, e) => OnDoubleClick(e);
			fBox.KeyDown += (s, e) => OnKeyDown(e);
			fBox.KeyPress += (s, e) => OnKeyPress(e);
			Size = new Size(120, 95);
		}
		public event EventHandler SelectedIndexChanged;
		public event EventHandler SelectedValueChanged;
		public object DataSource { get => fDataSource; set { fDataSource = value; RefreshItems(); } }
		public string DisplayMember { get => fDisplayMember; set { fDisplayMember = value ?? ""; fBox.Refresh(); } }
		public string ValueMember { get => fValueMember; set => fValueMember = value ?? ""; }
		public SortOrder SortOrder { get => fSortOrder; set { fSortOrder = value; RefreshItems(); } }
		public bool HorizontalScrollbar { get => fBox.HorizontalScrollbar; set => fBox.HorizontalScrollbar = value; }
		/// <summary>
		/// This value is stored only. Item heights come from ItemHeight, unlike DevExpress, where
		/// this setting sizes each item to its content.
		/// </summary>
		public bool ItemAutoHeight { get; set; }
		public int ItemHeight { get => fBox.ItemHeight; set => fBox.ItemHeight = value; }
		public SelectionMode SelectionMode { get => fBox.SelectionMode; set => fBox.SelectionMode = value; }
		/// <summary>
		/// This value is stored only. The hosted list box keeps its own border.
		/// </summary>
		public BorderStyles BorderStyle { get; set; }
		/// <summary>
		/// Nothing here applies this appearance to the hosted list box. DevExpress draws the items
		/// with it.
		/// </summary>
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public int SelectedIndex { get => fBox.SelectedIndex; set => fBox.SelectedIndex = value < fBox.Items.Count ? value : -1; }
		public object SelectedItem { get => fBox.SelectedItem is var i && i != null ? GetItemObject(i) : null; set => fBox.SelectedIndex = IndexOfObject(value); }
		public object SelectedValue { get => GetItemValue(SelectedIndex); set { for (int i = 0; i < fBox.Items.Count; i++) if (Equals(GetItemValue(i), value)) { fBox.SelectedIndex = i; return; } } }
		public IList SelectedItems { get { var l = new ArrayList(); foreach (var i in fBox.SelectedItems) l.Add(GetItemObject(i)); return l; } }
		public int TopIndex { get => fBox.TopIndex; set => fBox.TopIndex = value; }
		public int IndexFromPoint(Point p) { int i = fBox.IndexFromPoint(p); return i == ListBox.NoMatches ? -1 : i; }
		public Rectangle GetItemRectangle(int index) => fBox.GetItemRectangle(index);
		public void SetSelected(int index, bool value) => fBox.SetSelected(index, value);
		public void BeginUpdate() => fBox.BeginUpdate();
		public void EndUpdate() => fBox.EndUpdate();
		// The item as the caller sees it: the data-source row or the item object.
		public object GetItem(int index) => index < 0 || index >= fBox.Items.Count ? null : GetItemObject(fBox.Items[index]);
		public object GetItemValue(int index) { var item = GetItem(index); return fDataSource != null && fValueMember.Length > 0 ? DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase.GetMemberValue(item, fValueMember) : ItemValue(item); }
		protected virtual object GetItemObject(object listItem) => listItem;
		protected virtual object ItemValue(object item) => item;
		protected virtual string GetDisplayText(object listItem)
		{
			var item = GetItemObject(listItem);
			return Convert.ToString(fDataSource != null && fDisplayMember.Length > 0 ? DevExpress.XtraEditors.Repository.RepositoryItemLookUpEditBase.GetMemberValue(item, fDisplayMember) : listItem);
		}
		int IndexOfObject(object value) { for (int i = 0; i < fBox.Items.Count; i++) if (Equals(GetItemObject(fBox.Items[i]), value)) return i; return -1; }
		protected IEnumerable DataRows => fDataSource is IListSource ls ? ls.GetList() : fDataSource as IEnumerable;
		protected abstract IEnumerable GetSourceItems();
		// Refills the hosted list from Items or DataSource, in SortOrder.
		public virtual void RefreshItems()
		{
			var selected = SelectedIndex;
			var items = new List<object>();
			foreach (var i in GetSourceItems()) items.Add(i);
			if (fSortOrder != SortOrder.None)
			{
				items.Sort((a, b) => string.Compare(GetDisplayText(a), GetDisplayText(b), StringComparison.CurrentCulture));
				if (fSortOrder == SortOrder.Descending) items.Reverse();
			}
			fBox.BeginUpdate();
			fBox.Items.Clear();
			foreach (var i in items) fBox.Items.Add(i);
			OnItemsRefreshed();
			fBox.EndUpdate();
			if (selected >= 0 && selected < fBox.Items.Count) fBox.SelectedIndex = selected;
		}
		protected virtual void OnItemsRefreshed() { }
		public virtual BaseStyleControlViewInfo GetViewInfo() => new BaseListBoxViewInfo(this);
	}

	public class ListBoxControl : BaseListBoxControl
	{
		public ListBoxControl() : base(new ListBox()) { Items.Changed += (s, e) => RefreshItems(); }
		public ListBoxItemCollection Items { get; } = new ListBoxItemCollection();
		/// <summary>
		/// This stub never raises this event, because the hosted list box draws its own items.
		/// DevExpress raises it for each item it paints.
		/// </summary>
		public event ListBoxDrawItemEventHandler DrawItem;
		protected override IEnumerable GetSourceItems() => DataRows ?? Items;
	}

	public class CheckedListBoxControl : BaseListBoxControl
	{
		bool fSyncing;
		public CheckedListBoxControl() : base(new CheckedListBox())
		{
			Box.ItemCheck += OnBoxItemCheck;
			Items.CollectionChanged += (s, e) => { if (!fSyncing) RefreshItems(); };
		}
		CheckedListBox Box => (CheckedListBox)fBox;
		public new CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
		public bool CheckOnClick { get => Box.CheckOnClick; set => Box.CheckOnClick = value; }
		public event DevExpress.XtraEditors.Controls.ItemCheckEventHandler ItemCheck;
		public event ItemCheckingEventHandler ItemChecking;
		protected override IEnumerable GetSourceItems()
		{
			var rows = DataRows;
			if (rows == null) return Items;
			var l = new List<CheckedListBoxItem>();
			foreach (var r in rows) l.Add(new CheckedListBoxItem(r) { Tag = r });
			return l;
		}
		protected override object GetItemObject(object listItem) => listItem is CheckedListBoxItem c && DataSource != null ? c.Value : listItem;
		protected override object ItemValue(object item) => item is CheckedListBoxItem c ? c.Value : item;
		protected override string GetDisplayText(object listItem) => DataSource != null ? base.GetDisplayText(listItem) : Convert.ToString(listItem);
		protected override void OnItemsRefreshed()
		{
			fSyncing = true;
			for (int i = 0; i < Box.Items.Count; i++) Box.SetItemCheckState(i, ((CheckedListBoxItem)Box.Items[i]).CheckState);
			fSyncing = false;
		}
		void OnBoxItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (fSyncing) return;
			var item = (CheckedListBoxItem)Box.Items[e.Index];
			if (!item.Enabled) { e.NewValue = e.CurrentValue; return; }
			var args = new ItemCheckingEventArgs(e.Index, e.NewValue, e.CurrentValue);
			ItemChecking?.Invoke(this, args);
			if (args.Cancel) { e.NewValue = e.CurrentValue; return; }
			e.NewValue = args.NewValue;
			item.CheckState = args.NewValue;
			BeginInvokeCheck(e.Index, args.NewValue);
		}
		void BeginInvokeCheck(int index, CheckState state)
		{
			if (IsHandleCreated) BeginInvoke((Action)(() => ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(index, state))));
			else ItemCheck?.Invoke(this, new Controls.ItemCheckEventArgs(index, state));
		}
		public void SetItemCheckState(int index, CheckState state) { if (index >= 0 && index < Box.Items.Count) Box.SetItemCheckState(index, state); }
		public void SetItemChecked(int index, bool value) => SetItemCheckState(index, value ? CheckState.Checked : CheckState.Unchecked);
		public void CheckAll() { for (int i = 0; i < Box.Items.Count; i++) SetItemChecked(i, true); }
		public void UnCheckAll() { for (int i = 0; i < Box.Items.Count; i++) SetItemChecked(i, false); }
		public void CheckSelectedItems() { foreach (int i in Box.SelectedIndices) SetItemChecked(i, true); }
		public override BaseStyleControlViewInfo GetViewInfo() => new CheckedListBoxViewInfo(this);
	}

}

namespace DevExpress.XtraEditors.ViewInfo
{
	public class BaseStyleControlViewInfo
	{
		public BaseStyleControlViewInfo(Control owner) { OwnerControl = owner; }
		public Control OwnerControl { get; }
		public Rectangle Bounds => OwnerControl.ClientRectangle;
	}

	public class BaseListBoxViewInfo : BaseStyleControlViewInfo
	{
		public BaseListBoxViewInfo(BaseListBoxControl owner) : base(owner) { }
		public class ItemInfo
		{
			public int Index { get; set; }
			public Rectangle Bounds { get; set; }
			public object Item { get; set; }
		}
		public virtual ItemInfo GetItemInfoByPoint(Point pt)
		{
			var list = (BaseListBoxControl)OwnerControl;
			int i = list.IndexFromPoint(pt);
			return i < 0 ? null : CreateItemInfo(i, list.GetItemRectangle(i), list.GetItem(i));
		}
		protected virtual ItemInfo CreateItemInfo(int index, Rectangle bounds, object item) => new ItemInfo { Index = index, Bounds = bounds, Item = item };
	}

	public class CheckedListBoxViewInfo : BaseListBoxViewInfo
	{
		public CheckedListBoxViewInfo(CheckedListBoxControl owner) : base(owner) { }
		public class CheckArgsInfo { public Rectangle Bounds { get; set; } }
		public class CheckedItemInfo : ItemInfo { public CheckArgsInfo CheckArgs { get; } = new CheckArgsInfo(); }
		protected override ItemInfo CreateItemInfo(int index, Rectangle bounds, object item)
		{
			var info = new CheckedItemInfo { Index = index, Bounds = bounds, Item = item };
			info.CheckArgs.Bounds = new Rectangle(bounds.X, bounds.Y, Math.Min(bounds.Height, 16), bounds.Height);
			return info;
		}
	}
}
