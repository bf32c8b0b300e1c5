// Stand-in for DevExpress pivot grid (DevExpress.XtraPivotGrid, .Data, .ViewInfo): keeps the data source, fields with
// areas and filter values, the prefilter criteria and layout; shows the source rows under the fields in a DataGridView.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraPivotGrid.Data;
using DevExpress.XtraPivotGrid.ViewInfo;

namespace DevExpress.XtraPivotGrid
{
	public enum PivotArea { RowArea, ColumnArea, FilterArea, DataArea }
	[Flags] public enum PivotGridAllowedAreas { All = 15, RowArea = 1, ColumnArea = 2, FilterArea = 4, DataArea = 8 }
	public enum PivotFilterType { Excluded, Included }
	public enum PivotSortMode { Default, Value, DisplayText, Custom, None, Key }
	public enum PivotSortOrder { Ascending, Descending }
	public enum PivotGridBestFitMode { Default, None, FieldValue, FieldHeader, Cell }
	public enum PivotDataProcessingEngine { Default, Legacy, LegacyOptimized, Optimized }

	public class PivotGridFieldFilterValues
	{
		object[] fValues = new object[0];
		internal PivotGridFieldBase Field;
		public PivotFilterType FilterType { get; set; } = PivotFilterType.Excluded;
		public object[] ValuesIncluded { get => FilterType == PivotFilterType.Included ? fValues : new object[0]; set { fValues = value ?? new object[0]; FilterType = PivotFilterType.Included; Field?.OnFilterChanged(); } }
		public bool HasFilter => FilterType == PivotFilterType.Included || fValues.Length > 0;
		public bool IsEmpty => !HasFilter;
		public void Clear() { fValues = new object[0]; FilterType = PivotFilterType.Excluded; Field?.OnFilterChanged(); }
		internal bool Fits(object value) => FilterType == PivotFilterType.Included ? fValues.Contains(value) : !fValues.Contains(value);
	}

	public class PivotGridFieldBase
	{
		public PivotGridFieldBase() { FilterValues.Field = this; }
		internal PivotGridControl Owner { get; set; }
		public string Name { get; set; } = "";
		public string FieldName { get; set; } = "";
		public string Caption { get; set; } = "";
		public string PrefilterColumnName => FieldName;
		/// <summary>
		/// Setting Area, AreaIndex, Visible or the sort properties does not refresh the control
		/// here; the change shows only after the next RefreshData, for example from EndUpdate,
		/// whereas DevExpress updates the grid on each change.
		/// </summary>
		public PivotArea Area { get; set; }
		public int AreaIndex { get; set; } = -1;
		public bool Visible { get; set; } = true;
		public PivotSortMode SortMode { get; set; }
		public PivotSortOrder SortOrder { get; set; }
		public DevExpress.Data.UnboundColumnType UnboundType { get; set; }
		/// <summary>
		/// Width is only saved and restored with the layout and never sizes the shown column,
		/// unlike DevExpress, where it sets the field's width.
		/// </summary>
		public int Width { get; set; } = 100;
		public int ColumnValueLineCount { get; set; } = 1;
		public object Tag { get; set; }
		public PivotGridFieldFilterValues FilterValues { get; } = new PivotGridFieldFilterValues();
		public object[] GetUniqueValues() => Owner?.GetFieldValues(this).Distinct().OrderBy(v => v, Comparer<object>.Create(DevExpress.XtraGrid.Views.Base.ColumnView.CompareValues)).ToArray() ?? new object[0];
		public List<object> GetVisibleValues() => GetUniqueValues().Where(FilterValues.Fits).ToList();
		internal void OnFilterChanged() => Owner?.OnFieldFilterChanged(this as PivotGridField);
		public override string ToString() => string.IsNullOrEmpty(Caption) ? FieldName : Caption;
	}

	public class PivotGridFieldAppearances { public AppearanceObject Value { get; } = new AppearanceObject(); public AppearanceObject Cell { get; } = new AppearanceObject(); }

