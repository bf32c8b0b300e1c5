// Stand-in for DevExpress XtraGrid base views (DevExpress.XtraGrid.Views.Base): BaseView and ColumnView over the grid's
// data source. Row handles are positions in the filtered and sorted row list; values are read through property
// descriptors (ITypedList, DataRowView, nested "A.B" paths) or the CustomUnboundColumnData event.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Base
{
	public enum ShowFilterPanelMode { Default, ShowAlways, Never }
	public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedCell, ShowForFocusedRow, ShowOnlyInEditor }
	public enum ScrollBarPresence { Auto, Visible, Hidden }
	public enum ScrollVisibility { Auto, Always, Never }
	public enum GridAnimationType { Default, AnimateAllContent, AnimateFocusedItem, NeverAnimate }

	public delegate void ViewFocusEventHandler(object sender, ViewFocusEventArgs e);
	public delegate void ViewOperationEventHandler(object sender, ViewOperationEventArgs e);
	public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);
	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);
	public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);
	public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);
	public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);
	public delegate void ValidateRowEventHandler(object sender, ValidateRowEventArgs e);
	public delegate void InvalidRowExceptionEventHandler(object sender, InvalidRowExceptionEventArgs e);
	public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);
	public delegate void RowAllowEventHandler(object sender, RowAllowEventArgs e);
	public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
	public delegate void DragObjectOverEventHandler(object sender, DragObjectOverEventArgs e);

	public class ViewFocusEventArgs : EventArgs
	{
		public ViewFocusEventArgs(BaseView previousView, BaseView view) { PreviousView = previousView; View = view; }
		public BaseView PreviousView { get; }
		public BaseView View { get; }
	}

	public class ViewOperationEventArgs : EventArgs
	{
		public ViewOperationEventArgs(BaseView view) { View = view; }
		public BaseView View { get; }
	}

	public class FocusedRowChangedEventArgs : EventArgs
	{
		public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
		public int PrevFocusedRowHandle { get; }
		public int FocusedRowHandle { get; }
	}

	public class CellValueChangedEventArgs : EventArgs
	{
		public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object Value { get; }
	}

	public class CustomColumnDataEventArgs : EventArgs
	{
		public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetData)
		{ Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; Value = value; IsGetData = isGetData; }
		public GridColumn Column { get; }
		public int ListSourceRowIndex { get; }
		public object Row { get; }
		public object Value { get; set; }
		public bool IsGetData { get; }
		public bool IsSetData => !IsGetData;
	}

	public class CustomColumnDisplayTextEventArgs : EventArgs
	{
		public CustomColumnDisplayTextEventArgs(GridColumn column, int listSourceRowIndex, object value, string displayText)
		{ Column = column; ListSourceRowIndex = listSourceRowIndex; Value = value; DisplayText = displayText; }
		public GridColumn Column { get; }
		public int ListSourceRowIndex { get; }
		public object Value { get; }
		public string DisplayText { get; set; }
	}

	public class CustomColumnSortEventArgs : EventArgs
	{
		public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, int index1, int index2, ColumnSortOrder order)
		{ Column = column; Value1 = value1; Value2 = value2; ListSourceRowIndex1 = index1; ListSourceRowIndex2 = index2; SortOrder = order; }
		public GridColumn Column { get; }
		public object Value1 { get; }
		public object Value2 { get; }
		public int ListSourceRowIndex1 { get; }
		public int ListSourceRowIndex2 { get; }
		public ColumnSortOrder SortOrder { get; }
		public int Result { get; set; }
		public bool Handled { get; set; }
	}

	public class RowObjectEventArgs : EventArgs
	{
		public RowObjectEventArgs(int rowHandle, object row) { RowHandle = rowHandle; Row = row; }
		public int RowHandle { get; }
		public object Row { get; }
	}

	public class ValidateRowEventArgs : RowObjectEventArgs
	{
		public ValidateRowEventArgs(int rowHandle, object row) : base(rowHandle, row) { }
		public bool Valid { get; set; } = true;
		public string ErrorText { get; set; } = "";
	}

	public class InvalidRowExceptionEventArgs : RowObjectEventArgs
	{
		public InvalidRowExceptionEventArgs(int rowHandle, object row, Exception exception, string errorText) : base(rowHandle, row) { Exception = exception; ErrorText = errorText; }
		public Exception Exception { get; }
		public string ErrorText { get; set; }
		public ExceptionMode ExceptionMode { get; set; } = ExceptionMode.Default;
	}

	public class RowAllowEventArgs : EventArgs
	{
		public RowAllowEventArgs(int rowHandle, bool allow) { RowHandle = rowHandle; Allow = allow; }
		public int RowHandle { get; }
		public bool Allow { get; set; }
	}

	public class RowCellCustomDrawEventArgs : EventArgs
	{
		public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, object cellValue, string displayText, AppearanceObject appearance, Rectangle bounds)
		{ RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText; Appearance = appearance; Bounds = bounds; }
		public int RowHandle { get; }
		public GridColumn Column { get; }
		public object CellValue { get; }
		public string DisplayText { get; set; }
		public AppearanceObject Appearance { get; }
		public Rectangle Bounds { get; }
		public bool Handled { get; set; }
		public GraphicsCache Cache { get; set; }
		public Graphics Graphics => Cache?.Graphics;
		/// <summary>
		/// Does nothing in this stub. In DevExpress, DefaultDraw paints the cell the standard way,
		/// so a handler can draw over it afterwards.
		/// </summary>
		public void DefaultDraw() { }
	}

	public class DataSetEventArgs : EventArgs
	{
		public DataSetEventArgs(IList collection) { Collection = collection; }
		public IList Collection { get; set; }
	}

	public class GridCell
	{
		public GridCell(int rowHandle, GridColumn column) { RowHandle = rowHandle; Column = column; }
		public int RowHandle { get; }
		public GridColumn Column { get; }
	}

	public class BaseGridController
	{
		readonly ColumnView fView;
		internal BaseGridController(ColumnView view) { fView = view; }
		public void BeginUpdate() => fView.BeginDataUpdate();
		public void EndUpdate() => fView.EndDataUpdate();
		public object DataSource { get => fView.DataSource; set => fView.SetDataSource(value); }
	}

	public abstract class BaseView : Component, ISupportInitialize
	{
		GridControl fGridControl;
		internal int LockUpdate;
		public BaseView() { }
		public GridControl GridControl
		{
			get => fGridControl;
			set
			{
				if (fGridControl == value) return;
				fGridControl = value;
				if (value != null && !value.ViewCollection.Contains(this)) value.ViewCollection.Add(this);
				if (value != null && value.MainView == this) SetDataSource(value.DataSource);
			}
		}
		protected internal virtual string ViewName => "BaseView";
		public string Name { get; set; } = "";
		public object Tag { get; set; }
		public string LevelName { get; set; } = "";
		public string ViewCaption { get; set; } = "";
		public string PaintStyleName { get; set; } = "Default";
		public BorderStyles BorderStyle { get; set; }
		public BaseView ParentView { get; internal set; }
		public int SourceRowHandle { get; internal set; } = GridControl.InvalidRowHandle;
		public object SourceRow => ParentView?.GetRow(SourceRowHandle);
		public bool IsDetailView => ParentView != null;
		public bool IsFocusedView => GridControl?.FocusedView == this;
		public virtual bool IsVisible => GridControl != null && GridControl.Visible && (GridControl.MainView == this || IsDetailView);
		public Rectangle ViewRect => GridControl?.ClientRectangle ?? Rectangle.Empty;
		public abstract object DataSource { get; }
		public abstract object GetRow(int rowHandle);
		internal abstract void SetDataSource(object source);

		public event MouseEventHandler MouseDown, MouseUp, MouseMove;
		public event EventHandler MouseLeave, DoubleClick, Click, LostFocus, DataSourceChanged, Layout;
		public event KeyEventHandler KeyDown, KeyUp;
		public event KeyPressEventHandler KeyPress;

		internal void RaiseMouse(int kind, MouseEventArgs e)
		{
			var dx = new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
			(kind == 0 ? MouseDown : kind == 1 ? MouseUp : MouseMove)?.Invoke(this, dx);
			if (kind == 1) Click?.Invoke(this, dx);
		}
		internal void RaiseMouseLeave() => MouseLeave?.Invoke(this, EventArgs.Empty);
		internal void RaiseDoubleClick(MouseEventArgs e) => DoubleClick?.Invoke(this, new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta));
		internal void RaiseKey(bool down, KeyEventArgs e) => (down ? KeyDown : KeyUp)?.Invoke(this, e);
		protected void RaiseDataSourceChanged() => DataSourceChanged?.Invoke(this, EventArgs.Empty);

		public void BeginInit() => BeginUpdate();
		public void EndInit() => EndUpdate();
		public virtual void BeginUpdate() => LockUpdate++;
		public virtual void EndUpdate() { if (LockUpdate > 0 && --LockUpdate == 0) LayoutChanged(); }
		public virtual void CancelUpdate() { if (LockUpdate > 0) LockUpdate--; }
		public virtual void LayoutChanged() { if (LockUpdate == 0 && GridControl?.MainView == this) GridControl.UpdateTable(); Layout?.Invoke(this, EventArgs.Empty); }
		public virtual void RefreshData() => LayoutChanged();
		public void Invalidate() => GridControl?.Table.Invalidate();
		public bool Focus() { GridControl?.Focus(); if (GridControl != null) GridControl.FocusedView = this; return true; }
		public void SetGridFirstRow(int rowHandle) { }
		public virtual bool PostEditor() => true;
		public virtual bool UpdateCurrentRow() => true;
		public virtual void DeleteSelectedRows() { }
		public virtual void Assign(BaseView v, bool copyEvents)
		{
			Name = v.Name; LevelName = v.LevelName; ViewCaption = v.ViewCaption; BorderStyle = v.BorderStyle; PaintStyleName = v.PaintStyleName;
		}

		/// <summary>
		/// This element layout is the stub's own shape. Files saved by DevExpress's layout methods
		/// are written in a different format, so they do not carry over to this one, and this
		/// format does not carry over to DevExpress.
		/// </summary>
		protected internal virtual XElement SaveLayout() => new XElement("View", new XAttribute("Name", Name ?? ""), new XAttribute("Version", LayoutVersion));
		internal virtual string LayoutVersion => "";
		protected internal virtual void RestoreLayout(XElement e) { }
		public void SaveLayoutToXml(string xmlFile) => SaveLayout().Save(xmlFile);
		/// <summary>
		/// The options argument is ignored, so the whole layout is always saved. In DevExpress,
		/// OptionsLayoutBase picks which parts of the layout are written.
		/// </summary>
		public void SaveLayoutToXml(string xmlFile, OptionsLayoutBase options) => SaveLayoutToXml(xmlFile);
		public void RestoreLayoutFromXml(string xmlFile) { if (File.Exists(xmlFile)) RestoreLayout(() => XElement.Load(xmlFile)); }
		public void RestoreLayoutFromXml(string xmlFile, OptionsLayoutBase options) => RestoreLayoutFromXml(xmlFile);
		public void SaveLayoutToStream(Stream stream) => SaveLayout().Save(stream);
		public void SaveLayoutToStream(Stream stream, OptionsLayoutBase options) => SaveLayoutToStream(stream);
		public void RestoreLayoutFromStream(Stream stream) { if (stream != null && stream.Length > stream.Position) RestoreLayout(() => XElement.Load(stream)); }
		void RestoreLayout(Func<XElement> load)
		{
			XElement e;
			try { e = load(); } catch (System.Xml.XmlException) { return; }
			if (AllowLoadLayout((string)e.Attribute("Version") ?? "")) RestoreLayout(e);
		}
		public void RestoreLayoutFromStream(Stream stream, OptionsLayoutBase options) => RestoreLayoutFromStream(stream);
		public event LayoutAllowEventHandler BeforeLoadLayout;
		protected bool AllowLoadLayout(string version) { var e = new LayoutAllowEventArgs(version); BeforeLoadLayout?.Invoke(this, e); return e.Allow; }
	}

	public delegate void LayoutAllowEventHandler(object sender, LayoutAllowEventArgs e);

	public abstract class ColumnView : BaseView
	{
		object fDataSource;
		internal IList Source = new ArrayList();
		PropertyDescriptorCollection fProperties;
		internal List<int> Rows = new List<int>();
		readonly List<int> fSelected = new List<int>();
		readonly Dictionary<(object, GridColumn), object> fUnbound = new Dictionary<(object, GridColumn), object>();
		int fFocusedRowHandle = GridControl.InvalidRowHandle, fLockData, fLockSelection;
		bool fSelectionChanged;
		GridColumn fFocusedColumn;
		object fEditedRow;
		CriteriaOperator fFilter;
		bool fFilterEnabled = true;

		protected ColumnView() { Columns = this is Views.BandedGrid.BandedGridView ? new Views.BandedGrid.BandedGridColumnCollection(this) : new GridColumnCollection(this); DataController = new BaseGridController(this); }
		protected ColumnView(GridControl grid) : this() { GridControl = grid; }

		public GridColumnCollection Columns { get; }
		public BaseGridController DataController { get; }
		public override object DataSource => fDataSource;
		public BaseEdit ActiveEditor { get; protected set; }
		public bool IsEditing => ActiveEditor != null;
		public GridColumnSortInfoCollection SortInfo => new GridColumnSortInfoCollection(this);
		public IList<GridColumn> SortedColumns => Columns.Where(c => c.SortOrder != ColumnSortOrder.None).OrderBy(c => c.SortIndex).ToList();
		internal virtual bool IsEditable => true;
		internal virtual bool IsMultiSelect => false;

		public event FocusedRowChangedEventHandler FocusedRowChanged;
		public event FocusedColumnChangedEventHandler FocusedColumnChanged;
		public event SelectionChangedEventHandler SelectionChanged;
		public event CellValueChangedEventHandler CellValueChanging, CellValueChanged;
		public event CustomColumnDataEventHandler CustomUnboundColumnData;
		public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
		public event CustomColumnSortEventHandler CustomColumnSort;
		public event CancelEventHandler ShowingEditor;
		public event EventHandler ShownEditor, HiddenEditor, ColumnFilterChanged;
		public event BaseContainerValidateEditorEventHandler ValidatingEditor;
		public event InvalidValueExceptionEventHandler InvalidValueException;
		public event ValidateRowEventHandler ValidateRow;
		public event InvalidRowExceptionEventHandler InvalidRowException;
		public event RowObjectEventHandler RowUpdated;
		public event RowAllowEventHandler BeforeLeaveRow;
		public event EventHandler RowCountChanged;

		internal override void SetDataSource(object source)
		{
			if (source is IBindingList oldList) oldList.ListChanged -= OnListChanged;
			fDataSource = source;
			Source = ResolveList(source, GridControl?.DataMember);
			fProperties = Source is ITypedList typed ? typed.GetItemProperties(null) : null;
			if (Source is IBindingList list) list.ListChanged += OnListChanged;
			fUnbound.Clear();
			fEditedRow = null;
			if (Columns.Count == 0 && AutoPopulate) PopulateColumns();
			fSelected.Clear();
			fFocusedRowHandle = GridControl.InvalidRowHandle;
			RebuildRows();
			RaiseDataSourceChanged();
		}

		internal virtual bool AutoPopulate => true;

		void OnListChanged(object sender, ListChangedEventArgs e) { if (fLockData == 0) RefreshData(); }

		internal static IList ResolveList(object source, string member)
		{
			switch (source)
			{
				case null: return new ArrayList();
				case DataSet ds: return ds.Tables.Count == 0 ? new ArrayList() : (string.IsNullOrEmpty(member) ? ds.Tables[0] : ds.Tables[member] ?? ds.Tables[0]).DefaultView;
				case DataTable t: return t.DefaultView;
				case IList l: return l;
				case IListSource ls: return ls.GetList();
				case IEnumerable en: return en.Cast<object>().ToList();
				default: return new ArrayList { source };
			}
		}

		PropertyDescriptorCollection ItemProperties
		{
			get
			{
				if (fProperties != null) return fProperties;
				if (Source is DataView dv) return ((ITypedList)dv).GetItemProperties(null);
				var t = Source.GetType();
				var item = t.IsArray ? t.GetElementType() : t.GetInterfaces().Concat(new[] { t })
					.Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IList<>)).Select(i => i.GetGenericArguments()[0]).FirstOrDefault();
				if (item != null && item != typeof(object)) return TypeDescriptor.GetProperties(item);
				return Source.Count > 0 && Source[0] != null ? TypeDescriptor.GetProperties(Source[0]) : PropertyDescriptorCollection.Empty;
			}
		}

		public virtual void PopulateColumns()
		{
			BeginUpdate();
			try
			{
				Columns.Clear();
				foreach (PropertyDescriptor p in ItemProperties)
					if (p.IsBrowsable) Columns.AddVisible(p.Name, p.DisplayName);
			}
			finally { EndUpdate(); }
		}

		internal Type GetColumnType(GridColumn column)
		{
			if (column.UnboundType != UnboundColumnType.Bound)
				switch (column.UnboundType)
				{
					case UnboundColumnType.Integer: return typeof(int);
					case UnboundColumnType.Decimal: return typeof(decimal);
					case UnboundColumnType.DateTime: return typeof(DateTime);
					case UnboundColumnType.String: return typeof(string);
					case UnboundColumnType.Boolean: return typeof(bool);
					default: return typeof(object);
				}
			var path = column.FieldName?.Split('.') ?? new string[0];
			var props = ItemProperties;
			Type type = typeof(object);
			foreach (var part in path)
			{
				var p = props?.Find(part, false);
				if (p == null) return typeof(object);
				type = p.PropertyType;
				props = TypeDescriptor.GetProperties(type);
			}
			return type;
		}

		// Source rows that pass the filter, in sort order; a row handle is an index in this list.
		internal void RebuildRows()
		{
			var focusedRow = GetRow(fFocusedRowHandle);
			var selectedRows = fSelected.Select(GetRow).ToList();
			IEnumerable<int> rows = Enumerable.Range(0, Source.Count);
			if (fFilterEnabled && !ReferenceEquals(fFilter, null))
			{
				var evaluator = new ExpressionEvaluator(new RowDescriptor(this), fFilter, false);
				rows = rows.Where(i => { try { return evaluator.Fit(i); } catch (Exception) { return true; } }).ToList();
			}
			rows = rows.Where(i => FitRow(i));
			var sorted = SortedColumns;
			if (sorted.Count > 0)
			{
				var list = rows.ToList();
				list.Sort((a, b) =>
				{
					foreach (var c in sorted)
					{
						int r = CompareRows(c, a, b);
						if (r != 0) return c.SortOrder == ColumnSortOrder.Descending ? -r : r;
					}
					return a.CompareTo(b);
				});
				rows = list;
			}
			Rows = rows.ToList();
			fSelected.Clear();
			foreach (var r in selectedRows) { int h = IndexOfRow(r); if (h >= 0) fSelected.Add(h); }
			int focused = IndexOfRow(focusedRow), old = fFocusedRowHandle;
			fFocusedRowHandle = focused >= 0 ? focused : Rows.Count > 0 ? Math.Min(Math.Max(fFocusedRowHandle, 0), Rows.Count - 1) : GridControl.InvalidRowHandle;
			if (fSelected.Count == 0 && IsValidRowHandle(fFocusedRowHandle)) fSelected.Add(fFocusedRowHandle);
			if (old != fFocusedRowHandle || !Equals(focusedRow, GetRow(fFocusedRowHandle))) FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(old, fFocusedRowHandle));
			RowCountChanged?.Invoke(this, EventArgs.Empty);
			LayoutChanged();
		}

		protected virtual bool FitRow(int listSourceRowIndex) => true;

		int IndexOfRow(object row)
		{
			if (row == null) return -1;
			for (int i = 0; i < Rows.Count; i++) if (Equals(Source[Rows[i]], row)) return i;
			return -1;
		}

		int CompareRows(GridColumn c, int a, int b)
		{
			object va = GetListSourceRowCellValue(a, c), vb = GetListSourceRowCellValue(b, c);
			// A CustomColumnSort handler is consulted for every sorted column as soon as any
			// handler is attached, not only for columns whose SortMode is Custom. In DevExpress
			// the event is raised only for Custom columns.
			if (c.SortMode == ColumnSortMode.Custom || CustomColumnSort != null)
			{
				var e = new CustomColumnSortEventArgs(c, va, vb, a, b, c.SortOrder);
				CustomColumnSort?.Invoke(this, e);
				if (e.Handled) return c.SortOrder == ColumnSortOrder.Descending ? -e.Result : e.Result;
			}
			if (c.SortMode == ColumnSortMode.DisplayText) { va = GetDisplayText(c, a, va); vb = GetDisplayText(c, b, vb); }
			return CompareValues(va, vb);
		}

		internal static int CompareValues(object a, object b)
		{
			if (a == null || a is DBNull) return b == null || b is DBNull ? 0 : -1;
			if (b == null || b is DBNull) return 1;
			if (a is IComparable ca && a.GetType() == b.GetType()) return ca.CompareTo(b);
			try { return Comparer.Default.Compare(a, Convert.ChangeType(b, a.GetType())); }
			catch (Exception) { return string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCulture); }
		}

		class RowDescriptor : EvaluatorContextDescriptor
		{
			readonly ColumnView fView;
			public RowDescriptor(ColumnView view) { fView = view; }
			public override object GetPropertyValue(object source, EvaluatorProperty propertyPath)
			{
				int index = (int)source;
				var column = fView.Columns.ColumnByFieldName(propertyPath.PropertyPath);
				if (column != null) return fView.GetListSourceRowCellValue(index, column);
				return new EvaluatorContextDescriptorDefault().GetPropertyValue(fView.Source[index], propertyPath);
			}
			public override EvaluatorContext GetNestedContext(object source, string propertyPath) => new EvaluatorContextDescriptorDefault().GetNestedContext(fView.Source[(int)source], propertyPath);
			public override IEnumerable GetCollectionContexts(object source, string collectionName) => new EvaluatorContextDescriptorDefault().GetCollectionContexts(fView.Source[(int)source], collectionName);
			public override IEnumerable GetQueryContexts(object source, string queryTypeName, CriteriaOperator condition, int top) => null;
		}

		public override void RefreshData() { if (fLockData == 0) RebuildRows(); }
		public void BeginDataUpdate() { fLockData++; BeginUpdate(); }
		public void EndDataUpdate() { if (fLockData > 0) fLockData--; if (fLockData == 0) RebuildRows(); EndUpdate(); }
		public void BeginSort() => BeginDataUpdate();
		public void EndSort() => EndDataUpdate();
		public void RefreshRow(int rowHandle) => Invalidate();
		public void RefreshRowCell(int rowHandle, GridColumn column) => Invalidate();
		public void RefreshColumnCells(GridColumn column) => Invalidate();
		/// <summary>
		/// Does nothing in this stub. In DevExpress, RefreshEditor with true reloads the active
		/// editor's value from its cell.
		/// </summary>
		public void RefreshEditor(bool updateEditorValue) { }
		internal void OnColumnsChanged() { if (LockUpdate == 0) LayoutChanged(); }
		internal void OnSortChanged() { if (fLockData == 0 && LockUpdate == 0) RebuildRows(); }

		public int RowCount => Rows.Count;
		public int DataRowCount => Rows.Count;
		public bool IsValidRowHandle(int rowHandle) => rowHandle >= 0 && rowHandle < Rows.Count;
		public bool IsDataRow(int rowHandle) => IsValidRowHandle(rowHandle);
		public bool IsNewItemRow(int rowHandle) => rowHandle == GridControl.NewItemRowHandle;
		public bool IsFilterRow(int rowHandle) => rowHandle == GridControl.AutoFilterRowHandle;
		public bool IsLastRow => FocusedRowHandle == Rows.Count - 1;
		public int GetDataSourceRowIndex(int rowHandle) => IsValidRowHandle(rowHandle) ? Rows[rowHandle] : -1;
		public int GetRowHandle(int dataSourceIndex) { int h = Rows.IndexOf(dataSourceIndex); return h >= 0 ? h : GridControl.InvalidRowHandle; }
		public int GetVisibleIndex(int rowHandle) => IsValidRowHandle(rowHandle) ? rowHandle : -1;
		public int GetVisibleRowHandle(int visibleIndex) => IsValidRowHandle(visibleIndex) ? visibleIndex : GridControl.InvalidRowHandle;
		public int GetNextVisibleRow(int visibleIndex) => visibleIndex + 1 < Rows.Count ? visibleIndex + 1 : GridControl.InvalidRowHandle;
		/// <summary>
		/// Any valid handle counts as Visible here, whether or not the row is scrolled into view.
		/// In DevExpress, rows outside the shown area report Hidden or Partially.
		/// </summary>
		public DevExpress.XtraGrid.Views.Grid.RowVisibleState IsRowVisible(int rowHandle) => IsValidRowHandle(rowHandle) ? DevExpress.XtraGrid.Views.Grid.RowVisibleState.Visible : DevExpress.XtraGrid.Views.Grid.RowVisibleState.Hidden;
		public override object GetRow(int rowHandle) => IsValidRowHandle(rowHandle) && Rows[rowHandle] < Source.Count ? Source[Rows[rowHandle]] : null;
		public virtual object GetFocusedRow() => GetRow(FocusedRowHandle);
		public DataRow GetDataRow(int rowHandle) => (GetRow(rowHandle) as DataRowView)?.Row;
		public int FindRow(object row) { int i = Source.IndexOf(row); return i < 0 ? GridControl.InvalidRowHandle : GetRowHandle(i); }
		public int LocateByValue(string fieldName, object value, params OperationCompleted[] completed)
		{
			var c = Columns.ColumnByFieldName(fieldName);
			for (int h = 0; h < Rows.Count; h++)
				if (Equals(c != null ? GetRowCellValue(h, c) : GetRowCellValue(h, fieldName), value)) return h;
			return GridControl.InvalidRowHandle;
		}
		public int LocateByValue(int startRowHandle, GridColumn column, object value)
		{
			for (int h = Math.Max(0, startRowHandle); h < Rows.Count; h++) if (Equals(GetRowCellValue(h, column), value)) return h;
			return GridControl.InvalidRowHandle;
		}

		public virtual int FocusedRowHandle
		{
			get => fFocusedRowHandle;
			set
			{
				if (value != GridControl.InvalidRowHandle && value != GridControl.NewItemRowHandle && value != GridControl.AutoFilterRowHandle)
					value = Rows.Count == 0 ? GridControl.InvalidRowHandle : Math.Max(0, Math.Min(value, Rows.Count - 1));
				if (value == fFocusedRowHandle) return;
				var leave = new RowAllowEventArgs(fFocusedRowHandle, true);
				BeforeLeaveRow?.Invoke(this, leave);
				if (!leave.Allow || !LeaveRow()) return;
				int old = fFocusedRowHandle;
				fFocusedRowHandle = value;
				if (!IsMultiSelect || fSelected.Count <= 1) { fSelected.Clear(); if (IsValidRowHandle(value)) fSelected.Add(value); }
				FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(old, value));
				if (GridControl?.MainView == this) GridControl.UpdateTable();
			}
		}

		internal GridColumn FocusedColumnCore => fFocusedColumn;
		public GridColumn FocusedColumn
		{
			get => fFocusedColumn ?? VisibleColumnsCore.FirstOrDefault();
			set
			{
				if (fFocusedColumn == value) return;
				var old = fFocusedColumn;
				fFocusedColumn = value;
				FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(old, value));
			}
		}

		internal IList<GridColumn> VisibleColumnsCore => Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
		public virtual void MoveFirst() => FocusedRowHandle = 0;
		public void MakeRowVisible(int rowHandle) { if (GridControl?.MainView == this && IsValidRowHandle(rowHandle) && rowHandle < GridControl.Table.RowCount) GridControl.Table.FirstDisplayedScrollingRowIndex = rowHandle; }
		public void MakeRowVisible(int rowHandle, bool invalidate) => MakeRowVisible(rowHandle);
		public int TopRowIndex
		{
			get => GridControl?.MainView == this && GridControl.Table.RowCount > 0 ? GridControl.Table.FirstDisplayedScrollingRowIndex : 0;
			set => MakeRowVisible(value);
		}

		// Selection
		public int[] GetSelectedRows() => fSelected.Count > 0 || !IsValidRowHandle(fFocusedRowHandle) ? fSelected.ToArray() : new[] { fFocusedRowHandle };
		public int SelectedRowsCount => GetSelectedRows().Length;
		public bool IsRowSelected(int rowHandle) => GetSelectedRows().Contains(rowHandle);
		public void SelectRow(int rowHandle) { if (IsValidRowHandle(rowHandle) && !fSelected.Contains(rowHandle)) { if (!IsMultiSelect) fSelected.Clear(); fSelected.Add(rowHandle); OnSelectionChanged(System.ComponentModel.CollectionChangeAction.Add, rowHandle); } }
		public void UnselectRow(int rowHandle) { if (fSelected.Remove(rowHandle)) OnSelectionChanged(System.ComponentModel.CollectionChangeAction.Remove, rowHandle); }
		public void SelectAll() { BeginSelection(); fSelected.Clear(); fSelected.AddRange(Enumerable.Range(0, Rows.Count)); OnSelectionChanged(System.ComponentModel.CollectionChangeAction.Refresh, -1); EndSelection(); }
		public void ClearSelection() { if (fSelected.Count == 0) return; fSelected.Clear(); OnSelectionChanged(System.ComponentModel.CollectionChangeAction.Refresh, -1); }
		public void BeginSelection() => fLockSelection++;
		public void EndSelection() { if (fLockSelection > 0 && --fLockSelection == 0 && fSelectionChanged) OnSelectionChanged(System.ComponentModel.CollectionChangeAction.Refresh, -1); }
		void OnSelectionChanged(System.ComponentModel.CollectionChangeAction action, int rowHandle)
		{
			if (fLockSelection != 0) { fSelectionChanged = true; return; }
			fSelectionChanged = false;
			SelectionChanged?.Invoke(this, new SelectionChangedEventArgs(action, rowHandle));
			if (GridControl?.MainView == this) GridControl.UpdateTable();
		}
		internal void OnTableSelection(IEnumerable<int> rows)
		{
			var list = rows.Where(IsValidRowHandle).OrderBy(h => h).ToList();
			if (list.SequenceEqual(fSelected.OrderBy(h => h))) return;
			fSelected.Clear(); fSelected.AddRange(list);
			OnSelectionChanged(System.ComponentModel.CollectionChangeAction.Refresh, -1);
		}
		internal void OnTableFocus(int row, int column)
		{
			var shown = GetShownColumns();
			if (column >= 0 && column < shown.Count) FocusedColumn = shown[column];
			FocusedRowHandle = row;
		}

		// Values
		public object GetListSourceRowCellValue(int listSourceRowIndex, GridColumn column)
		{
			if (listSourceRowIndex < 0 || listSourceRowIndex >= Source.Count || column == null) return null;
			var row = Source[listSourceRowIndex];
			if (column.UnboundType != UnboundColumnType.Bound || string.IsNullOrEmpty(column.FieldName) || CustomUnboundColumnData != null && !HasField(column.FieldName))
			{
				fUnbound.TryGetValue((row, column), out var stored);
				var e = new CustomColumnDataEventArgs(column, listSourceRowIndex, row, stored, true);
				CustomUnboundColumnData?.Invoke(this, e);
				return e.Value;
			}
			return ReadValue(row, column.FieldName);
		}

		bool HasField(string fieldName) => ItemProperties.Find(fieldName.Split('.')[0], false) != null;

		object ReadValue(object row, string path)
		{
			object current = row;
			var parts = path.Split('.');
			for (int i = 0; i < parts.Length && current != null; i++)
			{
				var p = (i == 0 && (fProperties != null || current is ICustomTypeDescriptor) ? ItemProperties : TypeDescriptor.GetProperties(current)).Find(parts[i], false);
				if (p == null && i == 0 && fProperties != null) { var f = fProperties.Find(path, false); if (f != null) return f.GetValue(current); }
				if (p == null) return null;
				current = p.GetValue(current);
			}
			return current is DBNull ? null : current;
		}

		void WriteValue(object row, string path, object value)
		{
			var parts = path.Split('.');
			object target = parts.Length > 1 ? ReadValue(row, string.Join(".", parts.Take(parts.Length - 1))) : row;
			if (target == null) return;
			var p = (parts.Length == 1 && fProperties != null ? fProperties : TypeDescriptor.GetProperties(target)).Find(parts[parts.Length - 1], false);
			if (p == null || p.IsReadOnly) return;
			if (value != null && !p.PropertyType.IsInstanceOfType(value))
			{
				var type = Nullable.GetUnderlyingType(p.PropertyType) ?? p.PropertyType;
				try { value = type.IsEnum ? Enum.Parse(type, value.ToString()) : Convert.ChangeType(value, type); } catch (Exception) { return; }
			}
			if (value == null && p.PropertyType.IsValueType && Nullable.GetUnderlyingType(p.PropertyType) == null) return;
			p.SetValue(target, value);
		}

		public object GetRowCellValue(int rowHandle, GridColumn column) => GetListSourceRowCellValue(GetDataSourceRowIndex(rowHandle), column);
		public object GetRowCellValue(int rowHandle, string fieldName)
		{
			var c = Columns.ColumnByFieldName(fieldName);
			if (c != null) return GetRowCellValue(rowHandle, c);
			var row = GetRow(rowHandle);
			return row == null ? null : ReadValue(row, fieldName);
		}
		public string GetRowCellDisplayText(int rowHandle, GridColumn column) => GetDisplayText(column, GetDataSourceRowIndex(rowHandle), GetRowCellValue(rowHandle, column));
		public string GetRowCellDisplayText(int rowHandle, string fieldName) { var c = Columns.ColumnByFieldName(fieldName); return c == null ? GetRowCellValue(rowHandle, fieldName)?.ToString() ?? "" : GetRowCellDisplayText(rowHandle, c); }

		internal string GetDisplayText(GridColumn column, int listSourceRowIndex, object value)
		{
			string text = column.DisplayFormat.FormatType != FormatType.None ? column.DisplayFormat.GetDisplayText(value) : FormatValue(column, value);
			var e = new CustomColumnDisplayTextEventArgs(column, listSourceRowIndex, value, text);
			CustomColumnDisplayText?.Invoke(this, e);
			return e.DisplayText;
		}

		static string FormatValue(GridColumn column, object value)
		{
			if (value == null || value is DBNull) return "";
			return column.ColumnEdit != null ? column.ColumnEdit.GetDisplayText(value) ?? value.ToString() : value.ToString();
		}

		public void SetRowCellValue(int rowHandle, GridColumn column, object value)
		{
			int index = GetDataSourceRowIndex(rowHandle);
			if (index < 0 || column == null) return;
			var args = new CellValueChangedEventArgs(rowHandle, column, value);
			CellValueChanging?.Invoke(this, args);
			var row = Source[index];
			if (column.UnboundType != UnboundColumnType.Bound || string.IsNullOrEmpty(column.FieldName) || CustomUnboundColumnData != null && !HasField(column.FieldName))
			{
				fUnbound[(row, column)] = value;
				CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(column, index, row, value, false));
			}
			else
			{
				fLockData++;
				try { WriteValue(row, column.FieldName, value); } finally { fLockData--; }
			}
			CellValueChanged?.Invoke(this, args);
			Invalidate();
		}
		public void SetRowCellValue(int rowHandle, string fieldName, object value) => SetRowCellValue(rowHandle, Columns.ColumnByFieldName(fieldName), value);

		// Rows
		public virtual void AddNewRow()
		{
			if (!(Source is IBindingList bl) || !bl.AllowNew) { if (Source.IsFixedSize || Source.IsReadOnly) return; }
			object row;
			fLockData++;
			try
			{
				if (Source is IBindingList b && b.AllowNew) row = b.AddNew();
				else
				{
					var t = Source.GetType().GetGenericArguments().FirstOrDefault();
					row = t == null ? null : Activator.CreateInstance(t);
					if (row != null) Source.Add(row);
				}
				if (row is IEditableObject eo) eo.EndEdit();
			}
			finally { fLockData--; }
			RebuildRows();
			int h = FindRow(row);
			FocusedRowHandle = h;
			OnNewRowAdded(h);
		}
		internal virtual void OnNewRowAdded(int rowHandle) { }
		public override void DeleteSelectedRows()
		{
			var rows = GetSelectedRows().Select(GetRow).Where(r => r != null).ToList();
			if (Source.IsReadOnly || Source.IsFixedSize) return;
			fLockData++;
			try { foreach (var r in rows) Source.Remove(r); } finally { fLockData--; }
			RebuildRows();
		}
		public void DeleteRow(int rowHandle)
		{
			var row = GetRow(rowHandle);
			if (row == null || Source.IsReadOnly || Source.IsFixedSize) return;
			fLockData++;
			try { Source.Remove(row); } finally { fLockData--; }
			RebuildRows();
		}
		public override bool UpdateCurrentRow()
		{
			if (!PostEditor()) return false;
			int h = FocusedRowHandle;
			if (!IsValidRowHandle(h)) return true;
			var e = new ValidateRowEventArgs(h, GetRow(h));
			var edited = fEditedRow;
			fEditedRow = null;
			ValidateRow?.Invoke(this, e);
			if (!e.Valid)
			{
				fEditedRow = edited;
				var ie = new InvalidRowExceptionEventArgs(h, e.Row, new WarningException(e.ErrorText), e.ErrorText);
				InvalidRowException?.Invoke(this, ie);
				return false;
			}
			(e.Row as IEditableObject)?.EndEdit();
			RowUpdated?.Invoke(this, new RowObjectEventArgs(h, e.Row));
			return true;
		}
		public void CancelUpdateCurrentRow() { fEditedRow = null; (GetFocusedRow() as IEditableObject)?.CancelEdit(); HideEditor(); }
		// A user who leaves a row that they edited in the shown table (another row focused, or the grid left) posts the
		// editor and updates the row; a row that fails validation keeps the focus. Rows that nobody edited are left alone.
		internal bool LeaveRow()
		{
			PostEditor();
			if (!Equals(fEditedRow, GetRow(fFocusedRowHandle))) fEditedRow = null;
			return fEditedRow == null || UpdateCurrentRow();
		}

		// Editors: the shown table edits cells itself; these keep the events' order.
		internal bool CanEditCell(int row, int column)
		{
			var shown = GetShownColumns();
			if (column < 0 || column >= shown.Count || !CanEditColumn(shown[column])) return false;
			FocusedColumn = shown[column];
			FocusedRowHandle = row;
			var e = new CancelEventArgs();
			ShowingEditor?.Invoke(this, e);
			if (e.Cancel) return false;
			// The in-place editor of the cell: the column's repository item's kind, or a text edit.
			ActiveEditor = shown[column].ColumnEdit?.CreateEditor() ?? new TextEdit();
			ActiveEditor.EditValue = GetRowCellValue(row, shown[column]);
			ShownEditor?.Invoke(this, EventArgs.Empty);
			return true;
		}
		internal virtual bool CanEditColumn(GridColumn column) => IsEditable && column.OptionsColumn.AllowEdit && !column.OptionsColumn.ReadOnly && !(column.ColumnEdit?.ReadOnly ?? false);
		internal void PushCell(int row, int column, object value)
		{
			var shown = GetShownColumns();
			if (column < 0 || column >= shown.Count) return;
			var c = shown[column];
			// Mono's table pushes a cell that the user left unchanged too: only a changed value edits the row.
			bool changed = !Equals(value ?? "", GetDisplayCell(row, column) ?? "");
			if (c.ColumnEdit is RepositoryItemLookUpEditBase lookUp && value is string text) { int i = lookUp.GetDataSourceRowIndex(lookUp.DisplayMember, text); if (i >= 0) value = RepositoryItemLookUpEditBase.GetMemberValue(lookUp.GetRows()[i], lookUp.ValueMember); }
			var e = new BaseContainerValidateEditorEventArgs(value);
			ValidatingEditor?.Invoke(this, e);
			if (!e.Valid) { InvalidValueException?.Invoke(this, new InvalidValueExceptionEventArgs(e.ErrorText, e.Value)); return; }
			SetRowCellValue(row, c, e.Value);
			if (changed) fEditedRow = GetRow(row);
		}
		public void ShowEditor() { if (GridControl?.MainView == this) GridControl.Table.BeginEdit(true); }
		public virtual void HideEditor() { if (GridControl?.MainView == this) GridControl.Table.CancelEdit(); ActiveEditor = null; HiddenEditor?.Invoke(this, EventArgs.Empty); }
		public void CloseEditor() { PostEditor(); HideEditor(); }
		/// <summary>
		/// Always returns true, so a caller can never see a rejected value through this result. In
		/// DevExpress, PostEditor returns false when the editor's value fails validation and is not
		/// posted.
		/// </summary>
		public override bool PostEditor() { if (GridControl?.MainView == this && GridControl.Table.IsCurrentCellInEditMode) GridControl.Table.EndEdit(); return true; }

		// Filter
		public CriteriaOperator ActiveFilterCriteria
		{
			get => fFilter;
			set { if (Equals(fFilter, value)) return; fFilter = value; OnFilterChanged(); }
		}
		public string ActiveFilterString
		{
			get => fFilter?.ToString() ?? "";
			set => ActiveFilterCriteria = string.IsNullOrWhiteSpace(value) ? null : CriteriaOperator.Parse(value);
		}
		public bool ActiveFilterEnabled { get => fFilterEnabled; set { if (fFilterEnabled == value) return; fFilterEnabled = value; OnFilterChanged(); } }
		public ViewFilter ActiveFilter => new ViewFilter(this);
		protected void OnFilterChanged() { ColumnFilterChanged?.Invoke(this, EventArgs.Empty); RefreshData(); }

		// Sorting
		public void ClearSorting() { BeginSort(); foreach (var c in Columns) c.SortOrder = ColumnSortOrder.None; EndSort(); }
		internal void OnHeaderClick(int column)
		{
			var shown = GetShownColumns();
			if (column < 0 || column >= shown.Count || shown[column].OptionsColumn.AllowSort == DefaultBoolean.False) return;
			var c = shown[column];
			var order = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
			BeginSort();
			foreach (var other in Columns) if (other != c) other.SortOrder = ColumnSortOrder.None;
			c.SortOrder = order;
			EndSort();
		}

		// Shown table
		internal virtual IList<GridColumn> GetShownColumns() => VisibleColumnsCore;
		// A handler that throws while a cell is shown leaves the cell empty rather than break the painting; a picture
		// stays a picture (the grid paints it).
		internal object GetDisplayCell(int row, int column)
		{
			var shown = GetShownColumns();
			if (column < 0 || column >= shown.Count) return null;
			try
			{
				var value = GetRowCellValue(row, shown[column]);
				return value is Image || shown[column].ColumnType == typeof(bool) && shown[column].ColumnEdit == null ? value : GetDisplayText(shown[column], GetDataSourceRowIndex(row), value);
			}
			catch (Exception) { return null; }
		}
		internal virtual void FormatCell(int row, int column, DataGridViewCellStyle style) { }

		// Layout
		protected internal override XElement SaveLayout()
		{
			var e = base.SaveLayout();
			e.Add(new XAttribute("Filter", ActiveFilterString), new XAttribute("FilterEnabled", ActiveFilterEnabled));
			foreach (var c in Columns)
				e.Add(new XElement("Column", new XAttribute("Name", c.Name ?? ""), new XAttribute("FieldName", c.FieldName ?? ""), new XAttribute("VisibleIndex", c.VisibleIndex),
					new XAttribute("Width", c.Width), new XAttribute("SortOrder", c.SortOrder), new XAttribute("SortIndex", c.SortIndex), new XAttribute("Caption", c.Caption ?? "")));
			return e;
		}
		protected internal override void RestoreLayout(XElement e)
		{
			BeginDataUpdate();
			try
			{
				foreach (var x in e.Elements("Column"))
				{
					var name = (string)x.Attribute("Name");
					var c = (string.IsNullOrEmpty(name) ? null : Columns.ColumnByName(name)) ?? Columns.ColumnByFieldName((string)x.Attribute("FieldName"));
					if (c == null) continue;
					c.VisibleIndex = (int)x.Attribute("VisibleIndex");
					c.Width = (int)x.Attribute("Width");
					c.SortIndex = (int)x.Attribute("SortIndex");
					c.SortOrder = (ColumnSortOrder)Enum.Parse(typeof(ColumnSortOrder), (string)x.Attribute("SortOrder"));
				}
				var filter = (string)e.Attribute("Filter");
				try { ActiveFilterString = filter; } catch (Exception) { ActiveFilterCriteria = null; }
				ActiveFilterEnabled = (bool?)e.Attribute("FilterEnabled") ?? true;
			}
			finally { EndDataUpdate(); }
		}
	}

	public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);
	public class FocusedColumnChangedEventArgs : EventArgs
	{
		public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn) { PrevFocusedColumn = prevFocusedColumn; FocusedColumn = focusedColumn; }
		public GridColumn PrevFocusedColumn { get; }
		public GridColumn FocusedColumn { get; }
	}

	public delegate void OperationCompleted(object result);

	public class ViewFilter
	{
		readonly ColumnView fView;
		internal ViewFilter(ColumnView view) { fView = view; }
		public bool IsEmpty => ReferenceEquals(fView.ActiveFilterCriteria, null);
		public void Clear() => fView.ActiveFilterCriteria = null;
	}
}

