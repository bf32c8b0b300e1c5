/*
 * Lets the user choose an Excel template file. InitData loads the current file path from the
 * OnGetReportExcelTemplateFile handler. SetFileSelector configures the open-file dialog, and the
 * button reopens that dialog at the current file. Saving hands the control to OnSaveAll, which
 * reads SelectedReportExcelTemplateFile.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.ComponentModel;

using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.UserControls
{
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public partial class CompanyStandardReportSettingsUC : EditableBaseUC, ICompanyStandardReportSettingsUC
    {
        public CompanyStandardReportSettingsUC()
        {
            InitializeComponent();

            Dock = DockStyle.Fill;
        }

        public event Func<string> OnGetReportExcelTemplateFile;

        public event Action<ICompanyStandardReportSettingsUC> OnSaveAll;

        public void InitData()
        {
            // With no subscriber, the edit is set to an empty string.
            SetButtonEditText(GetReportExcelTemplateFile());
        }

        /// <summary>
        /// Returns the edit's text exactly as it stands; nothing here checks that the file exists.
        /// </summary>
        public string SelectedReportExcelTemplateFile => GetSelectedReportExcelTemplateFile();

        /// <summary>
        /// Should be called before the user browses; until then the dialog keeps its designer
        /// defaults.
        /// </summary>
        public void SetFileSelector(string filter, string extensions)
        {
            openFileDialog.Filter = filter;
            openFileDialog.DefaultExt = extensions;
        }

        private void SetButtonEditText(string text)
        {
            buttonSelectFile.Text = text;
            buttonSelectFile.ToolTip = text;
        }

        private string GetReportExcelTemplateFile()
        {
            if (OnGetReportExcelTemplateFile == null) return string.Empty;
            return OnGetReportExcelTemplateFile();
        }

        private string GetSelectedReportExcelTemplateFile()
        {
            return buttonSelectFile.Text;
        }

        /// <summary>
        /// For example, with the text C:\T\report.xlsx, the dialog opens in C:\T with report.xlsx
        /// preselected. With empty text, the dialog keeps whatever folder and file it already had.
        /// </summary>
        private void buttonSelectFile_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (!string.IsNullOrEmpty(buttonSelectFile.Text))
            {
                openFileDialog.InitialDirectory = Path.GetDirectoryName(buttonSelectFile.Text);
                openFileDialog.FileName = Path.GetFileName(buttonSelectFile.Text);
            }

            // The dialog's FileName is the full path of the chosen file, and that full path
            // becomes the edit's text and tooltip.
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                SetButtonEditText(openFileDialog.FileName);
            }
        }

        /// <summary>
        /// Always reports a modification.
        /// </summary>
        protected override bool GetIsModified()
        {
            return true;
        }

        /// <summary>
        /// Returns true even when nothing subscribes to OnSaveAll.
        /// </summary>
        protected override bool DoSaveModifications()
        {
            OnSaveAll?.Invoke(this);
            return true;
        }
    }
}
