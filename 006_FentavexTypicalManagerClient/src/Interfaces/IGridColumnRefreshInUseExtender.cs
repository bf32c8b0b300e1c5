/*
 * Adds a refresh button to a grid or a tree view user control and updates an in-use state from
 * unbound column data arguments.
 */
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IGridColumnRefreshInUseExtender
    {
        void AddRefreshButton(IBaseGridUC baseGridUC);
        void AddRefreshButton(IBaseTreeViewUC baseTreeViewUC);
        void UpdateInUseState(CustomColumnDataEventArgs e);
    }
}
