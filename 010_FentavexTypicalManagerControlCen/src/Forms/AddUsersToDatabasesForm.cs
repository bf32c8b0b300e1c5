/*
 * A dialog for adding a user to Typical Manager databases, or editing one, and choosing a profile
 * per database. The private constructor builds the controls and fills a grid with one row per
 * database. In edit mode the public constructor then fills the name fields, and the Load handler
 * ticks the databases the user already belongs to. On OK the input is validated, and the ticked
 * rows and field values are raised through AddUsers for a subscriber to act on. Typing a valid
 * Windows user name ticks and locks the Windows-auth box, which in turn disables the password
 * field.
 */
using Fentavex.TypicalManager.DevExpressComponent.UI.Forms;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;

using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Services;
using Fentavex.TypicalManager.ControlCenter.Client.ClientEntities;
using Fentavex.TypicalManager.ControlCenter.Client.Controllers;
using Fentavex.TypicalManager.ControlCenter.Client.Events;
using Fentavex.TypicalManager.ControlCenter.Client.Localization;
using Fentavex.TypicalManager.ControlCenter.Client.Utils;
using Fentavex.TypicalManager.Utils;

namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    public class AddUsersToDatabasesForm : BaseOKCancelForm
    {
        /// <summary>
        /// Editors handed to ProfileRepositoryHelper.GetEdit on every cell-edit request, so they
        /// are kept across rows rather than made once per call.
        /// </summary>
        private readonly Dictionary<int, RepositoryItem> fCachedProfiles;

        /// <summary>
        /// Null in add mode; in edit mode it drives the Load preselection and supplies OldUserName
        /// and OriginalDatabases on OK.
        /// </summary>
        private readonly UserDatabasesDto fUserDatabases;

        private IContainer components;

        private LabelControl DisplayNameLabel;

        private LabelControl PasswordLabel;

        private LabelControl UsernameLabel;

        private GridControl gridControldatabaserole;

        private GridView gridView1;

        private RepositoryItemComboBox repositoryItemComboBox1;

        private LabelControl label1;

        private LinkLabel SearchADuser;

        private TextEdit fDisplayNameTextBox;

        private CheckEdit CreateWindowsAuth;

        private TextEdit PasswordTextBox;

        private TextEdit fUserNameTextBox;

        public AddUsersToDatabasesForm()
            : this(ViewMode.Add)
        {
        }

        /// <summary>
        /// The chained private constructor runs first, so the controls exist before they are filled
        /// here.
        /// </summary>
        public AddUsersToDatabasesForm(UserDatabasesDto userDatabases)
            : this(ViewMode.Edit)
        {
            fUserDatabases = userDatabases;

            var systemUser = userDatabases.User;
            fUserNameTextBox.Text = systemUser.UserName;

            fDisplayNameTextBox.Text = systemUser.Name;
            // This runs after the edit-mode setup and resets Enabled from the check state, so a
            // name that is not a valid Windows name re-enables the box.
            SetCheckBoxWindowsAuth();
        }

        private AddUsersToDatabasesForm(ViewMode viewMode) : base()
        {
            fGridController = new GridController();
            InitializeComponent();
            // Buffered firing raises EditValueChanged after typing pauses, so the Windows-name
            // check does not run on every keystroke.
            fUserNameTextBox.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;

            switch (viewMode)
            {
                case ViewMode.Add:
                {
                    // Only add mode re-checks the Windows box as the name changes; in edit mode
                    // the name field is disabled.
                    fUserNameTextBox.EditValueChanged += OnUserNameChanged;
                    Text = LocalizationHelper.GetString("RibbonAddUser");
                    AddUserLabel.Text = LocalizationHelper.GetString("RibbonAddUser");
                    break;
                }

                case ViewMode.Edit:
                {
                    fUserNameTextBox.Enabled = false;
                    CheckBoxWindowsAuth.Enabled = false;
                    Text = LocalizationHelper.GetString("RibbonEditUser");
                    AddUserLabel.Text = LocalizationHelper.GetString("RibbonEditUser");
                    break;
                }

                default:
                {
                    throw new NotSupportedException(viewMode.GetType().Name);
                }
            }

            if (fCachedProfiles == null)
            {
                fCachedProfiles = new Dictionary<int, RepositoryItem>();
            }
            else
            {
                fCachedProfiles.Clear();
            }

            // Each row starts with only a database name; ProfileName is filled later for databases
            // the user already has.
            var dataBaseList = DatabaseDataFactory.GetTypicalManagerDatabases().Select(database => new DatabaseProfileDto { DatabaseName = database.Name }).ToList();

            ProfileRepositoryHelper.Configure(fGridController, gridView1, dataBaseList);

            gridView1.OptionsView.ColumnAutoWidth = true;
        }

        public string Sid { get; set; }

        internal string UserName
        {
            get => fUserNameTextBox.Text;
            set => fUserNameTextBox.Text = value;
        }

        internal string DisplayName
        {
            get => fDisplayNameTextBox.Text;
            set => fDisplayNameTextBox.Text = value;
        }

        internal event CreateUserMultipleDatabasesEventHandler AddUsers;

        internal event EventHandler OnActiveDirectory;

        public DevExpress.XtraEditors.CheckEdit CheckBoxWindowsAuth => CreateWindowsAuth;

        public DevExpress.XtraEditors.LabelControl AddUserLabel { get; private set; }

        private readonly GridController fGridController;

        private void OnUserNameChanged(object sender, EventArgs e) => SetCheckBoxWindowsAuth();

        private void SetCheckBoxWindowsAuth()
        {
            // A valid Windows name ticks the box and disables it, so it cannot be unticked; any
            // other name unticks it and lets the user choose.
            CheckBoxWindowsAuth.Checked = UserService.IsValidWindowsUsername(UserName);
            CheckBoxWindowsAuth.Enabled = !CheckBoxWindowsAuth.Checked;
        }

        private void CreateWindowsAuth_CheckedChanged(object sender, EventArgs e)
        {
            // Windows-auth users get no password here.
            PasswordTextBox.Enabled = !CheckBoxWindowsAuth.Checked;
        }

        private void AddUsersToDatabasesForm_Load(object sender, EventArgs e)
        {
            // Add mode has nothing to preselect.
            if (fUserDatabases == null)
            {
                return;
            }

            // Check databases
            for (int row = 0; row < gridView1.RowCount; row++)
            {
                var database = gridView1.GetRow(row) as DatabaseProfileDto;
                if (database != null && fUserDatabases.Databases.Any(x => x.Name == database.DatabaseName))
                {
                    // One service call per matching database, to read the user's current profile
                    // there.
                    var user = UserService.GetUserData(fUserDatabases.User.UserName, database.DatabaseName);

                    database.ProfileName = user.UserProfile.Name;

                    // With CheckBoxRowSelect, selecting a row ticks its checkbox, and the ticked
                    // rows are what OK sends.
                    gridView1.SelectRow(row);
                }
            }
        }

        private void gridView1_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            ProfileRepositoryHelper.GetEdit(fCachedProfiles, fGridController, sender as GridView, e);
        }

        private bool IsValid()
        {
            var dialogController = ControlCenterDialogController.Instance;

            if (fUserNameTextBox.Text.IsBlank())
            {
                fUserNameTextBox.ErrorText = LocalizationHelper.GetString("InputRequiredFieldUserName");
                dialogController.ShowErrorDialog(fUserNameTextBox.ErrorText);
                return false;
            }

            // A ticked box alone is not enough; the name must also pass the Windows-name check.
            if (CheckBoxWindowsAuth.Checked && !UserService.IsValidWindowsUsername(fUserNameTextBox.Text))
            {
                fUserNameTextBox.ErrorText = LocalizationHelper.GetString("InvalidWindowsUser");
                dialogController.ShowErrorDialog(fUserNameTextBox.ErrorText);
                return false;
            }

            return true;
        }

        protected override void ButtonOKClick()
        {
            if (!IsValid())
            {
                return;
            }

            // Only ticked rows are sent, each carrying its chosen ProfileName; with none ticked
            // the list is empty.
            var rows = gridView1.GetSelectedRows();

            var databases = rows.Select(row => gridView1.GetRow(row) as DatabaseProfileDto).ToList();

            // In add mode OldUserName and OriginalDatabases are null; a blank display name becomes
            // null, and the password text is sent even when the field is disabled.
            var eventArgs = new CreateUserMultipleDatabasesEventArgs
            {
                UserName = UserName,
                OldUserName = fUserDatabases?.User.UserName,
                OriginalDatabases = fUserDatabases?.Databases,
                Password = PasswordTextBox.Text,
                Form = this,
                DisplayName = DisplayName.IsBlank() ? null : DisplayName,
                Databases = databases
            };

            // With no subscriber nothing is created.
            AddUsers?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// The form does no Active Directory search itself; it only raises OnActiveDirectory.
        /// </summary>
        private void SearchADUser_LinkClicked(object sender, EventArgs e) => OnActiveDirectory?.Invoke(sender, e);

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            AddUserLabel = new LabelControl();
            DisplayNameLabel = new LabelControl();
            PasswordLabel = new LabelControl();
            UsernameLabel = new LabelControl();
            gridControldatabaserole = new GridControl();
            gridView1 = new GridView();
            repositoryItemComboBox1 = new RepositoryItemComboBox();
            label1 = new LabelControl();
            SearchADuser = new LinkLabel();
            fDisplayNameTextBox = new TextEdit();
            fUserNameTextBox = new TextEdit();
            PasswordTextBox = new TextEdit();
            CreateWindowsAuth = new CheckEdit();
            ((ISupportInitialize)panelControlContent).BeginInit();
            panelControlContent.SuspendLayout();
            ((ISupportInitialize)panelControlButtons).BeginInit();
            ((ISupportInitialize)gridControldatabaserole).BeginInit();
            ((ISupportInitialize)gridView1).BeginInit();
            ((ISupportInitialize)repositoryItemComboBox1).BeginInit();
            ((ISupportInitialize)fDisplayNameTextBox.Properties).BeginInit();
            ((ISupportInitialize)fUserNameTextBox.Properties).BeginInit();
            ((ISupportInitialize)PasswordTextBox.Properties).BeginInit();
            ((ISupportInitialize)CreateWindowsAuth.Properties).BeginInit();
            SuspendLayout();
            //
            // panelControlContent
            //
            panelControlContent.Controls.Add(CreateWindowsAuth);
            panelControlContent.Controls.Add(PasswordTextBox);
            panelControlContent.Controls.Add(fUserNameTextBox);
            panelControlContent.Controls.Add(fDisplayNameTextBox);
            panelControlContent.Controls.Add(AddUserLabel);
            panelControlContent.Controls.Add(gridControldatabaserole);
            panelControlContent.Controls.Add(SearchADuser);
            panelControlContent.Controls.Add(label1);
            panelControlContent.Controls.Add(DisplayNameLabel);
            panelControlContent.Controls.Add(UsernameLabel);
            panelControlContent.Controls.Add(PasswordLabel);
            panelControlContent.Size = new Size(527, 597);
            //
            // panelControlButtons
            //
            panelControlButtons.Location = new Point(0, 597);
            panelControlButtons.Size = new Size(527, 41);
            //
            // AddUserLabel
            //
            AddUserLabel.AutoSize = true;
            AddUserLabel.Font = new Font("Tahoma", 15f);
            AddUserLabel.Location = new Point(23, 11);
            AddUserLabel.Name = "AddUserLabel";
            AddUserLabel.Size = new Size(115, 24);
            AddUserLabel.TabIndex = 80011;
            AddUserLabel.Text = "Create User";
            //
            // DisplayNameLabel
            //
            DisplayNameLabel.AutoSize = true;
            DisplayNameLabel.Location = new Point(24, 52);
            DisplayNameLabel.Name = "DisplayNameLabel";
            DisplayNameLabel.Size = new Size(71, 13);
            DisplayNameLabel.TabIndex = 80010;
            DisplayNameLabel.Text = "Display Name";
            //
            // PasswordLabel
            //
            PasswordLabel.AutoSize = true;
            PasswordLabel.Location = new Point(43, 104);
            PasswordLabel.Name = "PasswordLabel";
            PasswordLabel.Size = new Size(53, 13);
            PasswordLabel.TabIndex = 80012;
            PasswordLabel.Text = "Password";
            //
            // UsernameLabel
            //
            UsernameLabel.AutoSize = true;
            UsernameLabel.Location = new Point(41, 78);
            UsernameLabel.Name = "UsernameLabel";
            UsernameLabel.Size = new Size(55, 13);
            UsernameLabel.TabIndex = 80013;
            UsernameLabel.Text = "Username";
            //
            // gridControldatabaserole
            //
            gridControldatabaserole.Location = new Point(76, 213);
            gridControldatabaserole.MainView = gridView1;
            gridControldatabaserole.Name = "gridControldatabaserole";
            gridControldatabaserole.Size = new Size(439, 363);
            gridControldatabaserole.TabIndex = 80022;
            gridControldatabaserole.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
            //
            // gridView1
            //
            gridView1.GridControl = gridControldatabaserole;
            gridView1.Name = "gridView1";
            gridView1.OptionsMenu.EnableColumnMenu = false;
            gridView1.OptionsSelection.CheckBoxSelectorColumnWidth = 30;
            gridView1.OptionsSelection.MultiSelect = true;
            gridView1.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.CustomRowCellEdit += gridView1_CustomRowCellEditForEditing;
            //
            // repositoryItemComboBox1
            //
            repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new Point(12, 213);
            label1.Name = "label1";
            label1.Size = new Size(58, 13);
            label1.TabIndex = 80015;
            label1.Text = "Databases";
            //
            // SearchADuser
            //
            SearchADuser.AutoSize = true;
            SearchADuser.Location = new Point(208, 78);
            SearchADuser.Name = "SearchADuser";
            SearchADuser.Size = new Size(145, 13);
            SearchADuser.TabIndex = 80017;
            SearchADuser.TabStop = true;
            SearchADuser.Text = "Search Active Directory User";
            SearchADuser.Click += SearchADUser_LinkClicked;
            //
            // fDisplayNameTextBox
            //
            fDisplayNameTextBox.Location = new Point(102, 49);
            fDisplayNameTextBox.Name = "DisplayNameTextBox";
            fDisplayNameTextBox.Size = new Size(100, 20);
            fDisplayNameTextBox.TabIndex = 80018;
            //
            // fUserNameTextBox
            //
            fUserNameTextBox.Location = new Point(102, 75);
            fUserNameTextBox.MenuManager = ribbon;
            fUserNameTextBox.Name = "UsernameTextbox";
            fUserNameTextBox.Size = new Size(100, 20);
            fUserNameTextBox.TabIndex = 80019;
            //
            // PasswordTextBox
            //
            PasswordTextBox.Location = new Point(102, 101);
            PasswordTextBox.Name = "PasswordTextBox";
            PasswordTextBox.Properties.UseSystemPasswordChar = true;
            PasswordTextBox.Size = new Size(100, 20);
            PasswordTextBox.TabIndex = 80020;
            //
            // CreateWindowsAuth
            //
            CreateWindowsAuth.Location = new Point(102, 127);
            CreateWindowsAuth.Name = "CreateWindowsAuth";
            CreateWindowsAuth.Properties.Caption = "Is Windows User?";
            CreateWindowsAuth.Size = new Size(142, 19);
            CreateWindowsAuth.TabIndex = 80021;
            CreateWindowsAuth.CheckedChanged += CreateWindowsAuth_CheckedChanged;
            //
            // AddUsersToDatabasesForm
            //
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Inherit;
            ClientSize = new Size(527, 718);
            Name = "AddUsersToDatabasesForm";
            Text = "Add user to databases";
            Load += AddUsersToDatabasesForm_Load;
            ((ISupportInitialize)panelControlContent).EndInit();
            panelControlContent.ResumeLayout(false);
            panelControlContent.PerformLayout();
            ((ISupportInitialize)panelControlButtons).EndInit();
            ((ISupportInitialize)gridControldatabaserole).EndInit();
            ((ISupportInitialize)gridView1).EndInit();
            ((ISupportInitialize)repositoryItemComboBox1).EndInit();
            ((ISupportInitialize)fDisplayNameTextBox.Properties).EndInit();
            ((ISupportInitialize)fUserNameTextBox.Properties).EndInit();
            ((ISupportInitialize)PasswordTextBox.Properties).EndInit();
            ((ISupportInitialize)CreateWindowsAuth.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// Chooses which public constructor path ran and so which title, enabled fields and
        /// name-change wiring apply.
        /// </summary>
        private enum ViewMode
        {
            Add,
            Edit
        }
    }
}
