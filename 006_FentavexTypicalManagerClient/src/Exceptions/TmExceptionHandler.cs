/*
 * Presents exceptions to the user through dialogs resolved from the ServiceLocator, supplying the
 * display and handling hooks that ExceptionHandlerBase declares. Static entry points pass each
 * exception to one shared, lazily created instance, either on the calling thread or on the main
 * form's thread. A constraint violation counts as handled when IUserService reports that the user
 * no longer exists. License errors loop through retry and revalidation until the key is no longer
 * critical or the user declines and the application quits.
 */
using System;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI.Exceptions;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.Enum;
using TmTranslations = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Exceptions
{
    public class TmExceptionHandler : ExceptionHandlerBase
    {
        #region Fields

        /// <summary>
        /// Backing field for Instance, created on first access rather than at type load.
        /// </summary>
        private static TmExceptionHandler fInstance;

        #endregion

        #region Constructor

        public TmExceptionHandler()
        {
        }

        #endregion

        #region Properties

        public static TmExceptionHandler Instance
        {
            get { return fInstance ?? (fInstance = new TmExceptionHandler()); }
        }

        /// <summary>
        /// Resolved on every access, so it reflects whatever controller is registered at call time.
        /// </summary>
        private static ITmClientApplicationController TmClientApplication
        {
            get { return ServiceLocator.Resolve<ITmClientApplicationController>(); }
        }

        #endregion

        #region Public methods

        public static void ManageException(Exception ex)
        {
            Instance.DoManageException(ex);
        }

        public static void ManageExceptionMainFormThread(Exception ex)
        {
            // Control.Invoke runs the handler synchronously on the thread that owns MainForm, so
            // dialogs open from the UI thread and the caller blocks until handling returns.
            TmClientApplication.FormController.MainForm.Invoke(new System.Windows.Forms.MethodInvoker(() => { Instance.DoManageException(ex); }));
        }

        #endregion

        #region Methods

        protected override void ShowError(string message)
        {
            ServiceLocator.Resolve<IFormDialogController>().ShowErrorDialog(message);
        }

        protected override void ShowWarning(string message)
        {
            ServiceLocator.Resolve<IFormDialogController>().ShowWarningDialog(message);
        }

        /// <summary>
        /// Reports a missing account without quitting; returns true when the account was gone and
        /// reported, false when the user still exists.
        /// </summary>
        internal bool ShowConstraintViolationException()
        {
            return HandleConstraintViolationException(false);
        }

        protected override bool HandleConstraintViolationException()
        {
            return HandleConstraintViolationException(true);
        }

        /// <summary>
        /// The flag only decides whether the app quits after the error dialog; true is returned
        /// whenever the account is gone, telling the caller the violation was handled.
        /// </summary>
        private bool HandleConstraintViolationException(bool closeApplicationWhenUserDoesNotExist)
        {
            if (!ServiceLocator.Resolve<IUserService>().UserExists())
            {
                string message = TmTranslations.Error_Account_Not_Available;
                ServiceLocator.Resolve<IFormDialogController>().ShowErrorDialog(message);
                if (closeApplicationWhenUserDoesNotExist)
                {
                    TmClientApplication.QuitApplication();
                }
                return true;
            }
            return false;
        }

        protected override void ShowLicenseError(string message)
        {
            // For a message "X" the dialog shows "X", a newline, "Key Id: " with the key id, a
            // blank line, then the hint to insert a valid key.
            message += Environment.NewLine + "Key Id: " + TmClientApplication.LicenseManager.LicenseInfo.KeyId;
            message += Environment.NewLine + Environment.NewLine + TmTranslations.License_Insert_Valid_Key;
            if (ServiceLocator.Resolve<IFormDialogController>().ShowErrorRetryDialog(message, true) == System.Windows.Forms.DialogResult.Retry)
            {
                ServiceLocator.Resolve<IDialogProgressController>().ShowForm(WaitAction.RetryCriticalLicenseIssues);
                try
                {
                    // A critical result recurses with the wrong-key message, so the user is
                    // prompted again until validation is not critical or they stop retrying.
                    var result = TmClientApplication.LicenseManager.ValidateLicense();
                    if (result != null && result.IsCritical)
                    {
                        ShowLicenseError(TmTranslations.License_Wrong_Key_Detected);
                    }
                }
                finally
                {
                    // Runs even if ValidateLicense throws; because the recursive prompt happens
                    // inside the try, this close waits until that nested prompt returns.
                    ServiceLocator.Resolve<IDialogProgressController>().CloseForm();
                }
            }
            else
            {
                // Declining to retry ends the application.
                TmClientApplication.QuitApplication();
            }
        }

        #endregion
    }
}
