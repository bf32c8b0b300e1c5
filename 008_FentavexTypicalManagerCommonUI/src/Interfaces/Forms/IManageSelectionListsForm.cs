using System.Windows.Forms;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.Forms
{
    /// <summary>
    /// Defines an interface for the manager list base main form.
    /// </summary>
    public interface IManageSelectionListsForm : IBaseTMForm
    {
        #region Events
        /// <summary>
        /// Occurs when escape key down.
        /// </summary>
        event KeyEventHandler EscapeKeyDownEvent;
        #endregion
    }
}
