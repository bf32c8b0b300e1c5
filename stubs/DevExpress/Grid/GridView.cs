// Stand-in for DevExpress XtraGrid grid view (DevExpress.XtraGrid.Views.Grid and its ViewInfo, Handler, Drawing, Menu,
// Localization): the row-and-column view with its options, appearances, hit test, cell styles, context menus, master-detail
// levels and xlsx/csv export of the visible rows and columns.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Views.Grid
{
	public enum GridMultiSelectMode { RowSelect, CellSelect, CheckBoxRowSelect }
	public enum GridMenuType { User, Summary, Column, Group, Row, Footer, GroupPanel, AutoFilter }
	public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
	public enum DetailExpandButtonMode { Default, AlwaysEnabled, CheckDefaultDetail, CheckAllDetails }
	public enum NewItemRowPosition { None, Top, Bottom }
	public enum RowVisibleState { Hidden, Visible, Partially }
	public enum DetailMode { Default, Classic, Embedded }
	public enum GridState { Normal, Editing, Selection, IncrementalSearch, ColumnDragging, ColumnSizing, RowSizing, Scrolling, ColumnDown, ColumnFilterDown }

	public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);
	public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);
	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);
	public delegate void ColumnHeaderCustomDrawEventHandler(object sender, ColumnHeaderCustomDrawEventArgs e);
	public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);
	public delegate void RowHeightEventHandler(object sender, RowHeightEventArgs e);
	public delegate void InitNewRowEventHandler(object sender, InitNewRowEventArgs e);
	public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);
	public delegate void CustomMasterRowEventHandler(object sender, CustomMasterRowEventArgs e);

	public class RowCellStyleEventArgs : EventArgs
	{
		public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) { RowHandle = rowHandle; Column = column; Appearance = appearance; }
		public int RowHandle { get; }
		public GridColumn Column { get; }
		public AppearanceObject Appearance { get; }
	}

	public class CustomRowCellEditEventArgs : EventArgs
	{
		public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) { RowHandle = rowHandle; Column = column; RepositoryItem = item; }
		public int RowHandle { get; }
		public GridColumn Column { get; }
		public RepositoryItem RepositoryItem { get; set; }
	}

	public class PopupMenuShowingEventArgs : EventArgs
	{
		public PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu, GridHitInfo hitInfo) { MenuType = menuType; Menu = menu; HitInfo = hitInfo; Point = hitInfo?.HitPoint ?? Point.Empty; }
		public GridMenuType MenuType { get; }
		public GridViewMenu Menu { get; set; }
		public GridHitInfo HitInfo { get; }
		public Point Point { get; }
		public bool Allow { get; set; } = true;
	}

	public class ColumnHeaderCustomDrawEventArgs : EventArgs
	{
		public ColumnHeaderCustomDrawEventArgs(GraphicsCache cache, GridColumn column, DevExpress.XtraGrid.Drawing.GridColumnInfoArgs info) { Cache = cache; Column = column; Info = info; }
		public GraphicsCache Cache { get; }
		public Graphics Graphics => Cache?.Graphics;
		public GridColumn Column { get; }
		public DevExpress.XtraGrid.Drawing.GridColumnInfoArgs Info { get; }
		public Rectangle Bounds => Info?.Bounds ?? Rectangle.Empty;
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public bool Handled { get; set; }
		/// <summary>
		/// Empty in this stub, so a handler that calls it to get the default header drawing gets
		/// none; DevExpress paints the header there.
		/// </summary>
		public void DefaultDraw() { }
	}

	public class IndicatorObjectInfoArgs : ObjectInfoArgs
	{
		public bool IsRowIndicator { get; set; } = true;
		public string DisplayText { get; set; } = "";
	}

	public class RowIndicatorCustomDrawEventArgs : EventArgs
	{
		public RowIndicatorCustomDrawEventArgs(GraphicsCache cache, int rowHandle, IndicatorObjectInfoArgs info) { Cache = cache; RowHandle = rowHandle; Info = info; }
		public GraphicsCache Cache { get; }
		public Graphics Graphics => Cache?.Graphics;
		public int RowHandle { get; }
		public IndicatorObjectInfoArgs Info { get; }
		public Rectangle Bounds => Info?.Bounds ?? Rectangle.Empty;
		public AppearanceObject Appearance { get; } = new AppearanceObject();
		public bool Handled { get; set; }
		/// <summary>
		/// Empty in this stub, so nothing is painted for the indicator cell; DevExpress draws the
		/// default indicator there.
		/// </summary>
		public void DefaultDraw() { }
	}

	public class RowHeightEventArgs : EventArgs
	{
		public RowHeightEventArgs(int rowHandle, int rowHeight) { RowHandle = rowHandle; RowHeight = rowHeight; }
		public int RowHandle { get; }
		public int RowHeight { get; set; }
	}

	public class InitNewRowEventArgs : EventArgs
	{
		public InitNewRowEventArgs(int rowHandle) { RowHandle = rowHandle; }
		public int RowHandle { get; }
	}

	public class RowClickEventArgs : DXMouseEventArgs
	{
		public RowClickEventArgs(DXMouseEventArgs e, int rowHandle, GridHitInfo hitInfo) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; HitInfo = hitInfo; }
		public int RowHandle { get; }
		public GridHitInfo HitInfo { get; }
	}

	public class CustomMasterRowEventArgs : EventArgs
	{
		public CustomMasterRowEventArgs(int rowHandle, int relationIndex) { RowHandle = rowHandle; RelationIndex = relationIndex; }
		public int RowHandle { get; }
		public int RelationIndex { get; }
	}

	public delegate void MasterRowGetChildListEventHandler(object sender, MasterRowGetChildListEventArgs e);

	public class MasterRowGetChildListEventArgs : CustomMasterRowEventArgs
	{
		public MasterRowGetChildListEventArgs(int rowHandle, int relationIndex) : base(rowHandle, relationIndex) { }
		public System.Collections.IList ChildList { get; set; }
	}

	public class GridViewAppearances
	{
		public AppearanceObject Row { get; } = new AppearanceObject();
		public AppearanceObject FocusedRow { get; } = new AppearanceObject();
		public AppearanceObject FocusedCell { get; } = new AppearanceObject();
		public AppearanceObject SelectedRow { get; } = new AppearanceObject();
		public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
		public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
		public AppearanceObject EvenRow { get; } = new AppearanceObject();
		public AppearanceObject OddRow { get; } = new AppearanceObject();
		public AppearanceObject Empty { get; } = new AppearanceObject();
		public AppearanceObject GroupRow { get; } = new AppearanceObject();
		public AppearanceObject GroupPanel { get; } = new AppearanceObject();
		public AppearanceObject FooterPanel { get; } = new AppearanceObject();
		public AppearanceObject ViewCaption { get; } = new AppearanceObject();
		public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();
		public AppearanceObject ColumnFilterButtonActive { get; } = new AppearanceObject();
		public AppearanceObject GroupFooter { get; } = new AppearanceObject();
		public AppearanceObject GroupButton { get; } = new AppearanceObject();
		public AppearanceObject FilterCloseButton { get; } = new AppearanceObject();
		public AppearanceObject FilterPanel { get; } = new AppearanceObject();
		public AppearanceObject Preview { get; } = new AppearanceObject();
		public AppearanceObject VertLine { get; } = new AppearanceObject();
		public AppearanceObject HorzLine { get; } = new AppearanceObject();
		public AppearanceObject RowSeparator { get; } = new AppearanceObject();
		public AppearanceObject FixedLine { get; } = new AppearanceObject();
	}

	public class GridOptionsView
	{
		public bool ShowGroupPanel { get; set; } = true;
		public bool ShowIndicator { get; set; } = true;
		public bool ShowAutoFilterRow { get; set; }
		public bool ShowDetailButtons { get; set; } = true;
		public bool ShowColumnHeaders { get; set; } = true;
		public bool ShowFooter { get; set; }
		public bool ShowGroupedColumns { get; set; }
		public bool ShowGroupExpandCollapseButtons { get; set; } = true;
		public bool ShowBands { get; set; } = true;
		public bool ColumnAutoWidth { get; set; } = true;
		public bool RowAutoHeight { get; set; }
		public bool EnableAppearanceEvenRow { get; set; }
		public bool EnableAppearanceOddRow { get; set; }
		public int BestFitMaxRowCount { get; set; } = -1;
		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
		public NewItemRowPosition NewItemRowPosition { get; set; }
		public ShowButtonModeEnum ShowButtonMode { get; set; }
		public DevExpress.XtraEditors.Controls.FilterButtonShowMode HeaderFilterButtonShowMode { get; set; }
	}

	public class GridOptionsSelection
	{
		public bool MultiSelect { get; set; }
		public GridMultiSelectMode MultiSelectMode { get; set; }
		public bool EnableAppearanceFocusedRow { get; set; } = true;
		public bool EnableAppearanceFocusedCell { get; set; } = true;
		public bool EnableAppearanceHideSelection { get; set; } = true;
		public bool UseIndicatorForSelection { get; set; } = true;
		public int CheckBoxSelectorColumnWidth { get; set; }
	}

	public class GridOptionsBehavior
	{
		public bool Editable { get; set; } = true;
		public bool ReadOnly { get; set; }
		public DefaultBoolean AllowAddRows { get; set; }
		public DefaultBoolean AllowDeleteRows { get; set; }
		public bool AutoPopulateColumns { get; set; } = true;
		public bool AutoExpandAllGroups { get; set; }
		public bool AllowIncrementalSearch { get; set; }
		public bool FocusLeaveOnTab { get; set; }
		public DefaultBoolean AlignGroupSummaryInGroupRow { get; set; }
		public DefaultBoolean AllowFixedGroups { get; set; }
		public DefaultBoolean AllowGroupExpandAnimation { get; set; }
		public DefaultBoolean AllowPartialGroups { get; set; }
		public DefaultBoolean AllowPixelScrolling { get; set; }
		public bool AutoUpdateTotalSummary { get; set; } = true;
		public bool AutoHorzWidth { get; set; }
		public ScrollVisibility ScrollVisibility { get; set; }
	}

	public class GridOptionsCustomization
	{
		public bool AllowFilter { get; set; } = true;
		public bool AllowSort { get; set; } = true;
		public bool AllowColumnMoving { get; set; } = true;
		public bool ShowBandsInCustomizationForm { get; set; } = true;
	}

	public class GridOptionsMenu
	{
		public bool EnableColumnMenu { get; set; } = true;
		public bool EnableFooterMenu { get; set; } = true;
		public bool EnableGroupPanelMenu { get; set; } = true;
		public bool ShowAutoFilterRowItem { get; set; } = true;
	}

	public class GridOptionsDetail
	{
		public bool EnableMasterViewMode { get; set; } = true;
		public bool AllowExpandEmptyDetails { get; set; }
		public bool EnableDetailToolTip { get; set; }
		public bool ShowDetailTabs { get; set; } = true;
		public DetailExpandButtonMode SmartDetailExpandButtonMode { get; set; }
		public DetailMode DetailMode { get; set; }
	}

	public class GridOptionsPrint
	{
		public bool PrintDetails { get; set; }
		public bool ExpandAllGroups { get; set; } = true;
		public bool AutoWidth { get; set; } = true;
		public bool PrintBandHeader { get; set; } = true;
	}

	public class GridOptionsNavigation { public bool UseTabKey { get; set; } = true; public bool AutoFocusNewRow { get; set; } public bool EnterMoveNextColumn { get; set; } }
	public class GridOptionsFind { public bool AllowFindPanel { get; set; } = true; }
	public class GridOptionsFilter { public bool AllowFilterEditor { get; set; } = true; }

	public class GridView : ColumnView, IGridDesignTime, DevExpress.Data.IDataControllerRelationSupport, DevExpress.XtraGrid.EditForm.Helpers.IEditFormOwner,
		DevExpress.Data.IDataControllerValidationSupport, DevExpress.Accessibility.IAccessibleGrid, IGridLookUp, DevExpress.Data.Summary.ISummaryItemsOwner,
		DevExpress.XtraEditors.Annotations.IScrollBarAnnotationsOwner<DevExpress.XtraEditors.Annotations.ScrollAnnotationKind>, DevExpress.XtraEditors.IScrollBarOwner,
		DevExpress.XtraGrid.Helpers.Indexes.IExternalRowsProvider, DevExpress.Data.IDataControllerDetailClient, DevExpress.Accessibility.IAccessibleFooterPanelOwner,
		DevExpress.Utils.DirectXPaint.ISupportAsyncScrollAnimation
	{
		readonly Dictionary<(int, GridColumn), string> fColumnErrors = new Dictionary<(int, GridColumn), string>();
		readonly Dictionary<(object, int), GridView> fDetails = new Dictionary<(object, int), GridView>();
		readonly List<GridCell> fSelectedCells = new List<GridCell>();

		public GridView() { }
		public GridView(GridControl ownerGrid) : base(ownerGrid) { }
		protected internal override string ViewName => "GridView";

		public GridViewAppearances Appearance { get; } = new GridViewAppearances();
		public GridOptionsView OptionsView { get; } = new GridOptionsView();
		public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
		public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
		public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
		public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
		public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
		public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
		public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
		public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
		public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
		public OptionsLayoutGrid OptionsLayout { get; } = new OptionsLayoutGrid();
		public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
		public int ColumnPanelRowHeight { get; set; } = -1;
		public int RowHeight { get; set; } = -1;
		public int DetailHeight { get; set; } = 350;
		public int BestFitMaxRowCount { get => OptionsView.BestFitMaxRowCount; set => OptionsView.BestFitMaxRowCount = value; }
		/// <summary>
		/// Only Editing or Normal is reported here; DevExpress also reports states such as column
		/// dragging, sizing and scrolling.
		/// </summary>
		public GridState State => IsEditing ? GridState.Editing : GridState.Normal;
		public ViewRepository ViewRepository => GridControl == null ? null : new ViewRepository(GridControl);
		public IList<GridColumn> VisibleColumns => VisibleColumnsCore;
		public IList<GridColumn> GroupedColumns => Columns.Where(c => c.GroupIndex >= 0).OrderBy(c => c.GroupIndex).ToList();
		internal override bool IsEditable => OptionsBehavior.Editable && !OptionsBehavior.ReadOnly;
		internal override bool IsMultiSelect => OptionsSelection.MultiSelect;
		internal override bool AutoPopulate => OptionsBehavior.AutoPopulateColumns;
		internal override string LayoutVersion => OptionsLayout.LayoutVersion;

		public event RowCellStyleEventHandler RowCellStyle;
		public event CustomRowCellEditEventHandler CustomRowCellEdit, CustomRowCellEditForEditing;
		public event PopupMenuShowingEventHandler PopupMenuShowing;
		public event RowCellCustomDrawEventHandler CustomDrawCell;
		public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeader;
		public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;
		public event RowHeightEventHandler CalcRowHeight;
		public event InitNewRowEventHandler InitNewRow;
		public event RowClickEventHandler RowClick;
		public event DragObjectOverEventHandler DragObjectOver;
		public event CustomMasterRowEventHandler MasterRowExpanded, MasterRowCollapsed;
		public event MasterRowGetChildListEventHandler MasterRowGetChildList;

		/// <summary>Filters the rows on the column's value, as typed in the auto filter row.</summary>
		public void SetAutoFilterValue(GridColumn column, object value, AutoFilterCondition condition)
			=> ActiveFilterCriteria = condition == AutoFilterCondition.Equals
				? new BinaryOperator(new OperandProperty(column.FieldName), new OperandValue(value), BinaryOperatorType.Equal)
				: new FunctionOperator(FunctionOperatorType.Contains, new OperandProperty(column.FieldName), new OperandValue(value));

		/// <summary>
		/// In this stub this clears the whole active filter, not only the auto filter row's
		/// conditions as DevExpress does, so a filter set another way is dropped too.
		/// </summary>
		public void ResetAutoFilterConditions() => ActiveFilterCriteria = null;

		internal override void OnNewRowAdded(int rowHandle) => InitNewRow?.Invoke(this, new InitNewRowEventArgs(rowHandle));
		internal override bool CanEditColumn(GridColumn column) => base.CanEditColumn(column) && GetRowCellEdit(FocusedRowHandle, column)?.ReadOnly != true;

		public RepositoryItem GetRowCellEdit(int rowHandle, GridColumn column)
		{
			// CustomRowCellEditForEditing is raised on every call here, after CustomRowCellEdit
			// and with the same arguments, so its item also decides display and CanEditColumn's
			// read-only test; DevExpress raises it only when an in-place editor opens.
			var e = new CustomRowCellEditEventArgs(rowHandle, column, column.ColumnEdit);
			CustomRowCellEdit?.Invoke(this, e);
			CustomRowCellEditForEditing?.Invoke(this, e);
			return e.RepositoryItem;
		}

		// Cell style of the shown table: the focused and selected row appearances, then the RowCellStyle handlers.
		internal override void FormatCell(int row, int column, DataGridViewCellStyle style)
		{
			var shown = GetShownColumns();
			if (column < 0 || column >= shown.Count) return;
			var c = shown[column];
			var appearance = new AppearanceObject();
			try { RaiseCellStyle(row, c, appearance); } catch (Exception) { return; }
			if (appearance.Options.UseBackColor) style.BackColor = appearance.BackColor;
			if (appearance.Options.UseForeColor) style.ForeColor = appearance.ForeColor;
			if (appearance.Options.UseFont && appearance.Font != null) style.Font = appearance.Font;
			if (Appearance.SelectedRow.Options.UseBackColor) style.SelectionBackColor = Appearance.SelectedRow.BackColor;
			if (Appearance.SelectedRow.Options.UseForeColor) style.SelectionForeColor = Appearance.SelectedRow.ForeColor;
		}

		void RaiseCellStyle(int row, GridColumn c, AppearanceObject appearance)
		{
			if (c.AppearanceCell.Options.UseBackColor) appearance.BackColor = c.AppearanceCell.BackColor;
			if (c.AppearanceCell.Options.UseForeColor) appearance.ForeColor = c.AppearanceCell.ForeColor;
			RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(row, c, appearance));
			// CustomDrawCell is raised while the table formats a cell, with no graphics cache and
			// empty bounds, and Handled is never read; DevExpress raises it while painting, with a
			// cache to draw on.
			var draw = new RowCellCustomDrawEventArgs(row, c, GetRowCellValue(row, c), null, appearance, Rectangle.Empty);
			CustomDrawCell?.Invoke(this, draw);
		}

		internal void RaiseRowClick(DataGridViewCellMouseEventArgs e)
		{
			var hit = CalcHitInfo(GridControl.Table.PointToClient(Control.MousePosition));
			RowClick?.Invoke(this, new RowClickEventArgs(new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta), e.RowIndex, hit));
			if (e.Button == MouseButtons.Right) ShowMenu(hit);
		}

		// Context menu of the shown table: built for the row or column under the mouse; the handlers fill it.
		internal void ShowMenu(GridHitInfo hit)
		{
			// Menus start with no items in this stub, whereas DevExpress fills the column menu
			// with sorting, grouping and other items; with no handler adding items, the count test
			// below shows nothing.
			GridViewMenu menu = hit.InColumnPanel && OptionsMenu.EnableColumnMenu ? new GridViewColumnMenu(this) { Column = hit.Column } : new GridViewMenu(this);
			var e = new PopupMenuShowingEventArgs(hit.InColumnPanel ? GridMenuType.Column : hit.InRow ? GridMenuType.Row : GridMenuType.User, menu, hit);
			PopupMenuShowing?.Invoke(this, e);
			if (e.Allow && e.Menu != null && e.Menu.Items.Count > 0) e.Menu.ShowPopup(GridControl, e.Point);
		}

		public GridHitInfo CalcHitInfo(Point point)
		{
			var hit = new GridHitInfo { HitPoint = point, View = this };
			// A view that is not the grid's main view, such as a detail view, gets only its point
			// and view back, with HitTest None and an invalid row handle; DevExpress hit-tests
			// every view it shows.
			if (GridControl == null || GridControl.MainView != this) return hit;
			var t = GridControl.Table.HitTest(point.X, point.Y);
			var shown = GetShownColumns();
			if (t.ColumnIndex >= 0 && t.ColumnIndex < shown.Count) hit.Column = shown[t.ColumnIndex];
			switch (t.Type)
			{
				case DataGridViewHitTestType.Cell: hit.RowHandle = t.RowIndex; hit.HitTest = GridHitTest.RowCell; break;
				case DataGridViewHitTestType.RowHeader: hit.RowHandle = t.RowIndex; hit.HitTest = GridHitTest.RowIndicator; break;
				case DataGridViewHitTestType.ColumnHeader: hit.HitTest = GridHitTest.Column; break;
				case DataGridViewHitTestType.TopLeftHeader: hit.HitTest = GridHitTest.ColumnPanel; break;
				default: hit.HitTest = GridHitTest.EmptyRow; break;
			}
			return hit;
		}
		public GridHitInfo CalcHitInfo(int x, int y) => CalcHitInfo(new Point(x, y));
		// -1 or 1 when the point lies within one row height of the top or bottom edge, else 0.
		public int GetAutoScrollStep(Point point) { var edge = GridControl.Table.RowTemplate.Height; return point.Y < edge ? -1 : point.Y > GridControl.Table.Height - edge ? 1 : 0; }

		public DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo GetViewInfo() => new GridViewInfo(this);

		// The fitted widths are the columns' own, also in a locked grid, whose table hands none on (taken first: a width set updates an unlocked table).
		public void BestFitColumns()
		{
			if (GridControl?.MainView != this) return;
			GridControl.Table.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
			foreach (var f in GridControl.Table.Columns.Cast<DataGridViewColumn>().Select(t => (Column: t.Tag as GridColumn, t.Width)).ToList()) if (f.Column != null) f.Column.Width = f.Width;
		}
		/// <summary>
		/// useRowsLimit is ignored here; in DevExpress true limits the measured rows to
		/// BestFitMaxRowCount.
		/// </summary>
		public void BestFitColumns(bool useRowsLimit) => BestFitColumns();
		/// <summary>
		/// Empty in this stub; DevExpress scrolls the view horizontally to bring the column into
		/// sight.
		/// </summary>
		public void MakeColumnVisible(GridColumn column) { }

		// Groups are not built: every row handle is a data row.
		public bool IsGroupRow(int rowHandle) => false;
		public int GetRowLevel(int rowHandle) => 0;
		public int GetParentRowHandle(int rowHandle) => GridControl.InvalidRowHandle;
		public int GetChildRowCount(int rowHandle) => 0;
		public int GetChildRowHandle(int rowHandle, int childIndex) => GridControl.InvalidRowHandle;
		public int GetDataRowHandleByGroupRowHandle(int groupRowHandle) => groupRowHandle;
		public bool GetRowExpanded(int rowHandle) => false;
		public void SetRowExpanded(int rowHandle, bool expanded) { }
		public void SetRowExpanded(int rowHandle, bool expanded, bool recursive) { }
		public void CollapseAllGroups() { }
		public void ExpandAllGroups() { }

		// Cells
		public GridCell[] GetSelectedCells()
		{
			if (OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect && fSelectedCells.Count > 0) return fSelectedCells.ToArray();
			return GetSelectedRows().SelectMany(h => VisibleColumnsCore.Select(c => new GridCell(h, c))).ToArray();
		}
		public bool IsCellSelected(int rowHandle, GridColumn column) => GetSelectedCells().Any(c => c.RowHandle == rowHandle && c.Column == column);

		// Column errors
		public bool HasColumnErrors => fColumnErrors.Count > 0;
		/// <summary>The error set on the focused row's cell, else the one its row reports as IDXDataErrorInfo.</summary>
		public string GetColumnError(GridColumn column)
		{
			if (fColumnErrors.TryGetValue((FocusedRowHandle, column), out var s)) return s;
			var info = new DevExpress.XtraEditors.DXErrorProvider.ErrorInfo();
			if (column != null) (GetRow(FocusedRowHandle) as DevExpress.XtraEditors.DXErrorProvider.IDXDataErrorInfo)?.GetPropertyError(column.FieldName, info);
			return info.ErrorText ?? "";
		}
		public void SetColumnError(GridColumn column, string errorText) => SetColumnError(column, errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Default);
		/// <summary>
		/// errorType is ignored in this stub; DevExpress uses it to choose the icon shown beside
		/// the cell.
		/// </summary>
		public void SetColumnError(GridColumn column, string errorText, DevExpress.XtraEditors.DXErrorProvider.ErrorType errorType)
		{
			if (string.IsNullOrEmpty(errorText)) fColumnErrors.Remove((FocusedRowHandle, column)); else fColumnErrors[(FocusedRowHandle, column)] = errorText;
		}
		public void ClearColumnErrors() => fColumnErrors.Clear();

		// Master-detail: a detail view is a copy of the level's template bound to the relation's list of the master row.
		GridLevelNode LevelNode => GridControl == null ? null : FindLevel(GridControl.LevelTree, this);
		static GridLevelNode FindLevel(GridLevelNode node, BaseView view)
		{
			if (node.LevelTemplate == view) return node;
			foreach (var n in node.Nodes) { var r = FindLevel(n, view); if (r != null) return r; }
			return null;
		}
		IList<GridLevelNode> Relations => (IsDetailView ? (ParentView as GridView)?.LevelNode?.Nodes.FirstOrDefault(n => n.RelationName == LevelName) : LevelNode ?? GridControl?.LevelTree)?.Nodes.ToList() ?? new List<GridLevelNode>();
		public int GetRelationCount(int rowHandle) => Relations.Count;
		public int GetRelationIndex(int rowHandle, string relationName) { var relations = Relations; for (int i = 0; i < relations.Count; i++) if (relations[i].RelationName == relationName) return i; return -1; }
		public bool GetMasterRowExpanded(int rowHandle) => GetRow(rowHandle) is object row && fDetails.Keys.Any(k => Equals(k.Item1, row));
		public virtual BaseView GetDetailView(int rowHandle, int relationIndex) { var row = GetRow(rowHandle); return row != null && fDetails.TryGetValue((row, relationIndex), out var v) ? v : null; }
		public BaseView GetVisibleDetailView(int rowHandle) => GetRow(rowHandle) is object row ? fDetails.Where(k => Equals(k.Key.Item1, row)).Select(k => k.Value).FirstOrDefault() : null;
		public void SetMasterRowExpanded(int rowHandle, bool expand) => SetMasterRowExpandedEx(rowHandle, 0, expand);
		public void SetMasterRowExpanded(int rowHandle, int relationIndex, bool expand) => SetMasterRowExpandedEx(rowHandle, relationIndex, expand);
		public void ExpandMasterRow(int rowHandle) => SetMasterRowExpandedEx(rowHandle, 0, true);
		public void ExpandMasterRow(int rowHandle, int relationIndex) => SetMasterRowExpandedEx(rowHandle, relationIndex, true);
		public void CollapseMasterRow(int rowHandle) { foreach (var i in Enumerable.Range(0, Relations.Count)) SetMasterRowExpandedEx(rowHandle, i, false); }
		public void CollapseAllDetails() { foreach (var k in fDetails.Keys.ToList()) { fDetails[k].Dispose(); fDetails.Remove(k); } }
		/// <summary>
		/// The detail view is built, bound and kept in fDetails, but the shown table still lists
		/// only the main view's rows, whereas DevExpress displays the expanded detail under its
		/// master row.
		/// </summary>
		public void SetMasterRowExpandedEx(int rowHandle, int relationIndex, bool expand)
		{
			var row = GetRow(rowHandle);
			if (row == null || relationIndex < 0 || relationIndex >= Relations.Count) return;
			var key = (row, relationIndex);
			if (!expand)
			{
				if (fDetails.TryGetValue(key, out var old)) { fDetails.Remove(key); MasterRowCollapsed?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, relationIndex)); }
				return;
			}
			if (fDetails.ContainsKey(key)) return;
			var level = Relations[relationIndex];
			var detail = (GridView)Activator.CreateInstance(level.LevelTemplate?.GetType() ?? typeof(GridView));
			if (level.LevelTemplate is GridView template) { detail.Assign(template, true); foreach (var c in template.Columns) detail.Columns.Add(CopyColumn(c)); }
			detail.ParentView = this;
			detail.SourceRowHandle = rowHandle;
			detail.LevelName = level.RelationName;
			detail.GridControl = GridControl;
			var childList = new MasterRowGetChildListEventArgs(rowHandle, relationIndex);
			MasterRowGetChildList?.Invoke(this, childList);
			detail.SetDataSource(childList.ChildList ?? ReadRelation(row, level.RelationName));
			fDetails[key] = detail;
			MasterRowExpanded?.Invoke(this, new CustomMasterRowEventArgs(rowHandle, relationIndex));
		}
		static object ReadRelation(object row, string relation)
		{
			if (row is System.Data.DataRowView drv) return drv.CreateChildView(relation);
			return TypeDescriptor.GetProperties(row).Find(relation, false)?.GetValue(row);
		}
		static GridColumn CopyColumn(GridColumn c)
		{
			var copy = (GridColumn)Activator.CreateInstance(c.GetType());
			copy.FieldName = c.FieldName; copy.Caption = c.Caption; copy.Name = c.Name; copy.UnboundType = c.UnboundType; copy.ColumnEdit = c.ColumnEdit;
			copy.VisibleIndex = c.VisibleIndex; copy.Width = c.Width;
			return copy;
		}

		/// <summary>
		/// Only a few view, behavior and selection options are copied here, and with copyEvents
		/// only four events' handlers; DevExpress Assign copies all the view's settings.
		/// </summary>
		public override void Assign(BaseView v, bool copyEvents)
		{
			base.Assign(v, copyEvents);
			if (!(v is GridView g)) return;
			OptionsView.ShowGroupPanel = g.OptionsView.ShowGroupPanel; OptionsView.ShowIndicator = g.OptionsView.ShowIndicator;
			OptionsBehavior.Editable = g.OptionsBehavior.Editable; OptionsBehavior.ReadOnly = g.OptionsBehavior.ReadOnly;
			OptionsSelection.MultiSelect = g.OptionsSelection.MultiSelect; OptionsSelection.MultiSelectMode = g.OptionsSelection.MultiSelectMode;
			if (copyEvents)
			{
				RowCellStyle = g.RowCellStyle; CustomRowCellEdit = g.CustomRowCellEdit; PopupMenuShowing = g.PopupMenuShowing; RowClick = g.RowClick;
			}
		}

		protected virtual void ApplyColumnFilter(GridColumn column, FilterItem listBoxItem)
		{
			if (listBoxItem == null || column == null) return;
			ActiveFilterCriteria = listBoxItem.Value is DevExpress.Data.Filtering.CriteriaOperator op ? op
				: new DevExpress.Data.Filtering.BinaryOperator(new DevExpress.Data.Filtering.OperandProperty(column.FieldName), new DevExpress.Data.Filtering.OperandValue(listBoxItem.Value), DevExpress.Data.Filtering.BinaryOperatorType.Equal);
		}

		/// <summary>
		/// Empty in this stub; DevExpress fills the auto filter row cells from the active filter.
		/// </summary>
		public void GuessAutoFilterRowValuesFromFilter() { }
		public void Synchronize(BaseView view)
		{
			if (!(view is GridView g)) return;
			BeginUpdate();
			try
			{
				foreach (var c in g.Columns)
				{
					var mine = Columns.ColumnByFieldName(c.FieldName);
					if (mine == null) continue;
					mine.VisibleIndex = c.VisibleIndex; mine.Width = c.Width; mine.SortOrder = c.SortOrder;
				}
				ActiveFilterCriteria = g.ActiveFilterCriteria;
			}
			finally { EndUpdate(); }
		}

		// Export of the shown rows and columns.
		public void ExportToXlsx(string filePath) => GridExport.ToXlsx(filePath, VisibleColumnsCore.Select(c => c.GetCaption()), RowTexts());
		/// <summary>
		/// The export options are ignored in this stub, so the file is written as by the overload
		/// above.
		/// </summary>
		public void ExportToXlsx(string filePath, XlsxExportOptions options) => ExportToXlsx(filePath);
		public void ExportToXlsx(Stream stream) => GridExport.ToXlsx(stream, VisibleColumnsCore.Select(c => c.GetCaption()), RowTexts());
		/// <summary>
		/// Writes tab-separated text under the given name in this stub, not the binary XLS workbook
		/// that DevExpress produces.
		/// </summary>
		public void ExportToXls(string filePath) => GridExport.ToCsv(filePath, VisibleColumnsCore.Select(c => c.GetCaption()), RowTexts(), "\t");
		public void ExportToCsv(string filePath) => GridExport.ToCsv(filePath, VisibleColumnsCore.Select(c => c.GetCaption()), RowTexts(), ",");
		IEnumerable<IEnumerable<object>> RowTexts()
		{
			var columns = VisibleColumnsCore;
			for (int h = 0; h < RowCount; h++)
				yield return columns.Select(c => { var v = GetRowCellValue(h, c); return v is ValueType && c.ColumnEdit == null && c.DisplayFormat.FormatType == FormatType.None ? v : GetRowCellDisplayText(h, c); }).ToList();
		}
	}
}