	public class PivotGridField : PivotGridFieldBase
	{
		public PivotGridField() { }
		public PivotGridField(string fieldName, PivotArea area) { FieldName = fieldName; Area = area; }
		public PivotGridFieldAppearances Appearance { get; } = new PivotGridFieldAppearances();
		public PivotGridAllowedAreas AllowedAreas { get; set; } = PivotGridAllowedAreas.All;
		public PivotGridFieldOptions Options { get; } = new PivotGridFieldOptions();
		public DevExpress.XtraEditors.Repository.RepositoryItem FieldEdit { get; set; }
	}

	public class PivotGridFieldOptions
	{
		public DefaultBoolean AllowDrag { get; set; }
		public DefaultBoolean AllowDragInCustomizationForm { get; set; }
		public bool ReadOnly { get; set; }
	}

	public class PivotGridFieldCollection : Collection<PivotGridField>
	{
		readonly PivotGridControl fOwner;
		internal PivotGridFieldCollection(PivotGridControl owner) { fOwner = owner; }
		public PivotGridField this[string fieldName] => this.FirstOrDefault(f => f.FieldName == fieldName);
		public PivotGridField GetFieldByName(string name) => this.FirstOrDefault(f => f.Name == name);
		public PivotGridField Add() { var f = new PivotGridField(); Add(f); return f; }
		public PivotGridField Add(string fieldName, PivotArea area) { var f = new PivotGridField(fieldName, area); Add(f); return f; }
		public void AddRange(PivotGridField[] fields) { foreach (var f in fields) Add(f); }
		protected override void InsertItem(int index, PivotGridField item) { item.Owner = fOwner; base.InsertItem(index, item); fOwner.RefreshView(); }
		protected override void RemoveItem(int index) { this[index].Owner = null; base.RemoveItem(index); fOwner.RefreshView(); }
	}

	public class Prefilter
	{
		CriteriaOperator fCriteria;
		readonly PivotGridControl fOwner;
		internal Prefilter(PivotGridControl owner) { fOwner = owner; }
		public bool Enabled { get; set; } = true;
		public CriteriaOperator Criteria { get => fCriteria; set { fCriteria = value; fOwner.OnPrefilterChanged(); } }
		public string CriteriaString { get => fCriteria?.ToString() ?? ""; set => Criteria = string.IsNullOrWhiteSpace(value) ? null : CriteriaOperator.Parse(value); }
		public void Clear() => Criteria = null;
	}

	/// <summary>
	/// No flag here is read by this stub, so totals, grand totals and header areas never appear,
	/// whereas DevExpress shows or hides those parts by them.
	/// </summary>
	public class PivotGridOptionsView { public bool ShowColumnGrandTotals { get; set; } = true; public bool ShowRowGrandTotals { get; set; } = true; public bool ShowColumnTotals { get; set; } = true; public bool ShowRowTotals { get; set; } = true; public bool ShowFilterHeaders { get; set; } = true; public bool ShowDataHeaders { get; set; } = true; public bool ShowColumnHeaders { get; set; } = true; public bool ShowColumnGrandTotalHeader { get; set; } = true; public bool ShowRowGrandTotalHeader { get; set; } = true; public bool ShowFilterSeparatorBar { get; set; } = true; }
	public class PivotGridOptionsData { public PivotDataProcessingEngine DataProcessingEngine { get; set; } }
	public class PivotGridOptionsBehavior { public PivotGridBestFitMode BestFitMode { get; set; } }
	public class PivotGridOptionsSelection { public bool EnableAppearanceFocusedCell { get; set; } = true; public bool MultiSelect { get; set; } = true; }
	public class PivotGridOptionsLayout : OptionsLayoutBase { public bool StoreDataSettings { get; set; } = true; public bool StoreFormatRules { get; set; } public bool StoreAppearance { get; set; } public DevExpress.XtraGrid.OptionsColumnLayout Columns { get; } = new DevExpress.XtraGrid.OptionsColumnLayout(); }
	public class PivotGridAppearances { public AppearanceObject Cell { get; } = new AppearanceObject(); public AppearanceObject FieldValue { get; } = new AppearanceObject(); public AppearanceObject FocusedCell { get; } = new AppearanceObject(); public AppearanceObject SelectedCell { get; } = new AppearanceObject(); }

