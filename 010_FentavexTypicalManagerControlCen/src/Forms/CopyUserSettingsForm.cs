/*
 * Copies a source user's settings to users that are ticked in a grid. The source user and database
 * are passed into the constructor and appended to their labels. The caller fills the grid and the
 * destination combo box through UserList and ComboBoxDatabase. OK gathers the selected rows and
 * raises OnCopySettings.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using System;
using Fentavex.TypicalManager.ControlCenter.Client.Events;
using Fentavex.TypicalManager.DevExpressComponent.UI.Forms;
using System.Collections.Generic;
using DevExpress.XtraGrid.Views.Grid;

namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    public partial class CopyUserSettingsForm : BaseOKCancelForm
    {
        internal event CopyUserSettingsEventHandler OnCopySettings;

        public string DatabaseName { get; set; }

        public IUser User { get; set; }

        public DevExpress.XtraGrid.GridControl UserList
        {
            get { return gridControl1; }
        }

        public System.Windows.Forms.ComboBox ComboBoxDatabase
        {
            get { return comboBox2; }
        }   
        
        protected override void ButtonOKClick()
        {
            var args = new CopyUserSettingsEventArgs
            {
                Form = this,
                Source = User,
                Destination = new List<IUser>(),
                Database = DatabaseName
            };
            var view = gridControl1.DefaultView as GridView;

            // GetSelectedRows returns the ticked check-box rows. Each row is read as IDatabaseUser
            // and then cast to IUser.
            foreach (var row in view.GetSelectedRows())
            {
                args.Destination.Add((IUser)(view.GetRow(row) as IDatabaseUser));
            }
            OnCopySettings(this, args);
        }

        public CopyUserSettingsForm(string databaseName, IUser IUser)
        {
            // Both values are stored before InitializeComponent, and the labels are extended only
            // after it has created them.
            this.DatabaseName = databaseName;
            this.User = IUser;
            InitializeComponent();
            // The value goes on a new line under the label's own caption, for example "Source
            // User: " followed by the user's name.
            SourceUserLabel.Text += Environment.NewLine + User.UserName;
            InDatabaseLabel.Text += Environment.NewLine + databaseName;
        }
    }
}