namespace DevExpress.XtraGrid
{
	public class FilterItem
	{
		public FilterItem(string text, object value) { Text = text; Value = value; }
		public string Text { get; }
		public object Value { get; }
		public override string ToString() => Text;
	}
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
	using DevExpress.XtraGrid.Drawing;

	public enum GridHitTest { None, Empty, EmptyRow, Row, RowCell, RowIndicator, RowDetail, RowDetailIndicator, RowEdge, RowFilter, RowPreview, Column, ColumnEdge, ColumnButton, ColumnPanel, ColumnFilterButton, GroupPanel, GroupPanelColumn, GroupPanelColumnFilterButton, Footer, RowFooter, MasterDetailsButton, CellButton, FilterPanel, VScrollBar, HScrollBar, ViewCaption, Band, BandPanel }

	public class GridHitInfo : DevExpress.XtraGrid.Views.Base.ViewInfo.BaseHitInfo
	{
		public GridColumn Column { get; set; }
		public int RowHandle { get; set; } = GridControl.InvalidRowHandle;
		public GridHitTest HitTest { get; set; }
		public bool InRowCell => HitTest == GridHitTest.RowCell;
		public bool InRow => HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator || HitTest == GridHitTest.Row;
		public bool InDataRow => InRow && RowHandle >= 0;
		public bool InColumnPanel => HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel || HitTest == GridHitTest.ColumnEdge;
	}