	public class PivotGridCells
	{
		/// <summary>
		/// Setting FocusedCell only stores the point and does not move the grid's current cell,
		/// whereas in DevExpress assigning it focuses that cell.
		/// </summary>
		public Point FocusedCell { get; set; }
		public PivotGridMultiSelection MultiSelection { get; } = new PivotGridMultiSelection();
		/// <summary>
		/// RowCount and ColumnCount count filtered source rows and shown fields, not the aggregated
		/// cells DevExpress reports.
		/// </summary>
		public int RowCount { get; internal set; }
		public int ColumnCount { get; internal set; }
	}

	public class PivotGridMultiSelection { public List<Point> SelectedCells { get; } = new List<Point>(); }

	public class PivotCellsViewInfo
	{
		internal PivotGridControl Owner;
		public int ColumnIndex { get; set; } = -1;
		public int RowIndex { get; set; } = -1;
		public PivotDrillDownDataSource CreateDrillDownDataSource() => Owner?.CreateDrillDownDataSource(ColumnIndex, RowIndex);
	}
	public class PivotFieldsAreaCellViewInfo { public PivotGridField Field { get; set; } public object Value { get; set; } }
	public class PivotHeadersViewInfo { public PivotArea Area { get; set; } }

	public class PivotGridHitInfo
	{
		public Point HitPoint { get; set; }
		public PivotCellsViewInfo CellInfo { get; set; }
		public PivotGridField HeaderField { get; set; }
		public PivotHeadersViewInfo HeadersAreaInfo { get; set; }
		public PivotFieldsAreaCellViewInfo ValueInfo { get; set; }
	}

	public class PivotDrillDownDataSource : IEnumerable
	{
		readonly List<int> fRows;
		internal PivotDrillDownDataSource(List<int> rows) { fRows = rows; }
		public int RowCount => fRows.Count;
		public PivotDrillDownDataRow this[int index] => new PivotDrillDownDataRow(fRows[index]);
		public IEnumerator GetEnumerator() => fRows.GetEnumerator();
	}

	public class PivotDrillDownDataRow { internal PivotDrillDownDataRow(int index) { ListSourceRowIndex = index; } public int ListSourceRowIndex { get; } }

	public class PivotFieldEventArgs : EventArgs { public PivotFieldEventArgs(PivotGridField field) { Field = field; } public PivotGridField Field { get; } }

	public class PivotGridCustomFieldSortEventArgs : EventArgs
	{
		public PivotGridCustomFieldSortEventArgs(PivotGridField field, int index1, int index2, object value1, object value2, PivotSortOrder sortOrder)
		{ Field = field; ListSourceRowIndex1 = index1; ListSourceRowIndex2 = index2; Value1 = value1; Value2 = value2; SortOrder = sortOrder; }
		public PivotGridField Field { get; }
		public int ListSourceRowIndex1 { get; }
		public int ListSourceRowIndex2 { get; }
		public object Value1 { get; }
		public object Value2 { get; }
		public PivotSortOrder SortOrder { get; }
		public int Result { get; set; }
		public bool Handled { get; set; }
	}

	public class CustomFieldDataEventArgs : EventArgs
	{
		public CustomFieldDataEventArgs(PivotGridField field, int listSourceRowIndex) { Field = field; ListSourceRowIndex = listSourceRowIndex; }
		public PivotGridField Field { get; }
		public int ListSourceRowIndex { get; }
		public object Value { get; set; }
	}

	public class PivotCellEventArgsBase : EventArgs
	{
		public PivotCellEventArgsBase(PivotGridField dataField, int columnIndex, int rowIndex, object value) { DataField = dataField; ColumnIndex = columnIndex; RowIndex = rowIndex; Value = value; }
		public PivotGridField DataField { get; }
		public int ColumnIndex { get; }
		public int RowIndex { get; }
		public object Value { get; set; }
	}

