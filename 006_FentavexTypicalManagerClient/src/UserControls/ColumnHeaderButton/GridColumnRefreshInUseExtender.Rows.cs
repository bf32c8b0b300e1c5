namespace Fentavex.TypicalManager.Client.UserControls.ColumnHeaderButton {
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.XtraGrid.Views.Grid;

    public sealed partial class GridColumnRefreshInUseExtender {
        /// <summary>
        /// The row objects of every data row of the view.
        /// </summary>
        private static IList<object> GetAllObject(GridView gridView) =>
            Enumerable.Range(0, gridView.DataRowCount).Select(gridView.GetRow).ToList();
    }
}
