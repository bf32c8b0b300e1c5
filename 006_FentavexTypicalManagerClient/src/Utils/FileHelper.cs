using System.Diagnostics;
using System.IO;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Paths chosen in the file dialogs and the files written from them.
    /// </summary>
    public static class FileHelper
    {
        /// <summary>
        /// False when the dialog was cancelled (no path).
        /// </summary>
        public static bool NotEmptyPath(string path) => !string.IsNullOrWhiteSpace(path);

        /// <summary>
        /// Opens the written workbook in the program the system associates with it.
        /// </summary>
        public static void OpenExcelFile(string path) => Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });

        /// <summary>
        /// Tells the user that the file is written and opens it; without a file there is nothing to tell.
        /// </summary>
        public static void OpenExcelFile(string path, string finishedMessage)
        {
            if (!NotEmptyPath(path))
                return;
            ServiceLocator.Get<Common.UI.Interfaces.IFormDialogController>().ShowInformationDialog(finishedMessage);
            OpenExcelFile(path);
        }

        /// <summary>
        /// Tells the user that the file is written and shows it in the file explorer.
        /// </summary>
        public static void OpenExplorer(string path, string finishedMessage)
        {
            if (!NotEmptyPath(path))
                return;
            ServiceLocator.Get<Common.UI.Interfaces.IFormDialogController>().ShowInformationDialog(finishedMessage);
            Process.Start("explorer.exe", "/select,\"" + path + "\"");
        }

        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
                File.Delete(path);
        }
    }
}
