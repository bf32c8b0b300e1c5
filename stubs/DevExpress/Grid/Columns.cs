// Stand-in for DevExpress XtraGrid columns (DevExpress.XtraGrid.Columns): a column names a field of the view's rows and
// keeps its caption, visibility, order, sorting, unbound type and in-place editor.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;

namespace DevExpress.XtraGrid.Columns
{
	public enum FixedStyle { None, Left, Right }
	public enum AutoFilterCondition { Default, Like, Equals, Contains, BeginsWith, EndsWith, DoesNotContain, DoesNotEqual, Greater, GreaterOrEqual, Less, LessOrEqual }

	public class OptionsColumn
	{
		public bool AllowEdit { get; set; } = true;
		public bool ReadOnly { get; set; }
		public bool AllowFocus { get; set; } = true;
		public DefaultBoolean AllowSort { get; set; }
		public bool AllowMove { get; set; } = true;
		public bool AllowShowHide { get; set; } = true;
		public DefaultBoolean AllowGroup { get; set; }
		public bool FixedWidth { get; set; }
		public bool ShowCaption { get; set; } = true;
		public bool ShowInCustomizationForm { get; set; } = true;
		public bool ShowInExpressionEditor { get; set; } = true;
		public bool TabStop { get; set; } = true;
	}

	public class OptionsColumnFilter
	{
		public bool AllowFilter { get; set; } = true;
		public bool AllowAutoFilter { get; set; } = true;
		public DefaultBoolean AllowFilterModeChanging { get; set; }
		public bool ImmediateUpdateAutoFilter { get; set; } = true;
	}

	public class ColumnFilterInfo
	{
		public ColumnFilterInfo() { }
		public ColumnFilterInfo(string filterString) { FilterString = filterString ?? ""; }
		public string FilterString { get; } = "";
		public bool IsEmpty => string.IsNullOrEmpty(FilterString);
	}

	public class GridColumn
	{
		string fCaption, fFieldName = "";
		int fVisibleIndex = -1, fSortIndex = -1, fWidth = 75;
		bool fVisible;
		ColumnSortOrder fSortOrder;
		Type fColumnType;
		public GridColumn() { }
		public ColumnView View { get; internal set; }
		public string Name { get; set; } = "";
		public object Tag { get; set; }
		public string FieldName { get => fFieldName; set { fFieldName = value ?? ""; fColumnType = null; View?.OnColumnsChanged(); } }
		public string Caption { get => fCaption ?? ""; set { fCaption = value; View?.OnColumnsChanged(); } }
		public string CustomizationCaption { get; set; } = "";
		public string ToolTip { get; set; } = "";
		public UnboundColumnType UnboundType { get; set; }
		public RepositoryItem ColumnEdit { get; set; }
		public FormatInfo DisplayFormat { get; } = new FormatInfo();
		public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
		public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
		public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
		public ColumnSortMode SortMode { get; set; }
		public ColumnFilterMode FilterMode { get; set; }
		public ColumnFilterInfo FilterInfo => new ColumnFilterInfo();
		public FixedStyle Fixed { get; set; }
		public bool ReadOnly { get => OptionsColumn.ReadOnly; set => OptionsColumn.ReadOnly = value; }
		public Image Image { get; set; }
		public int GroupIndex { get; set; } = -1;
		public int MinWidth { get; set; } = 20;
		public int MaxWidth { get; set; }
		public int Width { get => fWidth; set { fWidth = Math.Max(value, 1); View?.OnColumnsChanged(); } }
		public int VisibleWidth => Visible ? Width : 0;
		public int AbsoluteIndex
		{
			get => View?.Columns.IndexOf(this) ?? -1;
			set { var columns = View?.Columns; if (columns == null || !columns.Remove(this)) return; columns.Insert(Math.Max(0, Math.Min(value, columns.Count)), this); }
		}
		public int ColumnHandle => AbsoluteIndex;
		public Type ColumnType => fColumnType ?? (View == null ? typeof(object) : fColumnType = View.GetColumnType(this));
		public string GetCaption() => !string.IsNullOrEmpty(fCaption) ? fCaption : SplitName(FieldName);
		static string SplitName(string name) => System.Text.RegularExpressions.Regex.Replace(name ?? "", "(?<=[a-z])(?=[A-Z])", " ");

