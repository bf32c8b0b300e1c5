/*
 * Finds the grid user control that owns a GridView and returns the view's active editor as a
 * LookUpEdit.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces;

public interface IGridViewHelper
{
    IBaseGridUC GetGridControlParent(GridView gridView);
    LookUpEdit GetActiveEditAsLookUpEdit(GridView gridView);
}
