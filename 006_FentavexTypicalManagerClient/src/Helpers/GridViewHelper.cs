/*
 * Resolves objects that hang off a DevExpress GridView for callers that hold only the view: the
 * user control hosting its GridControl, and the in-place editor that is currently open. Both
 * lookups return null instead of throwing when a link in the chain is missing.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Helpers
{
    public sealed class GridViewHelper : IGridViewHelper
    {
        IBaseGridUC IGridViewHelper.GetGridControlParent(GridView gridView)
        {
            if (gridView?.GridControl?.Parent == null)
            {
                return null;
            }
            // A parent that exists but is not an IBaseGridUC also gives null through the 'as'
            // cast.
            return gridView.GridControl.Parent as IBaseGridUC;
        }

        LookUpEdit IGridViewHelper.GetActiveEditAsLookUpEdit(GridView gridView)
        {
            var activeEditor = gridView?.ActiveEditor;
            return activeEditor as LookUpEdit;
        }
    }
}
