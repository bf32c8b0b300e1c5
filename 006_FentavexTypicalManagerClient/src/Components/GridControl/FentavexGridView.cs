/*
 * Grid view that shares its state with sibling views of the same FentavexGridControl. A sync is
 * triggered here after a custom column filter is applied, and by FentavexGridHandler after a
 * row-indicator click. Each sync copies this view's state into every other non-main grid view
 * bound to the same data source type. A flag on the grid control blocks re-entry while a pass
 * runs. The grid-bound constructor also sets the focused, selected and hidden-selection row
 * colours from the shared appearance.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Fentavex.TypicalManager.Client.Components.GridControl
{
    public class FentavexGridView : GridView, IFentavexGridView
    {
        /// <summary>
        /// Field name of the unbound in-use column that the display field builders add.
        /// </summary>
        public const string UnboundInUse = "UnboundInUse";

        /// <summary>
        /// Leaves the default row appearance; only the grid-bound constructor applies the shared
        /// colours.
        /// </summary>
        public FentavexGridView()
        {

        }

        public FentavexGridView(DevExpress.XtraGrid.GridControl grid)
            : base(grid)
        {
            Appearance.FocusedRow.BackColor = GuiSupport.Appearance.ItemSelectedColor;
            Appearance.FocusedRow.ForeColor = GuiSupport.Appearance.FontColor;
            Appearance.SelectedRow.BackColor = GuiSupport.Appearance.ItemSelectedColor;
            Appearance.SelectedRow.ForeColor = GuiSupport.Appearance.FontColor;
            Appearance.HideSelectionRow.BackColor = GuiSupport.Appearance.ItemSelectedColor;
            Appearance.HideSelectionRow.ForeColor = GuiSupport.Appearance.FontColor;
        }

        protected override string ViewName => "FentavexGridView";

        protected override void ApplyColumnFilter(GridColumn column, FilterItem listBoxItem)
        {
            base.ApplyColumnFilter(column, listBoxItem);
            if (listBoxItem == null)
                return;

            // Only the custom filter choice triggers a sync, matched against its current localized
            // text; a null item has already returned above.
            if (listBoxItem.Text == GridLocalizer.Active.GetLocalizedString(GridStringId.PopupFilterCustom))
                CustomSynchronize();
        }

        /// <summary>
        /// Pushes this view's state to the other grid views of the same FentavexGridControl.
        /// </summary>
        public void CustomSynchronize()
        {
            // Only views hosted by a FentavexGridControl take part. The lock keeps a nested call
            // from starting a second pass while one is running.
            if (!(GridControl is FentavexGridControl currentGridControl) || currentGridControl.LockCustomSynchronize)
                return;

            try
            {
                currentGridControl.LockCustomSynchronize = true;
                foreach (BaseView bw in currentGridControl.Views)
                {
                    if (!(bw is GridView gw) || gw == this || gw == currentGridControl.MainView)
                        continue;

                    // Compares runtime types, not instances; when both data sources are null, both
                    // sides are null and the views still synchronize.
                    if (gw.DataSource?.GetType() == DataSource?.GetType())
                        gw.Synchronize(this);

                }
            }
            finally
            {
                currentGridControl.LockCustomSynchronize = false;
            }
        }

        /// <summary>
        /// Null when this view has no parent view, as for the main view.
        /// </summary>
        public object ParentRow => ParentView?.GetRow(SourceRowHandle);


        #region IFentavexGridView Members

        /// <summary>
        /// These explicit members forward to the base GridView methods for callers holding only the
        /// interface.
        /// </summary>
        bool IFentavexGridView.GetMasterRowExpanded(int rowHandle)
        {
            return base.GetMasterRowExpanded(rowHandle);
        }
        BaseView IFentavexGridView.GetVisibleDetailView(int relationIndex)
        {
            return base.GetVisibleDetailView(relationIndex);
        }

        object IFentavexGridView.GetFocusedRow()
        {
            return base.GetFocusedRow();
        }
        #endregion
    }
}
