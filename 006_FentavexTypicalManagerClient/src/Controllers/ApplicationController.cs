/*
 * Sets Cursor.Current and forwards to the IDialogProgressController that ServiceLocator resolves
 * on each call, so each ShowProgressForm should be matched by a CloseProgressForm.
 */
namespace Fentavex.TypicalManager.Client.Controllers
{
    using System.Windows.Forms;
    using Fentavex.TypicalManager.Common.UI.Interfaces;
    using Fentavex.TypicalManager.Interface.Enum;

    /// <summary>
    /// The application-wide progress dialog with the wait cursor, shown and closed together.
    /// </summary>
    internal static class ApplicationController
    {
        public static void ShowProgressForm(WaitAction action)
        {
            Cursor.Current = Cursors.WaitCursor;
            ServiceLocator.Get<IDialogProgressController>().ShowForm(action);
        }

        public static void CloseProgressForm()
        {
            // Puts back the default cursor that ShowProgressForm replaced with the wait cursor.
            Cursor.Current = Cursors.Default;
            ServiceLocator.Get<IDialogProgressController>().CloseForm();
        }
    }
}