	public class GridRow { public int RowHandle { get; set; } public Rectangle Bounds { get; set; } }
	public class GridDataRowInfo : GridRow { }

	public class GridCellInfo
	{
		public GridColumn Column { get; set; }
		public int RowHandle { get; set; }
		public Rectangle Bounds { get; set; }
		public Rectangle CellValueRect = Rectangle.Empty;
	}

	public class GridColumnsInfo : List<GridColumnInfoArgs>
	{
		public GridColumnsInfo(IEnumerable<GridColumnInfoArgs> items) : base(items) { }
		public GridColumnInfoArgs this[GridColumn column] => this.FirstOrDefault(c => c.Column == column);
	}

	public class GridViewRects { public Rectangle Scroll { get; set; } public Rectangle Rows { get; set; } public Rectangle Client { get; set; } }

	public class GridViewPaintAppearances { public AppearanceObject Row { get; } = new AppearanceObject(); }

	public class GridViewInfo : DevExpress.XtraGrid.Views.Base.ViewInfo.BaseViewInfo
	{
		public GridViewInfo(GridView view) : base(view) { }
		public new GridView View => (GridView)base.View;
		/// <summary>
		/// All three areas are the view info's whole bounds here, whereas DevExpress computes
		/// separate scroll, row and client rectangles.
		/// </summary>
		public GridViewRects ViewRects => new GridViewRects { Scroll = Bounds, Rows = Bounds, Client = Bounds };
		public GridColumnsInfo ColumnsInfo => new GridColumnsInfo(View == null ? new List<GridColumnInfoArgs>() : View.VisibleColumns.Select(c => new GridColumnInfoArgs(c)).ToList());
		public ScrollBarPresence VScrollBarPresence => ScrollBarPresence.Auto;
		public GridViewPaintAppearances PaintAppearance { get; } = new GridViewPaintAppearances();
		public Padding CellPadding { get; set; } = new Padding(2);
		protected virtual int CalcMinRowHeight() => PaintAppearance.Row.Font.Height + 4;
		protected virtual GridCellInfo CalcRowCellDrawInfoCore(GridDataRowInfo ri, GridColumnInfoArgs ci, GridCellInfo cell, GridColumnInfoArgs nextColumn, bool calcEditInfo, GridRow nextRow, bool allowCache, Rectangle cellBounds)
			=> cell ?? new GridCellInfo { Column = ci?.Column, RowHandle = ri?.RowHandle ?? 0, Bounds = cellBounds, CellValueRect = cellBounds };
		protected virtual void CreateCellEditViewInfo(GridCellInfo cell, bool calc) { }
	}
}

