using System;
using System.Windows.Forms;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.ControlCenter.Client.Interfaces;
using Fentavex.TypicalManager.ControlCenter.Client.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Controller;

namespace Fentavex.TypicalManager.ControlCenter.Client.Controllers
{
    /// <summary>
    /// Controller for Forms dialog.
    /// </summary>
    public class ControlCenterDialogController : IControlCenterDialogController
    {
        /// <summary>
        /// Shared by every caller of Instance for the life of the process.
        /// </summary>
        private static IControlCenterDialogController fInstance;

        /// <summary>
        /// This is the owner passed to every MessageForm, and it stays null until Initialize is
        /// called.
        /// </summary>
        private Form fMainForm;

        ///<summary>
        ///Initialization of class object.
        ///</summary>
        private ControlCenterDialogController() { }

        /// <summary>
        /// ControlCenterDialog Controller Instance
        /// </summary>
        public static IControlCenterDialogController Instance
        {
            get
            {
                // Created on first access, after which the same object is always returned.
                if (fInstance == null)
                {
                    fInstance = new ControlCenterDialogController();
                }
                return fInstance;
            }
        }

        /// <summary>
        /// Initialize ControlCenter Dialog Controller.
        /// <param name="mainForm">Owner form of the dialogs.</param>
        /// </summary>
        public void Initialize(Form mainForm)
        {
            // Rejecting null keeps a later call from clearing the owner. Calling again with
            // another form replaces the owner.
            if (mainForm == null)
            {
                throw new ArgumentNullException("mainForm");
            }
            fMainForm = mainForm;
        }

        /// <summary>
        /// Show an Error dialog to user.
        /// </summary>
        /// <param name="message">Message to be shown.</param>
        public void ShowErrorDialog(string message)
        {
            ShowErrorDialog(message, FormDialogButton.OK);
        }

        /// <summary>
        /// Displays an Error dialog with custom cancel button.
        /// </summary>
        /// <param name="message">Message to be shown</param>
        /// <param name="buttons">The buttons that should be shown on the message form</param>
        private DialogResult ShowErrorDialog(string message, FormDialogButton buttons)
        {
            // Error dialogs pass the message itself as the clipboard text so the administrator can
            // copy it. Every other dialog kind goes through the overload that passes an empty
            // string.
            return ShowDialog(message, FormDialogErrorType.Error, buttons, message);
        }

        /// <summary>
        /// Show a Warning dialog to user.
        /// </summary>
        /// <param name="message">Message to be shown.</param>
        public void ShowWarningDialog(string message)
        {
            ShowWarningDialog(message, false);
        }

        /// <summary>
        /// Show a Warning dialog to user.
        /// </summary>
        /// <param name="message">Message to be shown.</param>
        /// <param name="alwaysOnTop">should appear always on the top of form </param>
        public void ShowWarningDialog(string message, bool alwaysOnTop)
        {
            ShowDialog(message, FormDialogErrorType.Warning, FormDialogButton.OK);
        }

        /// <summary>
        /// Show a Warning dialog to user with cancel button.
        /// </summary>
        /// <param name="message">Message to be shown.</param>
        public DialogResult ShowWarningCancelableDialog(string message)
        {
            return ShowDialog(message, FormDialogErrorType.Warning, FormDialogButton.OKCancel);
        }

        /// <summary>
        /// Show a Question dialog to user.
        /// </summary>
        /// <param name="message">Message to be shown.</param>
        public DialogResult ShowQuestionDialog(string message)
        {
            return ShowDialog(message, FormDialogErrorType.Question, FormDialogButton.YesNo);
        }

        /// <summary>
        /// Show an Info dialog to the user.
        /// </summary>
        /// <param name="message">Message to be shown</param>
        public void ShowInformationDialog(string message)
        {
            ShowDialog(message, FormDialogErrorType.Question, FormDialogButton.OK);
        }

        /// <summary>
        /// Shows a message dialog without a clipboard message.
        /// </summary>
        /// <param name="message">Message to be shown.</param>
        /// <param name="errorType">Message Error Type.</param>
        /// <param name="buttons">FormDialogButton value.</param>
        private DialogResult ShowDialog(string message, FormDialogErrorType errorType, FormDialogButton buttons)
        {
            return ShowDialog(message, errorType, buttons, string.Empty);
        }

        /// <summary>
        /// Closes the progress form and shows a modal message dialog.
        /// </summary>
        /// <param name="message">Message to be shown.</param>
        /// <param name="errorType">Message Error Type.</param>
        /// <param name="buttons">FormDialogButton value.</param>
        /// <param name="clipboardMessage">Message to be copied onto clipboard.</param>
        private DialogResult ShowDialog(string message, FormDialogErrorType errorType, FormDialogButton buttons, string clipboardMessage)
        {
            // A form shown with ShowDialog is not disposed when it closes, so the using block
            // releases it once the result has been read.
            using (var form = new MessageForm(fMainForm, message, errorType, buttons, clipboardMessage))
            {
                // The progress form is closed first, so no progress display stays open while the
                // modal dialog blocks and waits for the administrator.
                ApplicationController.CloseProgressForm();
                // Blocks until the dialog closes, then hands the chosen button back to the caller.
                return form.ShowDialog();
            }
        }
    }
}