	public class PivotCellValueEventArgs : PivotCellEventArgsBase { public PivotCellValueEventArgs(PivotGridField dataField, int columnIndex, int rowIndex, object value) : base(dataField, columnIndex, rowIndex, value) { } }
	public class CancelPivotCellEditEventArgs : PivotCellEventArgsBase { public CancelPivotCellEditEventArgs(PivotGridField dataField, int columnIndex, int rowIndex, object value) : base(dataField, columnIndex, rowIndex, value) { } public bool Cancel { get; set; } }

	public class PivotCustomAppearanceEventArgs : PivotCellEventArgsBase
	{
		public PivotCustomAppearanceEventArgs(PivotGridField dataField, int columnIndex, int rowIndex, object value, AppearanceObject appearance, bool focused, bool selected) : base(dataField, columnIndex, rowIndex, value) { Appearance = appearance; Focused = focused; Selected = selected; }
		public AppearanceObject Appearance { get; }
		public bool Focused { get; }
		public bool Selected { get; }
	}

	public class PivotHeaderObjectInfoArgs : ObjectInfoArgs { public string Caption { get; set; } = ""; }

	public class PivotCustomDrawFieldValueEventArgs : EventArgs
	{
		public PivotCustomDrawFieldValueEventArgs(PivotGridField field, PivotHeaderObjectInfoArgs info, GraphicsCache cache, AppearanceObject appearance) { Field = field; Info = info; GraphicsCache = cache; Appearance = appearance; }
		public PivotGridField Field { get; }
		public PivotHeaderObjectInfoArgs Info { get; }
		public GraphicsCache GraphicsCache { get; }
		public AppearanceObject Appearance { get; }
		public Rectangle Bounds => Info?.Bounds ?? Rectangle.Empty;
		public ObjectPainter Painter { get; } = new ObjectPainter();
		public bool Handled { get; set; }
	}

	public class PopupMenuShowingEventArgs : EventArgs
	{
		public PopupMenuShowingEventArgs(DXPopupMenu menu, PivotGridHitInfo hitInfo) { Menu = menu; HitInfo = hitInfo; Point = hitInfo?.HitPoint ?? Point.Empty; }
		public DXPopupMenu Menu { get; }
		public PivotGridHitInfo HitInfo { get; }
		public Point Point { get; }
		public bool Allow { get; set; } = true;
		public PivotArea Area => HitInfo?.HeadersAreaInfo?.Area ?? PivotArea.DataArea;
	}

	public delegate void PivotFieldEventHandler(object sender, PivotFieldEventArgs e);
	public delegate void PivotGridCustomFieldSortEventHandler(object sender, PivotGridCustomFieldSortEventArgs e);
	public delegate void CustomFieldDataEventHandler(object sender, CustomFieldDataEventArgs e);
	public delegate void PivotCellValueEventHandler(object sender, PivotCellValueEventArgs e);
	public delegate void CancelPivotCellEditEventHandler(object sender, CancelPivotCellEditEventArgs e);
	public delegate void PivotCustomAppearanceEventHandler(object sender, PivotCustomAppearanceEventArgs e);
	public delegate void PivotCustomDrawFieldValueEventHandler(object sender, PivotCustomDrawFieldValueEventArgs e);
	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

	public class PivotGridControl : Control, ISupportInitialize, IViewInfoControl
	{
		object fDataSource;
		IList fList = new ArrayList();
		List<int> fRows = new List<int>();
		int fLockUpdate;
		readonly DataGridView fTable;
		PivotGridViewInfoData fData;
		ToolTipController fToolTipController;

		public ToolTipController ToolTipController { get => fToolTipController ?? ToolTipController.DefaultController; set { fToolTipController = value; value?.Attach(this); } }

