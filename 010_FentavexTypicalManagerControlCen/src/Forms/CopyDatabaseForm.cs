/*
 * Asks the user for a name to copy a database to and accepts it only if the caller's validation
 * returns no message. The OK click runs the name through the DoValidateNewDatabaseName subscriber.
 * An empty result closes the dialog with OK. Any other result marks the text box and shows the
 * message.
 */
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Fentavex.TypicalManager.DevExpressComponent.UI.Forms;
using Fentavex.TypicalManager.ControlCenter.Client.Controllers;

namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    public partial class CopyDatabaseForm : BaseOKCancelForm
    {
        /// <summary>
        /// Returns an error message for the given name, or null or an empty string when the name is
        /// acceptable.
        /// </summary>
        internal delegate string ValidateNewDatabaseName(string databaseName);

        internal event ValidateNewDatabaseName DoValidateNewDatabaseName;

        public string DatabaseName
        {
            get { return newDatabaseNameTextBox.Text; }
        }

        public TextEdit TextEditSelectedDB
        {
            get { return selectedDatabaseTextBox; }
        }

        public TextEdit TextEditNewNameDB
        {
            get { return newDatabaseNameTextBox; }
        }

        public CopyDatabaseForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// On a rejected name the dialog stays open, so the user can correct it and press OK again.
        /// </summary>
        protected override void ButtonOKClick()
        {
            var validationStatus = ValidateDatabase(newDatabaseNameTextBox.Text);
            if (string.IsNullOrEmpty(validationStatus))
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                ControlCenterDialogController.Instance.ShowInformationDialog(validationStatus);
            }
        }
        private string ValidateDatabase(string databaseName)
        {
            var status = string.Empty;
            // With no subscriber the status stays empty, so any name, even a blank one, is
            // accepted.
            if (DoValidateNewDatabaseName != null)
            {
                status = DoValidateNewDatabaseName(databaseName);
            }
            if (!string.IsNullOrEmpty(status))
            {
                newDatabaseNameTextBox.SetError(status);
            }
            return status;
        }
    }
}
