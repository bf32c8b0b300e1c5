/*
 * Adds a clickable refresh image to the header of a grid's in-use column and serves that column's
 * values from a cache keyed by each row object's GlobalId. AddRefreshButton wires mouse, editor
 * and filter events on the view. A click on the image, or a non-empty filter on the unbound in-use
 * column, evaluates the in-use state of every row under a cancellable progress dialog and fills
 * the cache. UpdateInUseState then reads the cache. Outside a refresh and without an active
 * filter, rows not yet cached yield null, so the costly evaluation runs only on demand.
 */
namespace Fentavex.TypicalManager.Client.UserControls.ColumnHeaderButton {
    using Components.FentavexCheckEdit;
    using Components.GridControl;
    using DevExpress.Office.Drawing;
    using DevExpress.Utils;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using Interface.BusinessLayer.Attribute;
    using Interface.BusinessLayer.BusinessObject;
    using Interface.BusinessLayer.Basic;
    using Interface.Enum;
    using Interfaces;
    using JetBrains.Annotations;
    using Common.UI.Controller;
    using Common.UI.Enums;
    using Common.UI.Events;
    using Common.UI.Interfaces;
    using Common.UI.Interfaces.UserControls;
    using Utils;
    using LocalResources = Properties.Resources;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;

    public sealed partial class GridColumnRefreshInUseExtender : IGridColumnRefreshInUseExtender {
        #region Fields
        /// <summary>
        /// True only while DoRefreshOperation runs; during that time the cache lookup evaluates
        /// rows even when the request is not forced.
        /// </summary>
        private bool fGetDataInProgress;
        /// <summary>
        /// Set by the progress dialog's cancel callback and checked before each item; reset at the
        /// start of every refresh.
        /// </summary>
        private bool fRefreshActionCanceled;
        /// <summary>
        /// The last view passed to AddRefreshButton that has an in-use column; the filter handler
        /// works on this view only.
        /// </summary>
        private GridView fGridView;
        /// <summary>
        /// In-use state per GlobalId. A null entry is a cached result, for example for a non-root
        /// library product, and is returned as is. A header click clears the cache, but a filter
        /// change does not.
        /// </summary>
        private readonly Dictionary<Guid, bool?> fInUseDictionary = new Dictionary<Guid, bool?>();
        #endregion

        void IGridColumnRefreshInUseExtender.AddRefreshButton([NotNull] IBaseGridUC baseGridUC) => AddRefreshButton(baseGridUC.GridView);
        void IGridColumnRefreshInUseExtender.AddRefreshButton([NotNull] IBaseTreeViewUC baseTreeViewUC) => AddRefreshButton(baseTreeViewUC.GridView);

        private void AddRefreshButton(GridView gridView) {
            // SingleOrDefault throws if more than one column carries the in-use caption. With
            // none, the view is left untouched and fGridView keeps its earlier value.
            var column = gridView.Columns.Where(x => x.Caption == LocalResources.Gridheader_InUse).SingleOrDefault();
            if (column == null) {
                return;
            }

            fGridView = gridView;
            column.Image = LocalResources.Update_in_use;

            gridView.MouseUp += GridViewMouseUp;
            gridView.MouseMove += GridViewMouseMove;
            gridView.MouseLeave += GridViewMouseLeave;
            gridView.CustomRowCellEdit += CustomRowCellEdit;
            gridView.ColumnFilterChanged += OnColumnFilterChanged;
        }

        private void OnColumnFilterChanged(object sender, EventArgs e) {
            // Single throws if the view has no column with this field name, or more than one.
            var unboundInUseColumn = fGridView.Columns.Single(c => c.FieldName == "UnboundInUse");
            var filterString = unboundInUseColumn.FilterInfo.FilterString;
            if (filterString == string.Empty) {
                return;
            }

            var allRows = GetAllObject(fGridView);
            // Forced evaluation fills the cache so the filter compares real values instead of
            // null. Rows already cached are not evaluated again because the cache is not cleared
            // here.
            DoRefreshOperation(allRows, x => GetInUse(x, isForced : true));
            fGridView.RefreshData();
        }

