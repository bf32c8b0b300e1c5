using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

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
        /// Opens the saved document in the program the system associates with its type.
        /// </summary>
        public static void OpenFile(string path) => Process.Start(new ProcessStartInfo(path) { UseShellExecute = true });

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

        /// <summary>
        /// The extensions of a plugin's list such as "*.ABC;*.XYZ", as ".ABC" and ".XYZ".
        /// </summary>
        public static List<string> GetFileExtensionFromString(string extensions)
            => (extensions ?? string.Empty).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries)
                .Select(e => e.Trim().TrimStart('*').ToUpper()).Where(e => e.Length > 0).ToList();

        /// <summary>
        /// A file dialog's filter of the extensions, then of all files.
        /// </summary>
        public static string GetFileFilter(List<string> extensions)
        {
            var patterns = string.Join(";", extensions.Select(e => "*" + e));
            return $"{patterns}|{patterns}|All files (*.*)|*.*";
        }

        public static string GetFileFilter(string extensions) => GetFileFilter(GetFileExtensionFromString(extensions));
    }
}
