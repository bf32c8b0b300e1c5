/*
 * Shows a typical's file content with a label on top. Either a read-only rich text box is shown or
 * a picture box, never both. SetData chooses between them by data type, and ClearData resets to
 * the picture side with nothing loaded. HighlightText marks in yellow every occurrence of a name
 * in the text.
 */
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// Shows a typical's file: its text, or the image at its path, under the item's name.
    /// </summary>
    public class FileViewerUC : BaseUC, IFileViewerUC
    {
        private readonly RichTextBox fTextBox = new RichTextBox { Dock = DockStyle.Fill, ReadOnly = true };
        private readonly PictureBox fPictureBox = new PictureBox { Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
        private readonly Label fItemLabel = new Label { Dock = DockStyle.Top };

        public FileViewerUC(bool isPersistentUC)
        {
            IsPersistentUC = isPersistentUC;
            Controls.Add(fTextBox);
            Controls.Add(fPictureBox);
            // The label is added last, so it is docked first and keeps its strip above the fill
            // controls.
            Controls.Add(fItemLabel);
            // The control starts cleared, with the label empty, the picture box shown and no image
            // loaded.
            ClearData();
        }

        public bool IsPersistentUC { get; }

        public void SetData(object data, string itemName, DataType dataType, string filePath)
        {
            fItemLabel.Text = itemName;
            // Any type other than Text shows the picture box, and data is then ignored.
            fTextBox.Text = dataType == DataType.Text ? data as string : null;
            fTextBox.Visible = dataType == DataType.Text;
            fPictureBox.Visible = !fTextBox.Visible;
            // The image is loaded from filePath only if the picture box is shown and the file
            // exists; otherwise the picture box stays empty.
            fPictureBox.ImageLocation = fPictureBox.Visible && File.Exists(filePath) ? filePath : null;
        }

        public void HighlightText(string variableName)
        {
            // All existing highlighting is cleared first, so an empty or null name leaves the text
            // unmarked.
            fTextBox.SelectAll();
            fTextBox.SelectionBackColor = fTextBox.BackColor;
            if (string.IsNullOrEmpty(variableName))
            {
                return;
            }

            // Each Find selects its match, and the next search starts right after it; for "a x b
            // x" and "x", matches at 2 and 6 are marked and the search ends when Find returns -1.
            for (int index = fTextBox.Find(variableName); index >= 0 && index < fTextBox.TextLength;
                index = fTextBox.Find(variableName, index + variableName.Length, RichTextBoxFinds.None))
            {
                fTextBox.SelectionBackColor = Color.Yellow;
            }
        }

        public void ClearData() => ClearData(DataType.Unknown);

        public void ClearData(DataType dataType) => SetData(null, null, dataType, null);
    }
}
