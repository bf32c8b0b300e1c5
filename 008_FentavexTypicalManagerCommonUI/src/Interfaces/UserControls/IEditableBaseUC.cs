/*
 * Base control contract for a control that holds edits: a modified flag, a validity check and a
 * save step that each return bool, plus a SaveAllRecords event.
 */
namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Events;
    using static GuiSupport;
    using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;

    public interface IEditableBaseUC : IBaseUC, IDisposable, ISynchronizeInvoke
    {
        #region Events
       event EventHandler  SaveAllRecords;
        #endregion Events

        #region Properties

        bool IsModified { get; }

        #endregion Properties

        #region Methods

        bool ValidData();

        bool SaveModifications();

        #endregion Methods
    }
}
