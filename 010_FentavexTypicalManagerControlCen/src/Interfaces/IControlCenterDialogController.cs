/*
 * Shows error, warning, question and information messages tied to a main form that is handed over
 * through Initialize; only the cancelable warning and the question dialog return a DialogResult
 * for the caller to branch on.
 */
using System.Windows.Forms;

namespace Fentavex.TypicalManager.ControlCenter.Client.Interfaces
{
    public interface IControlCenterDialogController 
    {
        void Initialize(Form mainForm);
        void ShowErrorDialog(string message);
        void ShowWarningDialog(string message);
        void ShowWarningDialog(string message, bool alwaysOnTop);
        DialogResult ShowWarningCancelableDialog(string message);
        DialogResult ShowQuestionDialog(string message);
        void ShowInformationDialog(string message);
    }
}