		public PivotGridControl()
		{
			Fields = new PivotGridFieldCollection(this);
			Prefilter = new Prefilter(this);
			fTable = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false, VirtualMode = true, RowHeadersVisible = false };
			fTable.CellValueNeeded += (s, e) => { var f = ShownFields; if (e.RowIndex < fRows.Count && e.ColumnIndex < f.Count) e.Value = GetCellValue(f[e.ColumnIndex], fRows[e.RowIndex]); };
			fTable.MouseUp += (s, e) => { OnMouseUp(e); if (e.Button == MouseButtons.Right) ShowMenu(e.Location); };
			fTable.SelectionChanged += (s, e) =>
			{
				Cells.MultiSelection.SelectedCells.Clear();
				Cells.MultiSelection.SelectedCells.AddRange(fTable.SelectedCells.Cast<DataGridViewCell>().Select(c => new Point(c.ColumnIndex, c.RowIndex)));
				if (fTable.CurrentCell != null) Cells.FocusedCell = new Point(fTable.CurrentCell.ColumnIndex, fTable.CurrentCell.RowIndex);
				CellSelectionChanged?.Invoke(this, EventArgs.Empty);
			};
			Controls.Add(fTable);
		}

		public PivotGridFieldCollection Fields { get; }
		public Prefilter Prefilter { get; }
		public PivotGridCells Cells { get; } = new PivotGridCells();
		public PivotGridOptionsView OptionsView { get; } = new PivotGridOptionsView();
		public PivotGridOptionsData OptionsData { get; } = new PivotGridOptionsData();
		public PivotGridOptionsBehavior OptionsBehavior { get; } = new PivotGridOptionsBehavior();
		public PivotGridOptionsSelection OptionsSelection { get; } = new PivotGridOptionsSelection();
		public PivotGridOptionsLayout OptionsLayout { get; } = new PivotGridOptionsLayout();
		public PivotGridAppearances Appearance { get; } = new PivotGridAppearances();
		public string DataMember { get; set; } = "";
		public object DataSource { get => fDataSource; set { fDataSource = value; fList = DevExpress.XtraGrid.Views.Base.ColumnView.ResolveList(value, DataMember); RefreshData(); } }
		protected PivotGridViewInfoData Data => fData ?? (fData = CreateData());
		protected virtual PivotGridViewInfoData CreateData() => new PivotGridViewInfoData(this);

		public event EventHandler PrefilterCriteriaChanged;
		public event PivotFieldEventHandler FieldFilterChanged;
		public event PivotGridCustomFieldSortEventHandler CustomFieldSort;
		public event CustomFieldDataEventHandler CustomUnboundFieldData;
		/// <summary>
		/// CustomCellValue, ShowingEditor, CustomAppearance and CustomDrawFieldValue are never
		/// raised in this stub, while DevExpress raises them as it computes, edits and paints
		/// cells.
		/// </summary>
		public event PivotCellValueEventHandler CustomCellValue;
		public event CancelPivotCellEditEventHandler ShowingEditor;
		public event PivotCustomAppearanceEventHandler CustomAppearance;
		public event PivotCustomDrawFieldValueEventHandler CustomDrawFieldValue;
		public event PopupMenuShowingEventHandler PopupMenuShowing;
		public event EventHandler CellSelectionChanged;

		public void BeginInit() { }
		public void EndInit() => RefreshData();
		public void BeginUpdate() => fLockUpdate++;
		public void EndUpdate() { if (fLockUpdate > 0 && --fLockUpdate == 0) RefreshData(); }
		/// <summary>
		/// Both methods resize every grid column to its content, whereas DevExpress's
		/// BestFitColumnArea fits only the column area's fields.
		/// </summary>
		public void BestFitColumnArea() => fTable.AutoResizeColumns();
		public void BestFit() => fTable.AutoResizeColumns();
		public List<PivotGridField> GetFieldsByArea(PivotArea area) => Fields.Where(f => f.Area == area && f.Visible).OrderBy(f => f.AreaIndex).ToList();
		/// <summary>
		/// Fields of every area, filter area included, become plain columns ordered by area and
		/// AreaIndex, whereas DevExpress lays out row, column and data fields in separate regions
		/// and shows filter fields only as headers.
		/// </summary>
		List<PivotGridField> ShownFields => Fields.Where(f => f.Visible).OrderBy(f => f.Area).ThenBy(f => f.AreaIndex).ToList();

