/*
 * Contract for controls that raise key events for copy and paste keystrokes.
 */
namespace Fentavex.TypicalManager.Common.UI.Interfaces.UserControls
{
    using System.Windows.Forms;

    public interface ICopyPasteUC
    {
        #region Events
        event KeyEventHandler OnCtrlCopy;
        event KeyEventHandler OnCtrlPaste;
        #endregion Events
    }
}
