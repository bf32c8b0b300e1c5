/*
 * Grid click handler that discards any exception from the default click handling. When the click
 * lands on a row indicator, it pushes the view's state to the sibling grid views.
 */
using System;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Handler;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Fentavex.TypicalManager.Client.Components.GridControl
{
    public class FentavexGridHandler : GridHandler
    {
        public FentavexGridHandler(GridView gridView) : base(gridView)
        {
        }

        public override void DoClickAction(BaseHitInfo hitInfo)
        {
            try
            {
                base.DoClickAction(hitInfo);
            }
            catch (Exception)
            {
                // ignored
            }

            // Runs even when the base action threw.
            if ((hitInfo as GridHitInfo).HitTest == GridHitTest.RowIndicator)
                (View as FentavexGridView)?.CustomSynchronize();
        }
    }
}
