/*
 * Makes the pivot grid's filter panel always visible. It does this by substituting view-info data
 * that creates a view info whose IsFilterPanelVisible always returns true, whatever the grid's own
 * options say.
 */
using DevExpress.XtraPivotGrid;
using DevExpress.XtraPivotGrid.Data;
using DevExpress.XtraPivotGrid.ViewInfo;

namespace Fentavex.TypicalManager.Client.Components.FentavexPivotGrid
{
    public class FentavexPivotGrid : PivotGridControl
    {
        public FentavexPivotGrid()
        {
        }

        /// <summary>
        /// This factory chain exists only to install FentavexPivotGridViewInfo.
        /// </summary>
        protected override PivotGridViewInfoData CreateData()
        {
            return new FentavexPivotGridViewInfoData(this);
        }
    }

    public class FentavexPivotGridViewInfoData : PivotGridViewInfoData
    {
        public FentavexPivotGridViewInfoData(IViewInfoControl control) : base(control)
        {
        }

        /// <summary>
        /// Called by the base data object to build its view info, which is the second link in the
        /// chain installed by CreateData.
        /// </summary>
        protected override PivotGridViewInfo CreateViewInfo()
        {
            return new FentavexPivotGridViewInfo(this);
        }
    }

    public class FentavexPivotGridViewInfo : PivotGridViewInfo
    {
        public FentavexPivotGridViewInfo(PivotGridViewInfoData data) : base(data)
        {
        }

        public override bool IsFilterPanelVisible => true;
    }
}