namespace DevExpress.XtraGrid.Views.Grid.Handler
{
	using DevExpress.XtraGrid.Views.Grid;

	public class GridHandler : DevExpress.XtraGrid.Views.Base.Handler.BaseViewHandler
	{
		public GridHandler(GridView gridView) : base(gridView) { }
		public new GridView View => (GridView)base.View;
	}
}

namespace DevExpress.XtraGrid.Drawing
{
	public class GridColumnInfoArgs : ObjectInfoArgs
	{
		public GridColumnInfoArgs(GridColumn column) { Column = column; Caption = column?.GetCaption() ?? ""; }
		public GridColumn Column { get; }
		public string Caption { get; set; }
		public Rectangle CaptionRect { get; set; }
		public List<object> InnerElements { get; } = new List<object>();
	}
}

namespace DevExpress.XtraGrid.Menu
{
	using DevExpress.XtraGrid.Views.Grid;

	public class GridViewMenu : DXPopupMenu
	{
		public GridViewMenu(GridView view) { View = view; }
		public GridView View { get; }
		public string Name { get; set; } = "";
	}

	public class GridViewColumnMenu : GridViewMenu
	{
		public GridViewColumnMenu(GridView view) : base(view) { }
		public GridColumn Column { get; set; }
		/// <summary>
		/// Empty in this stub; DevExpress adds the fix-left and fix-right items to the column menu.
		/// </summary>
		public void AddFixedLeftRightPopupMenuItems() { }
	}

	public class GridViewBandMenu : GridViewMenu
	{
		public GridViewBandMenu(Views.BandedGrid.BandedGridView view) : base(view) { }
	}
}

namespace DevExpress.XtraGrid.Localization
{
	public enum GridStringId { PopupFilterCustom, MenuColumnClearSorting, MenuColumnUndo, MenuColumnSortByColumn, MenuColumnGroup, MenuColumnColumnCustomization, MenuColumnSortAscending, MenuColumnSortDescending }

	public class GridLocalizer
	{
		public static GridLocalizer Active { get; set; } = new GridLocalizer();
		/// <summary>
		/// Returns the identifier's own name (MenuColumnClearSorting gives
		/// "MenuColumnClearSorting"), not the English caption that DevExpress's localizer returns.
		/// </summary>
		public virtual string GetLocalizedString(GridStringId id) => id.ToString();
	}
}
