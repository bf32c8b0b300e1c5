/*
 * A modal form for importing a license file during offline activation. It does not read the file
 * itself. Pressing the path editor's button raises OnImportFile, and whoever subscribes does the
 * import, then writes the path and status back through the two ILoginOfflineImportLicenseFileForm
 * setters. Next and Previous both close the form, with OK or No as the result. The IFormBase
 * members pass straight through to the matching Form members.
 */
using System;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI.Forms;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.Forms {
    public sealed partial class LoginOfflineImportLicenseFileForm : BaseModalForm, ILoginOfflineImportLicenseFileForm, Common.UI.Interfaces.Forms.IFormBase {
        public LoginOfflineImportLicenseFileForm() {
            InitializeComponent();
        }

        /// <summary>
        /// Raised with EventArgs.Empty and no file path, so the subscriber must choose and read the
        /// file and then call the setters below; with no subscriber the click only flashes the wait
        /// dialog.
        /// </summary>
        public event EventHandler OnImportFile;

        #region ILoginOfflineImportLicenseFileForm

        void ILoginOfflineImportLicenseFileForm.SetLicenseStatusResult(string status) {
            labelLicenseStatusResult.Text = status;
        }

        /// <summary>
        /// The path also goes into the tooltip, so a path wider than the editor can still be read
        /// in full.
        /// </summary>
        void ILoginOfflineImportLicenseFileForm.SetLicenseFilePathValue(string value) {
            buttonEditLicenseFilePath.Text = value;
            buttonEditLicenseFilePath.ToolTip = value;
        }

        #endregion ILoginOfflineImportLicenseFileForm

        #region Simple controls

        /// <summary>
        /// The wait dialog is closed in finally, so it goes away even if a subscriber throws. The
        /// exception itself still propagates to the caller.
        /// </summary>
        private void buttonEditLicenseFilePath_ButtonClick(object sender, ButtonPressedEventArgs e) {
            try {

                DialogProgressController.Current.ShowForm(this, WaitAction.Pleasewait);
                OnImportFile?.Invoke(this, EventArgs.Empty);
            }
            finally {
                DialogProgressController.Current.CloseForm();
            }
        }

        #endregion Simple controls

        private void barButtonItemNext_ItemClick(object sender, EventArgs e) {
            Next();
        }

        private void simpleButtonNext_Click(object sender, EventArgs e) {
            Next();
        }

        private void simpleButtonPrevious_Click(object sender, EventArgs e) {
            Previous();
        }

        /// <summary>
        /// Both the ribbon item and the button come here. The result is set before Close, so
        /// ShowDialog returns OK.
        /// </summary>
        private void Next() {
            DialogResult = System.Windows.Forms.DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Returns No rather than Cancel, so a caller of ShowDialog can tell a step back apart from
        /// a confirmed Next.
        /// </summary>
        private void Previous() {
            DialogResult = System.Windows.Forms.DialogResult.No;
            this.Close();
        }

        #region IFormBase

        /// <summary>
        /// Each explicit IFormBase event just adds or removes the handler on the Form event of the
        /// same name, so subscribers through the interface get the same notifications.
        /// </summary>
        event System.ComponentModel.CancelEventHandler Common.UI.Interfaces.Forms.IFormBase.Closing {
            add { Closing += value; }
            remove { Closing -= value; }
        }

        event EventHandler Common.UI.Interfaces.Forms.IFormBase.Closed {
            add { Closed += value; }
            remove { Closed -= value; }
        }

        event EventHandler Common.UI.Interfaces.Forms.IFormBase.Shown {
            add { Shown += value; }
            remove { Shown -= value; }
        }

        event System.Windows.Forms.FormClosingEventHandler Common.UI.Interfaces.Forms.IFormBase.FormClosing {
            add { FormClosing += value; }
            remove { FormClosing -= value; }
        }

        event System.Windows.Forms.FormClosedEventHandler Common.UI.Interfaces.Forms.IFormBase.FormClosed {
            add { FormClosed += value; }
            remove { FormClosed -= value; }
        }

        event EventHandler Common.UI.Interfaces.Forms.IFormBase.Load {
            add { Load += value; }
            remove { Load -= value; }
        }

        int Common.UI.Interfaces.Forms.IFormBase.Height {
            get { return Height; }
        }

        int Common.UI.Interfaces.Forms.IFormBase.Width {
            get { return Width; }
        }

        bool Common.UI.Interfaces.Forms.IFormBase.Visible {
            get { return Visible; }
        }

        void Common.UI.Interfaces.Forms.IFormBase.Show() {
            Show();
        }

        void Common.UI.Interfaces.Forms.IFormBase.Close() {
            Close();
        }

        /// <summary>
        /// Blocks until Next, Previous or another close ends the dialog, then returns the result
        /// set at that point.
        /// </summary>
        System.Windows.Forms.DialogResult Common.UI.Interfaces.Forms.IFormBase.ShowDialog() {
            return ShowDialog();
        }

        System.Windows.Forms.DialogResult Common.UI.Interfaces.Forms.IFormBase.DialogResult {
            get { return DialogResult; }
        }

        #endregion IFormBase
    }
}
