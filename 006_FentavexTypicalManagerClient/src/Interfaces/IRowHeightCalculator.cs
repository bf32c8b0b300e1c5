/*
 * Declares a calculator for grid row heights and tree list node heights. Both calculations take a
 * product configuration, and the row variant also takes a field name.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IRowHeightCalculator
    {
        void CalculateRowHeight( object sender, RowHeightEventArgs e, IProductConfiguration productConfiguration, string fieldName );
        void CalculateNodeHeight( object sender, CalcNodeHeightEventArgs e, IProductConfiguration productConfiguration );
    }
}
