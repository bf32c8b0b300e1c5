/*
 * Extension methods for DevExpress GridView. One repaints a single column's cells in every visible
 * row. The other two save the view's column sort orders as a map keyed by field name and apply
 * them again later.
 */
using System.Collections.Generic;
using System.Linq;
using Castle.Core.Internal;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal static class GridExtensions
    {
        internal static void RefreshColumnCells(this GridView gridView, string columnFieldName)
        {
            if (gridView == null || !gridView.IsVisible || columnFieldName.IsNullOrEmpty())
            {
                return;
            }

            // Columns are matched by FieldName. Hidden columns and unknown names return early, so
            // nothing is repainted.
            var column = gridView.Columns.FirstOrDefault(x => x.FieldName == columnFieldName);

            if (column == null || !column.Visible)
            {
                return;
            }

            // Starting from -1 returns the first visible row index; int.MinValue marks that no
            // visible rows are left.
            for (int i = gridView.GetNextVisibleRow(-1); i != int.MinValue; i = gridView.GetNextVisibleRow(i))
            {
                // The loop runs over visible indexes, which are turned into row handles because
                // RefreshRowCell takes a handle.
                gridView.RefreshRowCell(gridView.GetVisibleRowHandle(i), column);
            }
        }

        public static Dictionary<string, ColumnSortOrder> GetGridViewSortOrder(this GridView gridView)
        {
            // Unsorted columns are left out. ToDictionary throws if two sorted columns share a
            // field name.
            return gridView.Columns.Where(x => x.SortOrder != ColumnSortOrder.None).ToDictionary(x => x.FieldName, x => x.SortOrder);
        }

        public static void SetGridViewSortOrder(this GridView gridView, Dictionary<string, ColumnSortOrder> columnSortOrders)
        {
            // The current sort is left unchanged unless at least one saved field name matches a
            // column. An empty or stale map therefore does not clear the sorting.
            if (columnSortOrders == null || gridView == null || !SortingIsPossible(columnSortOrders, gridView))
            {
                return;
            }

            // All sorting is cleared first, so columns missing from the map end up unsorted.
            gridView.ClearSorting();

            foreach (var columnSort in columnSortOrders)
            {
                var column = gridView.Columns.FirstOrDefault(x => x.FieldName.Equals(columnSort.Key));

                if (column != null)
                {
                    column.SortOrder = columnSort.Value;
                }
            }
        }

        private static bool SortingIsPossible(Dictionary<string, ColumnSortOrder> columnSortOrder, GridView gridView)
        {
            return columnSortOrder != null && columnSortOrder.Any(columnSort => gridView.Columns.ColumnByFieldName(columnSort.Key) != null);
        }
    }
}
