/*
 * Static helpers for DevExpress grid views and tree lists: reading selected or focused rows as
 * typed objects, exporting to Excel, applying a default sort order, changing column visibility,
 * position and lookup sources, working out auto-scroll direction, and adding fix-left/right menu
 * items. An export goes through ExportToExcel, which gets a path from a save dialog or from the
 * caller and hands it to a private ExportToFile. ExportToFile deletes any existing file, shows a
 * wait cursor and switches off focused-row appearance. It then writes xlsx either directly or
 * through an IExcelExporter resolved from ServiceLocator, and the file is opened only when
 * ExportToFile returns true. Each fixing menu item carries a MenuInfo tag, which OnFixedClick uses
 * to apply that item's FixedStyle to a column or a band.
 */
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Utils
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Drawing;
	using System.Linq;
	using System.Windows.Forms;
	using DevExpress.Data;
	using DevExpress.Data.Filtering;
	using DevExpress.Utils;
	using DevExpress.Utils.Menu;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Menu;
	using DevExpress.XtraGrid.Views.BandedGrid;
	using DevExpress.XtraGrid.Views.Base;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraGrid.Views.Grid.ViewInfo;
	using DevExpress.XtraPrinting;
	using DevExpress.XtraTreeList;
	using Fentavex.TypicalManager.Client.Controllers;
	using Fentavex.TypicalManager.Client.Exceptions;
	using Fentavex.TypicalManager.Client.Properties;
	using Fentavex.TypicalManager.Common.UI;
	using Fentavex.TypicalManager.Utils.Extensions;

	public static class GridHelper
	{
		/// <summary>
		/// Field name that SetDefaultGridViewOrder and IsSortingPossibleBySequence look for; when
		/// the column exists and allows sorting, it wins over every configured sort order.
		/// </summary>
		private const string SequenceNumber = "SequenceNumber";
		/// <summary>
		/// Three filter entries; the dialog's FilterIndex is 1-based, so index 1 is the combined
		/// xlsx/xlsm entry.
		/// </summary>
		private const string ExcelFileFilter = "All types (*.xlsx;*.xlsm)|*.xlsx;*.xlsm|Excel (*.xlsx)|*.xlsx;|Excel with macro's (*.xlsm)|*.xlsm";
		private const string ExcelExtension = ".xlsx";
		private const int XlsxFilterIndex = 1;

		/// <summary>
		/// Scans in visible order and returns the first column not marked ReadOnly; returns null
		/// when no column is visible or every visible one is read-only.
		/// </summary>
		public static GridColumn GetFirstEditableColumn(GridView gridView)
		{
			for (int i = 0; i < gridView.VisibleColumns.Count; i++)
			{
				if (!gridView.VisibleColumns[i].OptionsColumn.ReadOnly)
				{
					return gridView.VisibleColumns[i];
				}
			}

			return null;
		}

		/// <summary>
		/// A null control or a focused view that is not a GridView both end in an empty list,
		/// because the cast yields null and the overload treats that as no selection.
		/// </summary>
		public static List<T> GetSelectedRows<T>(GridControl gridControl) where T : class
		{
			if (gridControl == null)
			{
				return new List<T>();
			}

			return GetSelectedRows<T>(gridControl.FocusedView as GridView);
		}

		public static List<T> GetSelectedRows<T>(GridView gridView) where T : class
		{
			int[] rows = gridView?.GetSelectedRows();
			if (rows == null || rows.Length == 0)
			{
				return new List<T>();
			}

			List<T> list = new List<T>(rows.Length);
			// Walks the selected handles from last to first, so the list is in reverse of
			// GetSelectedRows order; a row whose object is not a T reaches AddIfNotNull as null.
			for (int i = rows.Length - 1; i >= 0; i--)
			{
				list.AddIfNotNull(gridView.GetRow(rows[i]) as T);
			}

			return list;
		}

		public static T GetFocusedRow<T>(GridControl gridControl) where T : class
		{
			if (gridControl == null)
			{
				return default(T);
			}

			return GetFocusedRow<T>(gridControl.FocusedView as GridView);
		}

		public static T GetFocusedRow<T>(GridView gridView) where T : class
		{
			return gridView?.GetFocusedRow() as T;
		}

		public static void BestFitGridColumns(GridView gridView)
		{
			gridView.BeginUpdate();
			// Auto width is switched off so that best fit can size columns past the view's width;
			// only the first 50 rows are measured.
			gridView.OptionsView.ColumnAutoWidth = false;
			gridView.BestFitMaxRowCount = 50;
			gridView.BestFitColumns();
			gridView.EndUpdate();
		}

		public static bool CanRemoveColumn(object sender, DragObjectOverEventArgs e)
		{
			// A non-negative drop index is always accepted; a negative one is refused only when a
			// single visible column is left, so the last column cannot be dragged out of the view.
			return e.DropInfo.Index >= 0 || !(((GridView)sender).VisibleColumns.Count == 1);
		}

		public static void ExportToExcel(this GridView gridView, string defaultFileName)
		{
			string fileName = ShowSaveFileDialog(Resources.Excel_SaveDialogCaption, ExcelFileFilter, defaultFileName);
			// The dialog returns an empty string on cancel, which stops the export here.
			if (!FileHelper.NotEmptyPath(fileName))
			{
				return;
			}

			if (GridHelper.ExportToFile(gridView, fileName, false))
			{
				FileHelper.OpenExcelFile(fileName);
			}
		}

		/// <summary>
		/// Uses the caller's path without a dialog; toTemplate selects ExportWithExcelTemplate
		/// instead of the built-in xlsx export.
		/// </summary>
		public static void ExportToExcel(this GridView gridView, string fileName, bool toTemplate)
		{
			if (!FileHelper.NotEmptyPath(fileName))
			{
				return;
			}

			if (GridHelper.ExportToFile(gridView, fileName, toTemplate))
			{
				FileHelper.OpenExcelFile(fileName);
			}
		}

		public static void ExportToExcel(TreeList treeList, string defaultFileName)
		{
			string fileName = ShowSaveFileDialog(Resources.Excel_SaveDialogCaption, ExcelFileFilter, defaultFileName);
			if (!FileHelper.NotEmptyPath(fileName))
			{
				return;
			}

			if (ExportToFile(treeList, fileName))
			{
				FileHelper.OpenExcelFile(fileName);
			}
		}

		/// <summary>
		/// Does nothing for views that are not GridView; otherwise selects handle 0, focuses the
		/// first row and collapses every open detail view.
		/// </summary>
		public static void SetGridFirstRow(this BaseView view)
		{
			if (!(view is GridView gridView))
			{
				return;
			}

			gridView.SelectRow(0);
			gridView.MoveFirst();
			gridView.CollapseAllDetails();
		}

		public static string ShowSaveFileDialog(string title, string filter, string defaultFileName)
		{
			using SaveFileDialog dialog = new();
			dialog.Title = title;
			dialog.FileName = defaultFileName;
			dialog.AddExtension = true;
			dialog.Filter = filter;

			// Cancel gives string.Empty; on OK the name may gain an .xlsx extension through
			// GetFileName.
			return dialog.ShowDialog() == DialogResult.OK ? GetFileName(dialog.FileName, dialog.FilterIndex) : string.Empty;
		}

		/// <summary>
		/// Appends .xlsx only when the current extension, lower-cased, differs from .xlsx and
		/// filter 1 was chosen. Example: "report" with filter 1 becomes "report.xlsx"; "report"
		/// with filter 3 stays "report".
		/// </summary>
		private static string GetFileName(string fileName, int filterIndex)
		{
			return (System.IO.Path.HasExtension(fileName) ? System.IO.Path.GetExtension(fileName)?.ToLower().Trim() : string.Empty) != ExcelExtension && filterIndex ==
				XlsxFilterIndex ? fileName + ExcelExtension : fileName;
		}

		#region GridView сохранение в Excel

		private static bool ExportToFile(TreeList treeList, string fileName)
		{
			// The target file is removed before writing. Only IOException is caught and reported,
			// giving false; any other exception propagates, and the finally block restores the
			// cursor in both cases.
			FileHelper.DeleteFile(fileName);
			var oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				treeList.OptionsPrint.PrintAllNodes = false;
				treeList.OptionsPrint.PrintImages = true;
				bool enableAppearanceFocusedRow = treeList.OptionsSelection.EnableAppearanceFocusedRow;
				treeList.OptionsSelection.EnableAppearanceFocusedRow = false;
				treeList.OptionsPrint.AutoWidth = false;
				treeList.ExportToXlsx(fileName, GetExportOption());
				treeList.OptionsSelection.EnableAppearanceFocusedRow = enableAppearanceFocusedRow;
				return true;
			}
			catch (System.IO.IOException e)
			{
				TmExceptionHandler.ManageException(e);
				return false;
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		private static bool ExportToFile(GridView gridView, string fileName, bool byTemplate)
		{
			FileHelper.DeleteFile(fileName);
			var oldCursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// Detail views and collapsed groups are included in the export output.
				gridView.OptionsPrint.PrintDetails = true;
				gridView.OptionsPrint.ExpandAllGroups = true;
				bool enableAppearanceFocusedRow = gridView.OptionsSelection.EnableAppearanceFocusedRow;
				gridView.OptionsSelection.EnableAppearanceFocusedRow = false;

				if (byTemplate)
				{
					ExportWithExcelTemplate(gridView, fileName);
				}
				else
				{
					gridView.OptionsPrint.AutoWidth = false;
					gridView.ExportToXlsx(fileName, GetExportOption());
				}

				gridView.OptionsSelection.EnableAppearanceFocusedRow = enableAppearanceFocusedRow;
				return true;
			}
			catch (System.IO.IOException e)
			{
				TmExceptionHandler.ManageException(e);
				return false;
			}
			finally
			{
				Cursor.Current = oldCursor;
			}
		}

		/// <summary>
		/// Cells are exported as text in WYSIWYG mode, so the file takes the grid's displayed
		/// layout rather than raw data types.
		/// </summary>
		private static XlsxExportOptionsEx GetExportOption()
		{
			return new XlsxExportOptionsEx(TextExportMode.Text) { ExportType = DevExpress.Export.ExportType.WYSIWYG };
		}

		private static void ExportWithExcelTemplate(GridView gridView, string fileName)
		{
			// Builds a table with one column per visible grid column, named by caption and typed
			// by ColumnType; two visible columns with the same caption make Columns.Add throw a
			// DuplicateNameException.
			var dataTable = new DataTable("Export");
			foreach (GridColumn visibleColumn in gridView.VisibleColumns)
			{
				var dataColumn = dataTable.Columns.Add(visibleColumn.Caption, visibleColumn.ColumnType);
				dataColumn.ReadOnly = visibleColumn.OptionsColumn.ReadOnly;
			}

			// Reads data rows by handle 0 to DataRowCount - 1, so group rows are not copied.
			for (var rowHandle = 0; rowHandle < gridView.DataRowCount; rowHandle++)
			{
				var dataRow = dataTable.NewRow();
				foreach (GridColumn visibleColumn in gridView.VisibleColumns)
				{
					dataRow[visibleColumn.Caption] = gridView.GetRowCellValue(rowHandle, visibleColumn);
				}

				dataTable.Rows.Add(dataRow);
			}

			ServiceLocator.Resolve<IExcelExporter>().ExportData(dataTable, fileName);
		}

		#endregion

		#region Отметка Захваченных записей



		public static void SetInUseSign(CustomColumnDataEventArgs e, string fieldName, bool inUse)
		{
			// Only answers get-data requests for the named unbound column, giving the closed lock
			// image when inUse and the open one otherwise; set-data requests are ignored.
			if (e.IsGetData && e.Column.FieldName == fieldName)
			{
				e.Value = inUse ? Resources.Lock_Closed_16 : Resources.Lock_Open_16;
			}
		}

		#endregion

		#region Сортировка

		public static void SetDefaultGridViewOrder(this GridView gridView, GridController gridController)
		{
			// Order of choice: the SequenceNumber sort when possible; a detail view with no entry
			// in DetailDisplayFields is left unsorted; otherwise the controller's fields with a
			// sort order are applied.
			if (IsSortingPossibleBySequence(gridView))
			{
				gridView.SetGridViewSortOrder(GetSequenceNumberSortingCollection());
				return;
			}

			if (gridView.IsDetailView && !gridController.DetailDisplayFields.ContainsKey(gridView))
			{
				return;
			}

			// Определяем порядок сортировки
			var columnSortOrder = (gridView.IsDetailView ? gridController.DetailDisplayFields[gridView] : gridController.DisplayFields)
				.Where(field => field.SortOrder != ColumnSortOrder.None)
				.ToDictionary(field => field.Name, field => field.SortOrder);
			// ToDictionary throws if two sorted fields share a name.
			gridView.SetGridViewSortOrder(columnSortOrder);
		}

		public static Dictionary<string, ColumnSortOrder> GetSequenceNumberSortingCollection()
		{
			return new Dictionary<string, ColumnSortOrder>
			{
				{ SequenceNumber, ColumnSortOrder.Ascending }
			};
		}

		public static bool IsSortingPossibleBySequence(this GridView gridView)
		{
			var column = gridView?.Columns.ColumnByFieldName(SequenceNumber) as GridColumn;
			// Default counts as allowed here; only an explicit False blocks sorting. The tree list
			// overload below instead requires AllowSort to be true.
			return column != null && column.OptionsColumn.AllowSort != DefaultBoolean.False;
		}

		public static bool IsSortingPossibleBySequence(TreeList treeList)
		{
			var column = treeList?.Columns.ColumnByFieldName(SequenceNumber);
			return column is { OptionsColumn.AllowSort: true };
		}

		#endregion

		public static CriteriaOperator GetOnlyEnabledFilterCriteria(int oid, bool enabled)
		{
			// With enabled true only enabled rows pass; with enabled false and oid 5 the criteria
			// become [Enabled] = true OR [Oid] = 5, so the row with that Oid stays included even
			// when disabled.
			CriteriaOperator result = CriteriaOperator.Parse("[Enabled] = true");
			if (!enabled)
			{
				result = CriteriaOperator.Or(result, CriteriaOperator.Parse("[Oid] = ?", oid));
			}

			return result;
		}

		public static void ChangeColumnVisibility(this GridView gridView, bool visible, string fieldName)
		{
			// Hiding also removes the column from the customization form and the expression
			// editor; an unknown field name changes nothing.
			gridView.BeginUpdate();
			GridColumn column = gridView.Columns.ColumnByFieldName(fieldName);
			if (column != null)
			{
				column.Visible = visible;
				column.OptionsColumn.ShowInCustomizationForm = visible;
				column.OptionsColumn.ShowInExpressionEditor = visible;
			}

			gridView.EndUpdate();
		}

		public static void ChangeLookUpColumnDataSource(this GridView gridView, string fieldName, object dataSource)
		{
			gridView.BeginUpdate();
			try
			{
				// Acts only when the column exists and its editor is a lookup edit; the finally
				// block keeps BeginUpdate and EndUpdate paired.
				if (gridView.Columns.ColumnByFieldName(fieldName)?.ColumnEdit is RepositoryItemLookUpEdit item)
				{
					item.DataSource = dataSource;
				}
			}
			finally
			{
				gridView.EndUpdate();
			}
		}

		public static void ChangeColumnVisibleIndex(GridView gridView, int visibleIndex, string fieldName)
		{
			gridView.BeginUpdate();
			GridColumn column = gridView.Columns.ColumnByFieldName(fieldName);
			if (column != null)
			{
				column.VisibleIndex = visibleIndex;
			}

			gridView.EndUpdate();
		}
		#region AutoScroll

		/// <summary>
		/// Возвращает направление прокрутки
		/// </summary>
		public static int GetAutoScrollStep(GridView view, Point point)
		{
			// Returns -1 to scroll up, 1 to scroll down and 0 for no scroll; a null view or a
			// hidden vertical scrollbar gives 0.
			if (view == null)
			{
				return 0;
			}

			if (view.GetViewInfo() is GridViewInfo { VScrollBarPresence: ScrollBarPresence.Hidden })
			{
				return 0;
			}

			return GetCalculatedScrollStep(view.CalcHitInfo(point), view, point);
		}

		private static int GetCalculatedScrollStep(GridHitInfo hitInfo, GridView view, Point point)
		{
			// Row-like hits use the edge-band rule in CalculateScrollStop; any hit type not listed
			// gives 0.
			switch (hitInfo.HitTest)
			{
				case GridHitTest.Row:
				case GridHitTest.RowIndicator:
				case GridHitTest.RowCell:
				case GridHitTest.RowDetail:
				case GridHitTest.RowFilter:
					return CalculateScrollStop(view, point, hitInfo);
				case GridHitTest.Empty:
					// In empty space the point scrolls towards the nearer edge of the scroll area,
					// with ties going down. Example: top 100, bottom 500, Y 350 gives 250 >= 150,
					// so 1.
					Rectangle scrollBounds = ((GridViewInfo)view.GetViewInfo()).ViewRects.Scroll;
					return point.Y - scrollBounds.Top >= scrollBounds.Bottom - point.Y ? 1 : -1;
				default:
					return 0;
			}
		}

		/// <summary>
		/// Uses 60-pixel bands inside the view's top and bottom edges. Example with top 0 and
		/// bottom 400: Y 30 gives -1 if the view is already scrolled; Y 200 gives 0; Y 370 gives 1
		/// unless the last row is reached.
		/// </summary>
		private static int CalculateScrollStop(GridView view, Point point, GridHitInfo hitInfo)
		{
			Rectangle rect = view.ViewRect;
			if (point.Y < rect.Top + 60 && point.Y > rect.Top && view.TopRowIndex != 0)
			{
				return -1;
			}

			if (point.Y <= rect.Bottom - 60 || point.Y >= rect.Bottom)
			{
				return 0;
			}

			if (view.IsLastRow || hitInfo.RowHandle == view.DataRowCount - 1)
			{
				return 0;
			}

			return 1;
		}

		#endregion

		public static bool GridHitTestIsInRow(this GridHitTest hitTest)
		{
			// True for Row, RowCell and RowDetail hits; every other hit type gives false.
			switch (hitTest)
			{
				case GridHitTest.RowCell:
				case GridHitTest.RowDetail:
					return true;
				default: return hitTest == GridHitTest.Row;
			}
		}

		public static void SetColumnCaptions(GridView view, List<GridField> fields)
		{
			if (view == null || fields == null || fields.IsNullOrEmpty())
			{
				return;
			}

			// Columns are matched to fields by FieldName against Name; unmatched columns keep
			// their caption, and a caption is assigned only when it differs.
			foreach (GridColumn column in view.Columns)
			{
				var field = fields.FirstOrDefault(x => x.Name == column.FieldName);
				if (field is null)
				{ continue; }
				if (column.Caption != field.ColumnHeader)
				{
					column.Caption = field.ColumnHeader;
				}
			}
		}

		#region Методы фиксации колонок

		public static void AddFixedLeftRightPopupMenuItems(GridViewColumnMenu menu)
		{
			// Banded columns get no items here; the band overload covers them.
			if (menu?.Column == null || menu.Column is BandedGridColumn)
			{
				return;
			}

			string noneCaption = Resources.Caption_MenuItem_NotFixed;
			string leftCaption = Resources.Caption_MenuItem_LeftFixed;
			string rightCaption = Resources.Caption_MenuItem_RightFixed;
			Image noneImage = Resources.Fixed_Column_None;
			Image leftImage = Resources.Fixed_Column_Left;
			Image rightImage = Resources.Fixed_Column_Right;
			// Adds None, Left and Right items in that order; only None starts a new menu group,
			// and the item matching the current Fixed value is shown checked.
			menu.Items.Add(CreateCheckItem(noneCaption, menu.Column, FixedStyle.None, noneImage, true));
			menu.Items.Add(CreateCheckItem(leftCaption, menu.Column, FixedStyle.Left, leftImage, false));
			menu.Items.Add(CreateCheckItem(rightCaption, menu.Column, FixedStyle.Right, rightImage, false));
		}

		public static void AddFixedLeftRightPopupMenuItems(GridViewBandMenu menu, GridBand band)
		{
			if (menu == null || band == null)
			{
				return;
			}

			string noneCaption = Resources.Caption_MenuItem_NotFixed;
			string leftCaption = Resources.Caption_MenuItem_LeftFixed;
			string rightCaption = Resources.Caption_MenuItem_RightFixed;
			System.Drawing.Image noneImage = Resources.Fixed_Column_None;
			System.Drawing.Image leftImage = Resources.Fixed_Column_Left;
			System.Drawing.Image rightImage = Resources.Fixed_Column_Right;
			menu.Items.Add(GridHelper.CreateCheckItem(noneCaption, band, FixedStyle.None, noneImage, true));
			menu.Items.Add(GridHelper.CreateCheckItem(leftCaption, band, FixedStyle.Left, leftImage, false));
			menu.Items.Add(GridHelper.CreateCheckItem(rightCaption, band, FixedStyle.Right, rightImage, false));
		}

		private static DXMenuCheckItem CreateCheckItem(string caption, GridBand band, FixedStyle style, Image image, bool beginGroup)
		{
			DXMenuCheckItem result = new DXMenuCheckItem(caption, band.Fixed == style, image, OnFixedClick);
			if (beginGroup)
			{
				result.BeginGroup = true;
			}

			result.Tag = new MenuInfo(band, style);
			return result;
		}

		private static DXMenuCheckItem CreateCheckItem(string caption, GridColumn column, FixedStyle style, Image image, bool beginGroup)
		{
			DXMenuCheckItem result = new DXMenuCheckItem(caption, column.Fixed == style, image, OnFixedClick);
			if (beginGroup)
			{
				result.BeginGroup = true;
			}

			result.Tag = new MenuInfo(column, style);
			return result;
		}

		/// <summary>
		/// The clicked item's MenuInfo tag holds the target and the style; items without one are
		/// ignored.
		/// </summary>
		private static void OnFixedClick(object sender, EventArgs e)
		{
			if (sender is DXMenuItem item)
			{
				if (item.Tag is MenuInfo info)
				{
					info.SetFixedStyle(info.Style);
				}
			}
		}

		/// <summary>
		/// Holds either a column or a band, depending on the constructor used; SetFixedStyle writes
		/// only to the one that is set.
		/// </summary>
		private class MenuInfo
		{
			private readonly GridColumn fColumn;
			private readonly GridBand fBand;
			public readonly FixedStyle Style;

			public MenuInfo(GridColumn column, FixedStyle style)
			{
				fColumn = column;
				Style = style;
			}

			public MenuInfo(GridBand band, FixedStyle style)
			{
				fBand = band;
				Style = style;
			}

			public void SetFixedStyle(FixedStyle style)
			{
				if (fColumn != null)
				{
					fColumn.Fixed = style;
				}

				if (fBand != null)
				{
					fBand.Fixed = style;
				}
			}
		}

		#endregion

		internal static IEnumerable<T> GetObjectToProcess<T>(GridView view, bool selectedOnly)
		{
			if (view == null)
			{
				return Enumerable.Empty<T>();
			}

			List<int> rowHandles = new List<int>();
			// Selected handles are sorted by visible index so objects come out in on-screen order
			// rather than selection order.
			if (selectedOnly)
			{
				rowHandles.AddRange(view.GetSelectedRows());
				rowHandles = view.GetSelectedRows().OrderBy(view.GetVisibleIndex).ToList();
			}
			else
			{
				// Without selection, every visible row is taken, group rows included;
				// GetRowsObjects expands those groups.
				for (int i = 0; i < view.RowCount; i++)
				{
					rowHandles.Add(view.GetVisibleRowHandle(i));
				}
			}

			return GetObjectToProcess<T>(view, rowHandles);
		}

		private static IEnumerable<T> GetObjectToProcess<T>(GridView view, IReadOnlyCollection<int> rowHandles)
		{
			var result = new List<T>(rowHandles.Count);
			foreach (int handle in rowHandles)
			{
				GetRowsObjects(view, handle, result);
			}

			// Distinct drops repeats, such as an object reached both through a selected group and
			// through its own selected row.
			return result.Distinct().ToList();
		}

		private static void GetRowsObjects<T>(GridView view, int rowHandle, ICollection<T> collection)
		{
			// Group rows contribute no object themselves; recursion descends through nested groups
			// down to data rows, and rows whose object is not a T are skipped.
			if (view.IsGroupRow(rowHandle))
			{
				int childCount = view.GetChildRowCount(rowHandle);
				for (int i = 0; i < childCount; i++)
				{
					int childHandle = view.GetChildRowHandle(rowHandle, i);
					GetRowsObjects(view, childHandle, collection);
				}

				return;
			}

			if (view.GetRow(rowHandle) is T target)
			{
				collection.Add(target);
			}
		}
	}

}
