/*
 * Shows a Windows Forms save or open file dialog, preset with a filter and a starting file name.
 * It reports the user's choice through the returned dialog result and an out path. Each call
 * creates its own dialog and disposes it.
 */
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.Providers
{
    internal class FileDialogProvider : IFileDialogProvider
    {
        public FileDialogProvider()
        {
        }

        DialogResult IFileDialogProvider.ShowSaveFileDialog(string fileName, string filter, out string selectedPath)
        {
            // The out path is set to empty first, so callers get an empty string whenever the user
            // cancels or closes the dialog.
            selectedPath = string.Empty;
            using (SaveFileDialog fileDialog = new SaveFileDialog())
            {
                fileDialog.Filter   = filter;
                fileDialog.FileName = fileName;
                DialogResult result = fileDialog.ShowDialog();
                // Only an OK result copies the chosen path; any other result leaves it empty.
                if (result == DialogResult.OK)
                {
                    selectedPath = fileDialog.FileName;
                }

                return result;
            }
        }

        DialogResult IFileDialogProvider.ShowOpenFileDialog(string fileName, string filter, out string selectedPath)
        {
            selectedPath = string.Empty;
            using (OpenFileDialog fileDialog = new OpenFileDialog())
            {
                fileDialog.Filter   = filter;
                fileDialog.FileName = fileName;
                DialogResult result = fileDialog.ShowDialog();
                if (result == DialogResult.OK)
                {
                    selectedPath = fileDialog.FileName;
                }

                return result;
            }
        }
    }
}