        void IGridColumnRefreshInUseExtender.UpdateInUseState(CustomColumnDataEventArgs e) {
            if (!e.IsGetData) {
                return;
            }

            // Forcing applies only to the in-use column while it has a filter, so filtered rows
            // are computed rather than returned as null.
            var isForced = e.Column.Caption == LocalResources.Gridheader_InUse && e.Column.FilterInfo.FilterString != string.Empty;
            e.Value = GetInUse(e.Row, isForced);
        }

        private void GridViewMouseUp(object sender, MouseEventArgs e) {
            var gridView = sender as FentavexGridView;
            if (gridView == null) {
                return;
            }

            // The click must hit the in-use column header and fall inside its image; any other
            // click falls through to the grid.
            var hitInfo = gridView.CalcHitInfo(e.Location);
            if (!IsInUseColumnPosition(hitInfo) || !IsRefreshButtonPosition(hitInfo.Column, gridView, e.Location)) {
                return;
            }

            // Clearing first makes the click a full refresh: every row is evaluated again,
            // including rows whose cached result was null.
            fInUseDictionary.Clear();

            var allRows = GetAllObject(gridView);
            DoRefreshOperation(allRows, x => GetInUse(x, isForced : true));

            // BeginSort and EndSort bracket the cell refresh, so the view re-sorts once after all
            // in-use cells have their new values.
            gridView.BeginSort();
            gridView.RefreshColumnCells(hitInfo.Column.FieldName);
            gridView.EndSort();

            // Marking the event handled keeps the view from treating the image click as an
            // ordinary header click.
            DXMouseEventArgs.GetMouseArgs(e).Handled = true;
        }

        /// <summary>
        /// The finally block closes the dialog and clears fGetDataInProgress on completion, on
        /// cancellation and on an exception alike.
        /// </summary>
        private void DoRefreshOperation<T>(IList<T> collection, Action<T> refreshAction) {
            try {
                fGetDataInProgress = true;
                fRefreshActionCanceled = false;
                DialogProgressController.Instance.ShowFormWithCancel(WaitAction.FormatAllValue, OnCancelRefreshOperation);
                var progressMax = collection.Count;
                var progressValue = 0;
                foreach (var item in collection) {
                    // Cancellation is checked before each item, so the current item finishes
                    // first, and items done so far stay cached.
                    if (fRefreshActionCanceled) {
                        return;
                    }

                    refreshAction.Invoke(item);
                    // The pre-increment reports items done so far: for 3 items the dialog shows 1
                    // of 3, then 2 of 3, then 3 of 3.
                    DialogProgressController.Instance.SetText(++progressValue, progressMax, WaitAction.FormatAllValue, LocalResources.Caption_InUseData);
                }
            } finally {
                DialogProgressController.Instance.CloseForm();
                fGetDataInProgress = false;
            }
        }

        /// <summary>
        /// While the pointer moves with no button held and no editor open, the refresh image on the
        /// in-use header is restored. The reference comparison avoids reassigning an image that is
        /// already set.
        /// </summary>
        private void GridViewMouseMove(object sender, MouseEventArgs e) {
            var gridView = sender as GridView;
            if (gridView == null || gridView.IsEditing || e.Button != MouseButtons.None) {
                return;
            }

            var column = gridView.Columns.SingleOrDefault(column => column.Caption == LocalResources.Gridheader_InUse);
            if (column != null && column.Image != LocalResources.Update_in_use) {
                column.Image = LocalResources.Update_in_use;
            }
        }

        private void GridViewMouseLeave(object sender, EventArgs e) {
            var gridView = sender as GridView;
            if (gridView == null || gridView.IsEditing) {
                return;
            }

            var column = gridView.Columns.SingleOrDefault(column => column.Caption == LocalResources.Gridheader_InUse);
            if (column == null) {
                return;
            }

            column.Image = LocalResources.Update_in_use;
        }

        private List<int> GetAllRowIndexes(GridView gridView) {
            var indexes = new List<int>();
            // Yields 0 through RowCount - 1; a RowCount of 3 gives [0, 1, 2].
            for (var index = 0; index < gridView.RowCount; index++) {
                indexes.Add(index);
            }

            return indexes;
        }