		public bool Visible
		{
			get => fVisible;
			set { if (fVisible == value) return; if (value) VisibleIndex = View?.VisibleColumnsCore.Count ?? 0; else VisibleIndex = -1; }
		}

		public int VisibleIndex
		{
			get => fVisible ? fVisibleIndex : -1;
			set
			{
				if (View == null) { fVisible = value >= 0; fVisibleIndex = value; return; }
				var shown = View.VisibleColumnsCore.Where(c => c != this).ToList();
				if (value >= 0) shown.Insert(Math.Min(value, shown.Count), this);
				fVisible = value >= 0;
				if (!fVisible) fVisibleIndex = -1;
				for (int i = 0; i < shown.Count; i++) { shown[i].fVisibleIndex = i; shown[i].fVisible = true; }
				View.OnColumnsChanged();
			}
		}

		public ColumnSortOrder SortOrder
		{
			get => fSortOrder;
			set
			{
				if (fSortOrder == value) return;
				fSortOrder = value;
				if (value == ColumnSortOrder.None) fSortIndex = -1;
				else if (fSortIndex < 0) fSortIndex = View?.Columns.Count(c => c != this && c.SortOrder != ColumnSortOrder.None) ?? 0;
				View?.OnSortChanged();
			}
		}

		public int SortIndex
		{
			get => fSortIndex;
			set { fSortIndex = value; if (value < 0) fSortOrder = ColumnSortOrder.None; else if (fSortOrder == ColumnSortOrder.None) fSortOrder = ColumnSortOrder.Ascending; View?.OnSortChanged(); }
		}

		public void Group() => GroupIndex = 0;
		public void BestFit() { }
		public override string ToString() => GetCaption();
	}

	public class GridColumnCollection : Collection<GridColumn>
	{
		readonly ColumnView fView;
		public GridColumnCollection(ColumnView view) { fView = view; }
		public ColumnView View => fView;
		public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);
		public GridColumn ColumnByFieldName(string fieldName) => this.FirstOrDefault(c => c.FieldName == fieldName);
		public GridColumn ColumnByName(string columnName) => this.FirstOrDefault(c => c.Name == columnName);
		public void ForEach(Action<GridColumn> action) { foreach (var c in this.ToList()) action(c); }
		public GridColumn AddField(string fieldName) { var c = CreateColumn(); c.FieldName = fieldName; Add(c); return c; }
		public GridColumn AddVisible(string fieldName, string caption) { var c = AddField(fieldName); if (caption != null) c.Caption = caption; c.Visible = true; return c; }
		public void AddRange(GridColumn[] columns) { foreach (var c in columns) Add(c); }
		protected virtual GridColumn CreateColumn() => fView is Views.BandedGrid.BandedGridView ? new Views.BandedGrid.BandedGridColumn() : new GridColumn();
		protected override void InsertItem(int index, GridColumn item)
		{
			base.InsertItem(index, item);
			item.View = fView;
			if (item.Visible) item.VisibleIndex = item.VisibleIndex;
			fView?.OnColumnsChanged();
		}
		protected override void RemoveItem(int index) { var c = this[index]; base.RemoveItem(index); c.View = null; fView?.OnColumnsChanged(); }
		protected override void ClearItems() { foreach (var c in this) c.View = null; base.ClearItems(); fView?.OnColumnsChanged(); }
	}

	public class GridColumnSortInfo
	{
		public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
		public GridColumn Column { get; }
		public ColumnSortOrder SortOrder { get; }
	}

	public class GridColumnSortInfoCollection : IEnumerable<GridColumnSortInfo>
	{
		readonly ColumnView fView;
		internal GridColumnSortInfoCollection(ColumnView view) { fView = view; }
		List<GridColumnSortInfo> Items => fView.SortedColumns.Select(c => new GridColumnSortInfo(c, c.SortOrder)).ToList();
		public int Count => Items.Count;
		public void ClearSorting() => fView.ClearSorting();
		public void Clear() => fView.ClearSorting();
		public void Add(GridColumn column, ColumnSortOrder sortOrder) { column.SortIndex = Count; column.SortOrder = sortOrder; }
		public void Add(GridColumnSortInfo info) => Add(info.Column, info.SortOrder);
		public IEnumerator<GridColumnSortInfo> GetEnumerator() => Items.GetEnumerator();
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() => GetEnumerator();
	}
}
