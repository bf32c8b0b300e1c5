/*
 * Central message texts and message-box helpers for the add-in. The ERROR constants are format
 * strings with {0} and {1} placeholders for string.Format. The Show methods display a modal
 * OK-only box and return its DialogResult.
 */
using System.Windows.Forms;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    public static class Messages
    {
        /// <summary>
        /// {0} and {1} must be filled in the order each text uses them.
        /// </summary>
        public const string ERROR_FILE_NOT_FOUND = "{0}: {1} not found";
        public const string ERROR_EXTENSION_IS_WRONG = "{0} has a wrong extension!\nCurrent file: {1}";
        public const string ERROR_CANNOTGENERATE_CLOSEFILE = "Can not synchronize, file: '{0}' is already opened, close the file to synchronize correctly";
        public const string ERROR_CANNOTGENERATE_UNSAVEDCHANGES = "Can not synchronize, file: '{0}' has pending changes, save the file to synchronize correctly";
        internal const string ERROR_CANNOTRENAME_FILEEXISTSINPROJECT = "Cannot rename '{0} 'to '{1}', file already exists in project and project folder";
        public const string ERROR_COULDNOTACTIVATE_PROJECT = "AutoCAD project '{0}' could not be activated synchronization can not continue";

        internal const string About_AboutProduct = "About {0}";
        internal const string About_ApplicationVersion = "Application version : {0}";
        internal const string About_Rights = "All rights reserved.";
        internal const string Caption_ExcelSaveDialog = "Export to Microsoft Excel document";
        internal const string Question_CancelSyncingToTypicalManager = "Are you sure you want to cancel the synchronization action?";

        /// <summary>
        /// The one-argument overloads supply default captions, and the internal two-argument ones
        /// set a custom caption.
        /// </summary>
        public static DialogResult ShowInformation(string message)
        {
            return ShowInformation(message, "Information");
        }

        internal static DialogResult ShowInformation(string message, string caption)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        public static DialogResult ShowError(string message)
        {
            return ShowError(message, "An Error occurred");
        }

        internal static DialogResult ShowError(string message, string caption)
        {
            return MessageBox.Show(message, caption, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