		internal void OnFieldFilterChanged(PivotGridField field) { FieldFilterChanged?.Invoke(this, new PivotFieldEventArgs(field)); RefreshData(); }
		internal void OnPrefilterChanged() { PrefilterCriteriaChanged?.Invoke(this, EventArgs.Empty); RefreshData(); }
		internal IEnumerable<object> GetFieldValues(PivotGridFieldBase field) => Enumerable.Range(0, fList.Count).Select(i => GetCellValue(field, i));

		object GetCellValue(PivotGridFieldBase field, int row)
		{
			if (field.UnboundType != DevExpress.Data.UnboundColumnType.Bound && field is PivotGridField f)
			{
				var e = new CustomFieldDataEventArgs(f, row);
				CustomUnboundFieldData?.Invoke(this, e);
				return e.Value;
			}
			var item = fList[row];
			object current = item;
			foreach (var part in (field.FieldName ?? "").Split('.'))
			{
				if (current == null) return null;
				current = TypeDescriptor.GetProperties(current).Find(part, false)?.GetValue(current);
			}
			return current;
		}

		// Rows that pass the prefilter and the field filters, sorted by the row and column fields.
		public void RefreshData()
		{
			if (fLockUpdate != 0) return;
			IEnumerable<int> rows = Enumerable.Range(0, fList.Count);
			if (Prefilter.Enabled && !ReferenceEquals(Prefilter.Criteria, null))
			{
				var evaluator = new DevExpress.Data.Filtering.Helpers.ExpressionEvaluator(new DevExpress.Data.Filtering.Helpers.EvaluatorContextDescriptorDefault(), Prefilter.Criteria, false);
				rows = rows.Where(i => { try { return evaluator.Fit(fList[i]); } catch (Exception) { return true; } });
			}
			foreach (var f in Fields.Where(f => f.FilterValues.HasFilter).ToList()) rows = rows.Where(i => f.FilterValues.Fits(GetCellValue(f, i)));
			var list = rows.ToList();
			var sortFields = GetFieldsByArea(PivotArea.RowArea).Concat(GetFieldsByArea(PivotArea.ColumnArea)).ToList();
			list.Sort((a, b) =>
			{
				foreach (var f in sortFields)
				{
					int r;
					if (f.SortMode == PivotSortMode.Custom && CustomFieldSort != null)
					{
						var e = new PivotGridCustomFieldSortEventArgs(f, a, b, GetCellValue(f, a), GetCellValue(f, b), f.SortOrder);
						CustomFieldSort(this, e);
						r = e.Handled ? e.Result : DevExpress.XtraGrid.Views.Base.ColumnView.CompareValues(e.Value1, e.Value2);
					}
					else r = DevExpress.XtraGrid.Views.Base.ColumnView.CompareValues(GetCellValue(f, a), GetCellValue(f, b));
					if (r != 0) return f.SortOrder == PivotSortOrder.Descending ? -r : r;
				}
				return a.CompareTo(b);
			});
			fRows = list;
			RefreshView();
		}

		/// <summary>
		/// One grid row per filtered source row is shown, with no grouping or summaries, unlike
		/// DevExpress, which groups rows by the row and column fields and totals the data fields.
		/// </summary>
		internal void RefreshView()
		{
			if (fLockUpdate != 0) return;
			var shown = ShownFields;
			fTable.Rows.Clear();
			fTable.Columns.Clear();
			foreach (var f in shown) fTable.Columns.Add(f.Name, f.ToString());
			if (shown.Count > 0) fTable.RowCount = fRows.Count;
			Cells.RowCount = fRows.Count;
			Cells.ColumnCount = shown.Count;
		}

		public PivotGridHitInfo CalcHitInfo(Point point)
		{
			var t = fTable.HitTest(point.X, point.Y);
			var shown = ShownFields;
			var hit = new PivotGridHitInfo { HitPoint = point };
			if (t.Type == DataGridViewHitTestType.Cell) hit.CellInfo = new PivotCellsViewInfo { Owner = this, ColumnIndex = t.ColumnIndex, RowIndex = t.RowIndex };
			else if (t.Type == DataGridViewHitTestType.ColumnHeader && t.ColumnIndex < shown.Count) { hit.HeaderField = shown[t.ColumnIndex]; hit.HeadersAreaInfo = new PivotHeadersViewInfo { Area = shown[t.ColumnIndex].Area }; }
			return hit;
		}

