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

        public static void DeleteFile(string path)
        {
            if (File.Exists(path))
                File.Delete(path);
        }
    }
}
