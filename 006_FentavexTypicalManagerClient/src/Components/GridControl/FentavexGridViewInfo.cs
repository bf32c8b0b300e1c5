/*
 * Row layout for FentavexGridView that sets the minimum row height from the row font and stretches
 * each cell's value area vertically by the cell padding.
 */
using System.Drawing;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using FentavexGridView = Fentavex.TypicalManager.Client.Components.GridControl.FentavexGridView;

namespace Fentavex.TypicalManager.Client.Components.GridControl
{
    public class FentavexGridViewInfo : GridViewInfo
    {
        public FentavexGridViewInfo(FentavexGridView view) : base(view)
        {
        }

        protected override int CalcMinRowHeight()
        {
            // For a 13-pixel font this gives 17.
            return PaintAppearance.Row.Font.Height + 4;
        }

        protected override GridCellInfo CalcRowCellDrawInfoCore(GridDataRowInfo ri, GridColumnInfoArgs ci, GridCellInfo cell, GridColumnInfoArgs nextColumn, bool calcEditInfo, GridRow nextRow, bool allowCache, Rectangle cellBounds)
        {
            GridCellInfo gridCellInfo = base.CalcRowCellDrawInfoCore(ri, ci, cell, nextColumn, calcEditInfo, nextRow, allowCache, cellBounds);

            if (gridCellInfo.Column != null)
            {
                // Inflate grows both the top and the bottom, so a vertical padding of 6 adds 4 to
                // each side and 8 to the height, while padding below 2 shrinks it. Edit info is
                // created only after this.
                gridCellInfo.CellValueRect.Inflate(0, CellPadding.Vertical - 2);
                if (calcEditInfo)
                    CreateCellEditViewInfo(gridCellInfo, true);
            }
            return gridCellInfo;
        }
    }
}
