/*
 * Remembers and re-applies a grid view's display state around a change that rebuilds its rows:
 * expanded groups, selected rows, the focused row and how far that row sits below the top.
 * SaveViewInfo records each part enabled in Options into this instance's fields, and LoadViewInfo
 * reads them back, so both must run on the same instance, saving before the change and loading
 * after it. Expanded groups are stored by grouping value and level. Selected and focused rows are
 * stored by row handle and level, and on load a row that no longer matches is walked up to its
 * parent group or back to an earlier row. The static ApplyDefaultDisplaySettings methods are
 * separate and only set column filter options.
 */
using System.Collections.Generic;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Utils;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal class GridLayoutHelper
    {
        public GridLayoutHelper()
        {
            Options = new GridLayoutOptions();
        }

        /// <summary>
        /// A null options argument keeps the default options created by the chained constructor.
        /// </summary>
        public GridLayoutHelper(GridLayoutOptions options) : this()
        {
            if (options != null)
            {
                Options = options;
            }
        }

        /// <summary>
        /// For expanded groups Id holds a grouping value; for selected and focused rows it holds a
        /// row handle. ParentHandle is filled only for the focused row.
        /// </summary>
        private struct GridRowInfo
        {
            public object Id;
            public int level;
            public int ParentHandle;
        }

        public GridLayoutOptions Options { get; }

        private GridRowInfo FocusedRowHandle;
        private readonly List<GridRowInfo> ExpandedGroupList = new List<GridRowInfo>();
        private readonly List<GridRowInfo> SelectedRowList = new List<GridRowInfo>();
        /// <summary>
        /// Offset of the focused row below the top visible row; it stays -1 until SaveVisibleIndex
        /// runs.
        /// </summary>
        private int visibleRowIndex = -1;

        internal void SaveViewInfo(GridView view)
        {
            // Clearing first keeps a repeated save from adding to the rows of an earlier one.
            ExpandedGroupList.Clear();
            SelectedRowList.Clear();
            if (Options.ExpandedGroups)
            {
                SaveExpandedGroupColumns(view);
            }
            if (Options.SelectedRows)
            {
                SaveSelectedRows(view);
            }
            if (Options.FocusedRow)
            {
                SaveFocusedRow(view);
            }
            if (Options.VisibleRows)
            {
                SaveVisibleIndex(view);
            }
        }

        internal void LoadViewInfo(GridView view)
        {
            // Groups are restored first because the selection and focus lookups below test visible
            // indexes, which depend on which groups are expanded. Focus is restored before the
            // scroll offset, which is measured from the restored focused row.
            if (Options.ExpandedGroups)
            {
                LoadExpanedGroupColumns(view);
            }
            if (Options.SelectedRows)
            {
                LoadSelectedRows(view);
            }
            else
            {
                // Without a saved selection, the current selection is dropped rather than kept.
                view.ClearSelection();
            }
            if (Options.FocusedRow)
            {
                LoadFocesedRow(view);
            }
            if (Options.VisibleRows)
            {
                LoadVisibleIndex(view);
            }
        }

        private void SaveExpandedGroupColumns(GridView view)
        {
            // prevent bug where row handles starts with -2147483647
            if (view.GroupedColumns.Count == 0)
            {
                return;
            }
            // Group row handles are negative and count down from -1; the loop stops at the first
            // handle the view rejects.
            for (int i = -1; i > int.MinValue; --i)
            {
                if (!view.IsValidRowHandle(i)) { break; }

                if (view.GetRowExpanded(i))
                {
                    var rowInfo = new GridRowInfo();
                    // A group is identified by the value its first data row holds in the grouping
                    // column of the group's level. For example, a level-1 group row -3 is stored
                    // as level 1 plus the value of GroupedColumns[1] in its first data row.
                    int rowHandle = view.GetDataRowHandleByGroupRowHandle(i);
                    rowInfo.level = view.GetRowLevel(i);
                    rowInfo.Id = view.GetRowCellValue(rowHandle, view.GroupedColumns[rowInfo.level]);
                    ExpandedGroupList.Add(rowInfo);
                }
            }
        }

        private void LoadExpanedGroupColumns(GridView view)
        {
            // prevent bug where row handles starts with -2147483647
            if (view.GroupedColumns.Count == 0)
            {
                return;
            }
            view.BeginUpdate();
            // Fold all groups
            try
            {
                // Every group is collapsed and then only the saved ones are reopened; BeginUpdate
                // and EndUpdate keep the view from redrawing at each step.
                view.CollapseAllGroups();
                foreach (var rowInfo in ExpandedGroupList)
                {
                    ExpandRowByGridRowInfo(view, rowInfo);
                }
            }
            finally
            {
                view.EndUpdate();
            }
        }

        private void ExpandRowByGridRowInfo(GridView view, GridRowInfo rowInfo)
        {
            // Searches from data row 0 for the first row holding the saved value in the grouping
            // column of that level. int.MinValue means no row has it, and the group is skipped.
            int rowHandle = view.LocateByValue(0, view.GroupedColumns[rowInfo.level], rowInfo.Id);
            if (rowHandle != int.MinValue)
            {
                int parentRow = FindParentRowHandle(view, rowInfo, rowHandle);
                // The found data row's ancestor at the saved level is the group to expand. The
                // final false argument expands only that group, not its child groups.
                view.SetRowExpanded(parentRow, true, false);
            }
        }

        /// <summary>
        /// Climbs parent handles from rowHandle until it reaches a row at the saved level, or
        /// int.MinValue when no such ancestor exists.
        /// </summary>
        private int FindParentRowHandle(GridView view, GridRowInfo rowInfo, int rowHandle)
        {
            int parentRow = view.GetParentRowHandle(rowHandle);
            while (view.GetRowLevel(parentRow) != rowInfo.level && parentRow != int.MinValue)
            {
                parentRow = view.GetParentRowHandle(parentRow);
            }
            return parentRow;
        }

        private void SaveSelectedRows(GridView view)
        {
            int[] selectedRows = view.GetSelectedRows();
            if (selectedRows == null)
            {
                return;
            }

            foreach (int rowHandle in selectedRows)
            {
                var rowInfo = new GridRowInfo();
                int tmpRowHandle = rowHandle;
                // The level is taken from the original handle, so a selected group row can be
                // found again by climbing up from its data row.
                rowInfo.level = view.GetRowLevel(rowHandle);
                if (rowHandle < 0)
                {
                    // A group row handle is replaced by its data row handle, so every stored Id is
                    // a data row handle that GetRowHandleToSelect climbs back from.
                    tmpRowHandle = view.GetDataRowHandleByGroupRowHandle(rowHandle);
                }
                rowInfo.Id = tmpRowHandle;
                SelectedRowList.Add(rowInfo);
            }
        }

        private void SaveFocusedRow(GridView view)
        {
            // ParentHandle records the group holding the focused row, so on load a neighbour in
            // the same group can be preferred.
            var rowInfo = new GridRowInfo
            {
                Id = view.FocusedRowHandle,
                level = view.GetRowLevel(view.FocusedRowHandle),
                ParentHandle = view.GetParentRowHandle(view.FocusedRowHandle)
            };
            FocusedRowHandle = rowInfo;
        }

        private void LoadSelectedRows(GridView view)
        {
            // BeginSelection and EndSelection batch the changes into one selection update, and
            // ClearSelection makes the saved rows the only selected ones.
            view.BeginSelection();
            try
            {
                view.ClearSelection();
                foreach (var rowInfo in SelectedRowList)
                {
                    SelectRowByRowInfo(view, rowInfo, false);
                }
            }
            finally
            {
                view.EndSelection();
            }
        }

        private void LoadFocesedRow(GridView view)
        {
            view.BeginSelection();
            try
            {
                SelectRowByRowInfo(view, FocusedRowHandle, true);
            }
            finally
            {
                view.EndSelection();
            }
        }

        private void SelectRowByRowInfo(GridView view, GridRowInfo info, bool isFocusedRowHandle)
        {
            // Focus and selection use different lookups: selection needs the exact saved row,
            // while focus falls back to a nearby row.
            int handle = isFocusedRowHandle ? GetRowHandleToFocus(view, info) : GetRowHandleToSelect(view, info);
            if (handle == int.MinValue)
            {
                return; // no rows matched
            }
            // A focused row is also added to the selection when it is not in it yet, so focus and
            // selection agree.
            if (isFocusedRowHandle)
            {
                view.FocusedRowHandle = handle;
                if (!view.IsRowSelected(handle))
                {
                    view.SelectRow(handle);
                }
            }
            else
            {
                view.SelectRow(handle);
            }
        }

        private int GetRowHandleToSelect(GridView view, GridRowInfo info)
        {
            // Id always holds an int here, because SaveSelectedRows stores row handles.
            int rowHandle = (int)info.Id;
            if (rowHandle != int.MinValue)
            {
                // A saved group row was stored as its first data row, which sits at a deeper
                // level, so the ancestor at the saved level is looked up. For example, data row 4
                // saved at level 0 climbs to its top-level group row.
                if (view.GetRowLevel(rowHandle) != info.level)
                {
                    rowHandle = FindParentRowHandle(view, info, rowHandle);
                }
            }
            // Rows inside collapsed groups, and handles that no longer exist, have no visible
            // index and are skipped.
            if (view.GetVisibleIndex(rowHandle) == -1)
            {
                return int.MinValue; // not matched
            }
            return rowHandle;
        }

        private int GetRowHandleToFocus(GridView view, GridRowInfo info)
        {
            const int NoVisibleRows = -1;
            int rowHandle = (int)info.Id;
            int tmpRowHandle = rowHandle;

            // try going to a 'previous' row
            if (view.GroupedColumns.Count > 0 && tmpRowHandle >= 0)
            {
                while (!ValidRowhandleForFocus(view, tmpRowHandle, info.ParentHandle) && tmpRowHandle >= 0)
                {
                    tmpRowHandle--;
                }
            }

            // find previous visible row
            while (view.GetVisibleIndex(tmpRowHandle) == NoVisibleRows && tmpRowHandle >= 0)
            {
                tmpRowHandle--;
            }

            // If stepping back ran past row 0 from a data row, or the result is still hidden,
            // focus goes to the saved row's parent instead.
            if ((rowHandle >= 0 && tmpRowHandle < 0) || view.GetVisibleIndex(tmpRowHandle) == NoVisibleRows)
            {
                rowHandle = view.GetParentRowHandle(rowHandle);
            }
            else
            {
                rowHandle = tmpRowHandle;
            }
            return rowHandle;
        }

        /// <summary>
        /// A candidate qualifies only when it is visible and its parent handle equals the one saved
        /// with the focused row.
        /// </summary>
        private bool ValidRowhandleForFocus(GridView view, int rowHandle, int ParentHandle)
        {
            const int RowHandleNoMatch = -1;
            if (view.GetVisibleIndex(rowHandle) == RowHandleNoMatch)
            {
                return false;
            }
            if (view.GetParentRowHandle(rowHandle) != ParentHandle)
            {
                return false;
            }
            return true;
        }

        private void SaveVisibleIndex(GridView view)
        {
            // For example, a focused row at visible index 25 with top row 20 stores 5.
            visibleRowIndex = view.GetVisibleIndex(view.FocusedRowHandle) - view.TopRowIndex;
        }

        private void LoadVisibleIndex(GridView view)
        {
            view.MakeRowVisible(view.FocusedRowHandle,
                true);
            // Keeps the restored focused row at the same distance below the top. For example, an
            // offset of 5 with the row now at visible index 30 sets TopRowIndex to 25.
            view.TopRowIndex = view.GetVisibleIndex(view.FocusedRowHandle) - visibleRowIndex;
        }

        internal static void ApplyDefaultDisplaySettings(GridView view)
        {
            Argument.CheckNotNull(view, "view");
            foreach (GridColumn col in view.Columns)
            {
                ApplyDefaultDisplaySettings(col);
            }
        }

        internal static void ApplyDefaultDisplaySettings(GridColumn column)
        {
            // Columns filter on the shown text rather than the underlying value, users may switch
            // that mode, and input in the auto filter row applies at once.
            column.FilterMode = ColumnFilterMode.DisplayText;
            column.OptionsFilter.AllowFilterModeChanging = DefaultBoolean.True;
            column.OptionsFilter.ImmediateUpdateAutoFilter = true;
        }
    }
}