namespace DevExpress.Utils
{
	// Shared by the grid's and the tree list's DragObjectOver events.
	public class DragObjectDropInfo
	{
		public int Index { get; set; } = -1;
		public bool Valid { get; set; } = true;
	}

	public class DragObjectOverEventArgs : EventArgs
	{
		public DragObjectOverEventArgs(object dragObject, DragObjectDropInfo dropInfo) { DragObject = dragObject; DropInfo = dropInfo; }
		public object DragObject { get; }
		public DragObjectDropInfo DropInfo { get; }
	}
}

namespace DevExpress.XtraGrid.Views.Base.ViewInfo
{
	public class BaseHitInfo
	{
		public Point HitPoint { get; set; }
		public BaseView View { get; set; }
	}

	public class BaseViewInfo
	{
		public BaseViewInfo(BaseView view) { View = view; }
		public BaseView View { get; }
		public Rectangle Bounds => View?.ViewRect ?? Rectangle.Empty;
	}
}

namespace DevExpress.XtraGrid.Views.Base.Handler
{
	using DevExpress.XtraGrid.Views.Base.ViewInfo;

	public class BaseViewHandler
	{
		public BaseViewHandler(BaseView view) { View = view; }
		public BaseView View { get; }
		public virtual void DoClickAction(BaseHitInfo hitInfo) { }
	}
}
