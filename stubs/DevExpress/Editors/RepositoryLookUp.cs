// Stand-in for DevExpress lookup editor settings (DevExpress.XtraEditors.Repository): data source, display and value members.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
	public class RepositoryItemLookUpEditBase : RepositoryItemPopupBase
	{
		object fDataSource;
		string fDisplayMember = "", fValueMember = "";
		public object DataSource { get => fDataSource; set { fDataSource = value; OnDataSourceChanged(); } }
		public string DisplayMember { get => fDisplayMember; set { fDisplayMember = value ?? ""; OnPropertiesChanged(); } }
		public string ValueMember { get => fValueMember; set { fValueMember = value ?? ""; OnPropertiesChanged(); } }
		public string KeyMember { get; set; } = "";
		public bool ImmediatePopup { get; set; }
		public SearchMode SearchMode { get; set; } = SearchMode.AutoFilter;
		public bool AutoComplete { get; set; } = true;
		public PopupWidthMode PopupWidthMode { get; set; }
		public BestFitMode BestFitMode { get; set; }
		public event ProcessNewValueEventHandler ProcessNewValue;
		protected virtual void OnDataSourceChanged() => OnPropertiesChanged();
		// The rows of the data source as a list (an IList, an IListSource's list, or any enumerable).
		public IList GetRows()
		{
			var source = fDataSource is IListSource ls ? ls.GetList() : fDataSource;
			if (source is IList list) return list;
			if (source is IEnumerable en) { var l = new ArrayList(); foreach (var o in en) l.Add(o); return l; }
			return new ArrayList();
		}
		public static object GetMemberValue(object row, string member)
		{
			if (row == null || string.IsNullOrEmpty(member)) return row;
			object current = row;
			foreach (var part in member.Split('.'))
			{
				if (current == null) return null;
				var prop = TypeDescriptor.GetProperties(current).Find(part, true);
				if (prop == null) return null;
				current = prop.GetValue(current);
			}
			return current;
		}
		public int GetListSourceIndex(object row) => GetRows().IndexOf(row);
		public int GetDataSourceRowIndex(object keyValue) => GetDataSourceRowIndex(ValueMember, keyValue);
		public int GetDataSourceRowIndex(string member, object value)
		{
			var rows = GetRows();
			for (int i = 0; i < rows.Count; i++)
				if (ValuesEqual(GetMemberValue(rows[i], member), value)) return i;
			return -1;
		}
		static bool ValuesEqual(object a, object b)
		{
			if (Equals(a, b)) return true;
			if (a == null || b == null || a is DBNull || b is DBNull) return false;
			try { return Equals(a, Convert.ChangeType(b, a.GetType())); } catch { return false; }
		}
		public object GetDataSourceRowByKeyValue(object keyValue) { int i = GetDataSourceRowIndex(keyValue); return i < 0 ? null : GetRows()[i]; }
		public string GetRowDisplayText(object row) => Convert.ToString(GetMemberValue(row, DisplayMember));
		protected override string GetDisplayTextCore(FormatInfo format, object editValue)
		{
			if (editValue == null || editValue is DBNull) return NullText;
			var row = GetDataSourceRowByKeyValue(editValue);
			return row == null ? (fDataSource == null ? Convert.ToString(editValue) : NullText) : GetRowDisplayText(row);
		}
		protected internal bool RaiseProcessNewValue(object sender, ProcessNewValueEventArgs e) { ProcessNewValue?.Invoke(sender, e); return e.Handled; }
		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemLookUpEditBase l)
			{
				// Assign copies only these settings in this stub, so ImmediatePopup, AutoComplete
				// and BestFitMode keep the target's own values, while DevExpress's Assign copies
				// the source item's settings.
				fDataSource = l.DataSource; fDisplayMember = l.DisplayMember; fValueMember = l.ValueMember; KeyMember = l.KeyMember;
				SearchMode = l.SearchMode; PopupWidthMode = l.PopupWidthMode; ProcessNewValue = l.ProcessNewValue;
			}
			EndUpdate();
		}
	}

	public class RepositoryItemLookUpEdit : RepositoryItemLookUpEditBase
	{
		public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
		public bool ShowHeader { get; set; } = true;
		public bool ShowLines { get; set; } = true;
		public int DropDownRows { get; set; } = 7;
		public int AutoSearchColumnIndex { get; set; }
		public DevExpress.XtraEditors.Controls.PopupFilterMode PopupFilterMode { get; set; }
		public event PopupFilterEventHandler PopupFilter;
		public virtual void PopulateColumns()
		{
			Columns.Clear();
			var rows = GetRows();
			PropertyDescriptorCollection props = rows is ITypedList tl ? tl.GetItemProperties(null) : rows.Count > 0 ? TypeDescriptor.GetProperties(rows[0]) : null;
			if (props == null) return;
			foreach (PropertyDescriptor p in props)
				if (p.IsBrowsable) Columns.Add(new LookUpColumnInfo(p.Name, p.DisplayName));
		}
		public override void Assign(RepositoryItem item)
		{
			BeginUpdate();
			base.Assign(item);
			if (item is RepositoryItemLookUpEdit l)
			{
				Columns.Clear();
				foreach (LookUpColumnInfo c in l.Columns) Columns.Add(c);
				// Only the columns, ShowHeader, DropDownRows and PopupFilter are copied here, so
				// ShowLines, AutoSearchColumnIndex and PopupFilterMode stay as they were, unlike
				// DevExpress, which copies them too.
				ShowHeader = l.ShowHeader; DropDownRows = l.DropDownRows; PopupFilter = l.PopupFilter;
			}
			EndUpdate();
		}
	}

	public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
	{
		public PopupContainerControl PopupControl { get; set; }
		public event QueryResultValueEventHandler QueryResultValue;
		protected internal object RaiseQueryResultValue(object sender, object value) { var e = new QueryResultValueEventArgs { Value = value }; QueryResultValue?.Invoke(sender, e); return e.Value; }
	}

	public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupContainerEdit
	{
		object fDataSource;
		public RepositoryItemCheckedComboBoxEdit() { Items.CollectionChanged += (s, e) => OnPropertiesChanged(); }
		public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
		public object DataSource { get => fDataSource; set { fDataSource = value; OnPropertiesChanged(); } }
		public string DisplayMember { get; set; } = "";
		public string ValueMember { get; set; } = "";
		public char SeparatorChar { get; set; } = ',';
		public bool SelectAllItemVisible { get; set; } = true;
		public int DropDownRows { get; set; } = 7;
		public PopupWidthMode PopupWidthMode { get; set; }
		public bool AllowMultiSelect { get; set; }
		public bool IncrementalSearch { get; set; }
		// The items a user can check: the Items list, or one per data source row.
		internal List<CheckedListBoxItem> GetAllItems()
		{
			if (fDataSource == null) return Items;
			var l = new List<CheckedListBoxItem>();
			var source = fDataSource is IListSource ls ? ls.GetList() : fDataSource as IEnumerable;
			if (source != null)
				foreach (var row in source)
					l.Add(new CheckedListBoxItem(RepositoryItemLookUpEditBase.GetMemberValue(row, ValueMember), Convert.ToString(RepositoryItemLookUpEditBase.GetMemberValue(row, DisplayMember))));
			return l;
		}
		protected override string GetDisplayTextCore(FormatInfo format, object editValue)
		{
			if (editValue == null || editValue is DBNull || Equals(editValue, "")) return NullText;
			var all = GetAllItems();
			var parts = new List<string>();
			foreach (var v in Convert.ToString(editValue).Split(SeparatorChar))
			{
				var key = v.Trim();
				var item = all.Find(i => Convert.ToString(i.Value) == key);
				parts.Add(item?.ToString() ?? key);
			}
			return string.Join(SeparatorChar + " ", parts);
		}
	}

	public class RepositoryItemTokenEdit : RepositoryItemTextEdit
	{
		public TokenEditTokenCollection Tokens { get; } = new TokenEditTokenCollection();
		public List<string> Separators { get; } = new List<string>();
		public TokenEditValueType EditValueType { get; set; }
		public bool ShowDropDown { get; set; } = true;
		public event TokenEditTokenRemovedEventHandler TokenRemoved;
		public event TokenEditCustomDrawTokenBackgroundEventHandler CustomDrawTokenBackground;
		protected internal void RaiseTokenRemoved(object sender, TokenEditTokenRemovedEventArgs e) => TokenRemoved?.Invoke(sender, e);
	}
}
