/*
 * Lets the user view and pick one document directory. InitData asks the OnGetDocumentDirectory
 * handler for the current path and puts it in both the button edit and the folder dialog. The
 * edit's button opens that dialog and writes back the chosen folder. On save, the control passes
 * itself to OnSaveAll so the subscriber can read SelectedDocumentDirectory.
 */
using System;
using System.Windows.Forms;

using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;

namespace Fentavex.TypicalManager.Client.UserControls
{
    public partial class CompanyStandardDocumentSettingsUC : EditableBaseUC, ICompanyStandardDocumentSettingsUC
    {
        internal delegate string DocumentDirectory();
        internal delegate void SaveAll(CompanyStandardDocumentSettingsUC control);

        public CompanyStandardDocumentSettingsUC()
        {
            InitializeComponent();

            Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Supplies the stored directory; with no subscriber, GetDocumentDirectory falls back to an
        /// empty string.
        /// </summary>
        public event Func<string> OnGetDocumentDirectory;

        public event Action<ICompanyStandardDocumentSettingsUC> OnSaveAll;

        /// <summary>
        /// The handler runs twice here, once for the edit and once for the dialog, so it should
        /// return the same path both times.
        /// </summary>
        public void InitData()
        {
            SetButtonEditDocumentDirectory(GetDocumentDirectory());
            folderBrowserDialogDocumentDirectory.SelectedPath = GetDocumentDirectory();
        }

        /// <summary>
        /// Returns the edit's current text, whether it was picked in the dialog or typed by hand.
        /// </summary>
        public string SelectedDocumentDirectory => GetSelectedDocumentDirectory();

        private void SetButtonEditDocumentDirectory(string text)
        {
            ButtonEditDocumentDirectory.Text = text;
            ButtonEditDocumentDirectory.ToolTip = text;
        }

        private string GetDocumentDirectory()
        {
            if (OnGetDocumentDirectory == null) return string.Empty;
            return OnGetDocumentDirectory();
        }

        private string GetSelectedDocumentDirectory()
        {
            return ButtonEditDocumentDirectory.Text;
        }

        /// <summary>
        /// If the dialog is cancelled, the text and tooltip stay as they were.
        /// </summary>
        private void buttonEditDocumentDirectory_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (folderBrowserDialogDocumentDirectory.ShowDialog() == DialogResult.OK)
            {
                SetButtonEditDocumentDirectory(folderBrowserDialogDocumentDirectory.SelectedPath);
            }
        }

        /// <summary>
        /// Always reports a modification, whatever the edit holds.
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