		void ShowMenu(Point point)
		{
			var e = new PopupMenuShowingEventArgs(new DXPopupMenu(), CalcHitInfo(point));
			PopupMenuShowing?.Invoke(this, e);
			if (e.Allow && e.Menu.Items.Count > 0) e.Menu.ShowPopup(this, point);
		}

		/// <summary>
		/// Returns just the source row behind the given grid row, or every filtered row for an
		/// index out of range, and ignores columnIndex, whereas DevExpress returns all the rows
		/// summed into that cell.
		/// </summary>
		public PivotDrillDownDataSource CreateDrillDownDataSource(int columnIndex, int rowIndex) => new PivotDrillDownDataSource(rowIndex >= 0 && rowIndex < fRows.Count ? new List<int> { fRows[rowIndex] } : new List<int>(fRows));
		public PivotDrillDownDataSource CreateDrillDownDataSource() => new PivotDrillDownDataSource(new List<int>(fRows));

		/// <summary>
		/// Writes a small XML layout of its own holding the prefilter and each field's name, area,
		/// index, visibility and width, so it is not interchangeable with the fuller layout format
		/// DevExpress writes.
		/// </summary>
		public void SaveLayoutToStream(Stream stream)
		{
			var e = new XElement("Pivot", new XAttribute("Prefilter", Prefilter.CriteriaString), new XAttribute("PrefilterEnabled", Prefilter.Enabled));
			foreach (var f in Fields) e.Add(new XElement("Field", new XAttribute("Name", f.Name ?? ""), new XAttribute("FieldName", f.FieldName ?? ""), new XAttribute("Area", f.Area), new XAttribute("AreaIndex", f.AreaIndex), new XAttribute("Visible", f.Visible), new XAttribute("Width", f.Width)));
			e.Save(stream);
		}

		public void RestoreLayoutFromStream(Stream stream)
		{
			XElement e;
			try { e = XElement.Load(stream); } catch (System.Xml.XmlException) { return; }
			BeginUpdate();
			try
			{
				foreach (var x in e.Elements("Field"))
				{
					var f = Fields.GetFieldByName((string)x.Attribute("Name")) ?? Fields[(string)x.Attribute("FieldName")];
					if (f == null) continue;
					f.Area = (PivotArea)Enum.Parse(typeof(PivotArea), (string)x.Attribute("Area")); f.AreaIndex = (int)x.Attribute("AreaIndex"); f.Visible = (bool)x.Attribute("Visible"); f.Width = (int)x.Attribute("Width");
				}
				if (OptionsLayout.StoreDataSettings) { try { Prefilter.CriteriaString = (string)e.Attribute("Prefilter"); } catch (Exception) { } Prefilter.Enabled = (bool?)e.Attribute("PrefilterEnabled") ?? true; }
			}
			finally { EndUpdate(); }
		}
	}
}

namespace DevExpress.XtraPivotGrid.ViewInfo
{
	public interface IViewInfoControl { }

	public class PivotGridViewInfo
	{
		public PivotGridViewInfo(PivotGridViewInfoData data) { Data = data; }
		public PivotGridViewInfoData Data { get; }
		public virtual bool IsFilterPanelVisible => false;
	}
}

namespace DevExpress.XtraPivotGrid.Data
{
	public class PivotGridViewInfoData
	{
		PivotGridViewInfo fViewInfo;
		public PivotGridViewInfoData(IViewInfoControl control) { Control = control; }
		public IViewInfoControl Control { get; }
		public PivotGridViewInfo ViewInfo => fViewInfo ?? (fViewInfo = CreateViewInfo());
		protected virtual PivotGridViewInfo CreateViewInfo() => new PivotGridViewInfo(this);
	}
}
