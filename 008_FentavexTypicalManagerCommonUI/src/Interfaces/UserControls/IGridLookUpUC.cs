/*
 * Contract for a lookup control that exposes its grid view and a read-only data source on top of
 * the base column and control contracts.
 */
namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraGrid.Views.Grid;
    using Events;
    using static GuiSupport;
    using Fentavex.TypicalManager.Common.UI.Forms;

    public interface IGridLookUpUC : IBaseColumnUC, IBaseUC, IDisposable, ISynchronizeInvoke
    {

        #region Properties
        object DataSource { get; }

        GridView GridView { get; }

        #endregion Properties
    }
}
