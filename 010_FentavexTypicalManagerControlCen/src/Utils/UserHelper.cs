/*
 * An event handler that saves a user edited in a dialog through UserService and reports the
 * outcome.
 */
using System;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Services;
using Fentavex.TypicalManager.ControlCenter.Client.Controllers;
using Fentavex.TypicalManager.ControlCenter.Client.Events;

namespace Fentavex.TypicalManager.ControlCenter.Client.Utils
{
    internal static class UserHelper
    {
        /// <summary>
        /// Saves the edited user; a failure is shown and keeps the edit dialog open.
        /// </summary>
        public static void EditUser(object sender, EditUserEventArgs e)
        {
            try
            {
                var message = UserService.EditUser(e.DatabaseUser);
                // A null or empty message means there is nothing to report, so no dialog is shown.
                if (!string.IsNullOrEmpty(message))
                    ControlCenterDialogController.Instance.ShowInformationDialog(message);
            }
            catch (Exception exception)
            {
                ControlCenterDialogController.Instance.ShowErrorDialog(exception.Message);
                // Only a thrown exception sets Cancel; a returned message does not.
                e.Cancel = true;
            }
        }
    }
}
