/*
 * Dialogs for naming databases. The rename and new database dialogs check the name through a
 * validating event before closing with OK. The update dialog lists the databases with their
 * versions and lets the user pick a folder for the log. Callers read the results from properties
 * after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.Client.Controllers;
using Fentavex.TypicalManager.DevExpressComponent.UI.Forms;

namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    /// <summary>
    /// Asks for a database name that the controller's check accepts.
    /// </summary>
    public class RenameDatabaseForm : BaseOKCancelForm
    {
        /// <summary>
        /// Uses CopyDatabaseForm's delegate type; a handler returns null or empty to accept the
        /// name, or a message to show.
        /// </summary>
        internal event CopyDatabaseForm.ValidateNewDatabaseName DoValidateNewDatabaseName;

        public RenameDatabaseForm()
        {
            Text = Localizer.GetString("RenameDatabase");
            TextEditNewName = new TextEdit { Dock = DockStyle.Top };
            clientPanel.Controls.Add(TextEditNewName);
        }

        public TextEdit TextEditNewName { get; }

        protected override void ButtonOKClick()
        {
            // With no handler attached, status is null and any name is accepted.
            var status = DoValidateNewDatabaseName?.Invoke(TextEditNewName.Text);
            // A rejected name only shows the message, and the dialog stays open for another try.
            if (string.IsNullOrEmpty(status))
                DialogResult = DialogResult.OK;
            else
                ControlCenterDialogController.Instance.ShowInformationDialog(status);
        }
    }

    /// <summary>
    /// A new database's name and the server logins that become its users.
    /// </summary>
    public class NewDatabaseForm : RenameDatabaseForm
    {
        /// <summary>
        /// CheckOnClick makes one click toggle the check instead of first selecting the row.
        /// </summary>
        private readonly CheckedListBox fUserNames = new CheckedListBox { Dock = DockStyle.Fill, CheckOnClick = true };

        public NewDatabaseForm(List<string> userNames)
        {
            Text = Localizer.GetString("NewDatabase");
            // Cast to object because Items.AddRange takes an object array.
            fUserNames.Items.AddRange(userNames.Cast<object>().ToArray());
            clientPanel.Controls.Add(fUserNames);
            // Moved to the front, the filled list is docked after the top-docked name box and
            // takes the space below it.
            fUserNames.BringToFront();
        }

        public string DatabaseName => TextEditNewName.Text;

        /// <summary>
        /// Items were added as strings, so the cast holds; the order follows the list.
        /// </summary>
        public List<string> SelectedUserNames => fUserNames.CheckedItems.Cast<string>().ToList();
    }

    /// <summary>
    /// Lists the databases to update with their version and the folder for the update log.
    /// </summary>
    public class ConfirmDatabaseUpdateForm : BaseOKCancelForm
    {
        private readonly ButtonEdit fLogDirectory = new ButtonEdit { Dock = DockStyle.Bottom };

        public ConfirmDatabaseUpdateForm(List<TypicalManagerDatabase> databases, Func<Version, string> productVersion)
        {
            Text = Localizer.GetString("UpdateDatabases");
            var list = new ListBox { Dock = DockStyle.Fill };
            // Each line shows the database name, its version, and the text the caller's function
            // gives for that version.
            list.Items.AddRange(databases.Select(d => $"{d.Name}  {d.Version}  {productVersion(d.Version)}").Cast<object>().ToArray());
            fLogDirectory.ButtonClick += (sender, e) =>
            {
                // The folder browser opens at the current folder; cancelling leaves LogDirectory
                // unchanged.
                using (var dialog = new FolderBrowserDialog { SelectedPath = LogDirectory })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        LogDirectory = dialog.SelectedPath;
                }
            };
            // Added first, the filled list is docked last, after the bottom folder box has taken
            // its strip.
            clientPanel.Controls.Add(list);
            clientPanel.Controls.Add(fLogDirectory);
        }

        public string LogDirectory
        {
            // Whatever is in the box, typed or picked; nothing here checks that the folder exists.
            get => fLogDirectory.Text;
            set => fLogDirectory.Text = value;
        }
    }
}