        private bool? GetInUse(object rowObject, bool isForced) {
            // Cases are tried from top to bottom, so an object implementing several of these
            // interfaces uses the first match. Any other row type throws NotSupportedException.
            switch (rowObject) {
                case IAttributeBase pcmAttribute:
                    return GetInUse(pcmAttribute.GlobalId, () => pcmAttribute.InUse, isForced);
                case IModuleBase module:
                    return GetInUse(module.GlobalId, () => module.InUse, isForced);
                case ITypicalBase typical:
                    return GetInUse(typical.GlobalId, () => typical.InUse, isForced);
                case IValueSet valueSet:
                    return GetInUse(valueSet.GlobalId, () => valueSet.InUse, isForced);
                case IAttributeLookUpItemList lookUpItem:
                    return GetInUse(lookUpItem.GlobalId, () => lookUpItem.InUse, isForced);
                case ILibraryProduct libraryProduct:
                    // Only root library products report InUse. Other products resolve to null,
                    // which is cached like any other result.
                    return GetInUse(libraryProduct.GlobalId, () => libraryProduct.IsRoot ? libraryProduct.InUse : (bool?)null, isForced);
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// The cache is checked first, and a cached null counts as a hit. On a miss, the value is
        /// evaluated and stored only when forced or during a refresh; otherwise null is returned
        /// uncached, so a later forced call still evaluates the row.
        /// </summary>
        private bool? GetInUse(Guid itemId, Func<bool?> isInUse, bool isForced) {
            if (fInUseDictionary.TryGetValue(itemId, out var result)) {
                return result;
            }

            if (fGetDataInProgress || isForced) {
                var isUsed = isInUse.Invoke();
                fInUseDictionary.Add(itemId, isUsed);
                return isUsed;
            }

            return null;
        }

        private bool IsInUseColumnPosition(GridHitInfo hitInfo)
            => hitInfo != null && hitInfo.HitTest == GridHitTest.Column && hitInfo.Column.Caption == LocalResources.Gridheader_InUse;

        /// <summary>
        /// The image rectangle is the column header bounds offset by the image bounds, rounded to
        /// ints. Example: a header at (100, 0) and image bounds (4, 2, 16, 16) give the rectangle
        /// (104, 2, 16, 16), so a click at (110, 10) hits and one at (90, 10) misses.
        /// </summary>
        private bool IsRefreshButtonPosition(GridColumn column, GridView gridView, Point point) {
            if (!(gridView.GetViewInfo() is GridViewInfo viewInfo)) {
                return false;
            }

            var columnBounds = viewInfo.ColumnsInfo[column].Bounds;
            var imageBounds = column.Image.GetImageBounds();
            var rectX = (int)Math.Round(columnBounds.X + imageBounds.X);
            var rectY = (int)Math.Round(columnBounds.Y + imageBounds.Y);

            var rect = new Rectangle(rectX, rectY, (int)Math.Round(imageBounds.Width), (int)Math.Round(imageBounds.Height));
            return rect.Contains(point);
        }

        private void CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e) {
            // Applies only to the unbound in-use column when it uses the custom check editor.
            if (e.Column.FieldName != nameof(FentavexGridView.UnboundInUse) || !(e.RepositoryItem is RepositoryItemFentavexCheckEdit edit)) {
                return;
            }

            // Filtering goes by value. The check box shows a closed lock when checked, an open
            // lock when unchecked and a minus in the grayed state.
            e.Column.FilterMode = ColumnFilterMode.Value;
            edit.CheckBoxOptions.Style = CheckBoxStyle.Custom;
            edit.ImageOptions.ImageChecked = LocalResources.Lock_Closed_16;
            edit.ImageOptions.ImageUnchecked = LocalResources.Lock_Open_16;
            edit.ImageOptions.ImageGrayed = LocalResources.minus_black_16;
        }

        private void OnCancelRefreshOperation(object sender, EventArgs e) {
            // The cancellation is reported back through the arguments when they are
            // CancelStatusEventArgs.
            if (e is CancelStatusEventArgs cancelArgs) {
                cancelArgs.Status = CancelStatus.Canceled;
            }

            // DoRefreshOperation sees this flag and stops before its next item.
            fRefreshActionCanceled = true;
        }
    }
}
