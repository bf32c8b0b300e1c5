/*
 * Wraps a WinForms OpenFileDialog behind IOpenFileDialogForm, so callers can set a filter, show it
 * and read the chosen names through an interface.
 */
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Forms;

namespace Fentavex.TypicalManager.Client.UserControls.Dialog
{
    /// <summary>
    /// The file picker behind IOpenFileDialogForm: the system's open-file dialog.
    /// </summary>
    public class OpenFileDialogForm : IOpenFileDialogForm
    {
        private readonly OpenFileDialog fDialog = new OpenFileDialog();

        public string[] FileNames => fDialog.FileNames;

        public string Filter
        {
            get => fDialog.Filter;
            set => fDialog.Filter = value;
        }

        public string FileName => fDialog.FileName;

        /// <summary>
        /// True only when the user confirms; cancelling or closing the dialog gives false.
        /// </summary>
        public bool ShowDialogIsOk() => fDialog.ShowDialog() == DialogResult.OK;

        public void Dispose() => fDialog.Dispose();
    }
}
