/*
 * Grid contract adding one method that sets a repository item's read-only state for a given view,
 * column and row handle. Grid and tree view control contracts inherit it.
 */
namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    using System;
    using System.ComponentModel;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Grid;     
    using static GuiSupport;
    using Interfaces.Forms;

    public interface IGridViewUC : IBaseColumnUC, IBaseUC, IDisposable, ISynchronizeInvoke
    {
        #region Public Methods

        void SetRepositoryItemReadOnlyState(GridView gridView, GridColumn column, int rowHandle, RepositoryItem repositoryItem);
        #endregion Public Methods
    }
}
