using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Enums;

namespace Fentavex.TypicalManager.Common.UI.Interfaces
{
    /// <summary>
    /// Defines an interface for the controller that is responsible for displaying error, information, warning and question
    /// dialogs.
    /// </summary>
    public interface IFormDialogController
    {
        #region Methods

        /// <summary>
        /// Initializes the specified main form.
        /// </summary>
        /// <param name="mainForm">The main form.</param>
        void Initialize(IFormBase mainForm);

        /// <summary>
        /// Shows the error dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        void ShowErrorDialog(string message);

        /// <summary>
        /// Shows the error dialog.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="message">The message.</param>
        void ShowErrorDialog(IFormBase owner, string message);

        /// <summary>
        /// Shows the error dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="alwaysOnTop">Show the form above its owner</param>
        void ShowErrorDialog(string message, bool alwaysOnTop);

        /// <summary>
        /// Shows the error retry dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="alwaysOnTop">Show the form above its owner</param>
        /// <returns>
        /// A System.Windows.Forms.DialogResult value that specifies which button was clicked on the dialog.
        /// </returns>
        DialogResult ShowErrorRetryDialog(string message, bool alwaysOnTop);


        /// <summary>
        /// Shows the Warning dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        void ShowWarningDialog(string message);

        /// <summary>
        /// Shows the Warning dialog.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="message">The message.</param>
        void ShowWarningDialog(IFormBase owner, string message);

        /// <summary>
        /// Shows the Warning dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="alwaysOnTop">Show the form above its owner</param>
        void ShowWarningDialog(string message, bool alwaysOnTop);

        /// <summary>
        /// Shows the Warning dialog.
        /// </summary>
        /// <param name="owner">Owner that is current form</param>
        /// <param name="message">The message.</param>
        /// <param name="alwaysOnTop">Show the form above its owner</param>
        void ShowWarningDialog(IFormBase owner, string message, bool alwaysOnTop);

        /// <summary>
        /// Shows the warning cancelable dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>
        /// A System.Windows.Forms.DialogResult value that specifies which button
        /// was pressed on the dialog.
        /// </returns>
        DialogResult ShowWarningCancelableDialog(string message);

        /// <summary>
        /// Shows the warning cancelable dialog.
        /// </summary>
        /// <param name="owner">The owner.</param>
        /// <param name="message">The message.</param>
        /// <returns>
        /// A System.Windows.Forms.DialogResult value that specifies which button
        /// was pressed on the dialog.
        /// </returns>
        DialogResult ShowWarningCancelableDialog(IFormBase owner, string message);

        /// <summary>
        /// Shows a warning dialog offering Yes and No, and returns the button that was pressed.
        /// </summary>
        DialogResult ShowWarningYesNoDialog(string message);

        /// <summary>
        /// Owner variant of the Yes/No warning, so the dialog opens relative to the given form.
        /// </summary>
        DialogResult ShowWarningYesNoDialog(IFormBase owner, string message);

        /// <summary>
        /// Yes/No warning whose clipboard text may differ from the text that is displayed. The
        /// clipboard message is optional and defaults to null.
        /// </summary>
        DialogResult ShowWarningYesNoCopyableDialog(string displayMessage, string clipboardMessage = null);


        /// <summary>
        /// Shows the question dialog.
        /// </summary>
        /// <param name="owner">Owner that is current form</param>
        /// <param name="message">The message.</param>
        /// <returns>
        /// A System.Windows.Forms.DialogResult value that specifies which button
        /// was pressed on the dialog.
        /// </returns>
        DialogResult ShowQuestionDialog(IFormBase owner, string message);

        /// <summary>
        /// Shows the question dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns>
        /// A System.Windows.Forms.DialogResult value that specifies which button
        /// was pressed on the dialog.
        /// </returns>
        DialogResult ShowQuestionDialog(string message);

        /// <summary>
        /// Shows a question dialog offering Yes, No and Cancel, and returns the button that was
        /// pressed.
        /// </summary>
        DialogResult ShowQuestionYesNoCancelDialog(string message);

        /// <summary>
        /// Asks the user whether to save, discard or cancel, with the given owner form. The answer
        /// comes back as a DialogResult.
        /// </summary>
        DialogResult ShowQuestionSaveDiscardCancelDialog(IFormBase owner, string message);

        /// <summary>
        /// Shows the information dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        void ShowInformationDialog(string message);

        /// <summary>
        /// Shows the information dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="image">The image.</param>
        void ShowInformationDialog(string message, System.Drawing.Image image);

        /// <summary>
        /// Shows the information dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="buttons">The buttons.</param>
        /// <returns>
        /// A System.Windows.Forms.DialogResult value that specifies which button
        /// was pressed on the dialog.
        /// </returns>
        DialogResult ShowInformationDialog(string message, FormDialogButton buttons);

        /// <summary>
        /// Shows an information message with the given buttons. It returns a FormDialogSelection,
        /// unlike the DialogResult overloads.
        /// </summary>
        FormDialogSelection ShowMessageFormInformation(string message, FormDialogButton buttons);

        /// <summary>
        /// Owner variant of ShowMessageFormInformation.
        /// </summary>
        FormDialogSelection ShowMessageFormInformation(
            IFormBase owner, string message, FormDialogButton buttons);

        /// <summary>
        /// Shows the information dialog.
        /// </summary>
        /// <param name="owner">Owner that is current form</param>
        /// <param name="message">The message.</param>
        void ShowInformationDialog(IFormBase owner, string message);

        /// <summary>
        /// Shows the information ok cancel dialog.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        DialogResult ShowInformationOkCancelDialog(string message);

        #endregion Methods
    }
}
