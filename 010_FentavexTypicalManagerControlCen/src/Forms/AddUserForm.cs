/*
 * Backs a dialog that adds, edits, copies or imports a database user, depending on which public
 * constructor is called. Each public constructor picks a ViewMode and chains to the private
 * constructor, which shows, hides or locks fields for that mode. On OK, IsValid runs first. Edit
 * then updates User in place and raises OnEditUser. Add, Copy and Import instead pack the inputs
 * and the form itself into event data for their own event. Only Edit sets DialogResult here; the
 * other modes leave closing the form to their event handlers.
 */
namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    using Fentavex.TypicalManager.DevExpressComponent.UI.Forms;
    using DevExpress.XtraEditors.Controls;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
    using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects;
    using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Providers;
    using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Services;
    using Fentavex.TypicalManager.ControlCenter.Client.Controllers;
    using Fentavex.TypicalManager.ControlCenter.Client.Events;
    using Fentavex.TypicalManager.ControlCenter.Client.Interfaces;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    public partial class AddUserForm
        : BaseOKCancelForm
    {
        private readonly IDatabaseInformation fDatabase;
        private readonly ViewMode fViewMode;
        private readonly Version fVersion;
        /// <summary>
        /// Chosen only by the constructor overloads and never changed afterwards, so every later
        /// branch on fViewMode sees the same mode.
        /// </summary>
        private enum ViewMode
        {
            Add,
            Edit,
            Copy,
            Import
        }
        /// <summary>
        /// Set only by the import constructor; in every other mode it stays null.
        /// </summary>
        private readonly List<DatabaseUserSetting> fSettings;
        /// <summary>
        /// InitializeComponent must run first because it creates every control used below,
        /// including the CheckBox and ComboBox properties. Buffered firing raises EditValueChanged
        /// after typing pauses rather than on each keystroke, which limits how often
        /// OnUserNameChanged runs.
        /// </summary>
        private AddUserForm(ViewMode viewMode, IDatabaseInformation database, string userName)
        {
            this.InitializeComponent();
            this.fViewMode = viewMode;
            this.fDatabase = database;
            this.fUsernameTextBox.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            switch (viewMode)
            {
                case ViewMode.Add:
                    // Edit never subscribes because its user name is read-only. In Copy and Import
                    // the handler is attached before UserName is set, so the preset name is
                    // checked as well.
                    this.fUsernameTextBox.EditValueChanged += this.OnUserNameChanged;
                    break;
                case ViewMode.Edit:
                    this.fUsernameTextBox.ReadOnly = true;
                    this.CheckBoxWindowsAuth.Enabled = false;
                    this.UserName = userName;
                    // Clearing the box means an edit saves an empty password unless a new one is
                    // typed.
                    this.passwordTextBox.Text = string.Empty;
                    this.SourceDatabaseLabel.Visible = true;
                    this.sourceDatabaseTextBox.Visible = true;
                    this.Text = AddUserForm_Resources.EditUsersConfirm;
                    this.AddUserLabel.Text = AddUserForm_Resources.RibbonEditUser;
                    break;
                case ViewMode.Copy:
                    this.fUsernameTextBox.EditValueChanged += this.OnUserNameChanged;
                    this.UserName = userName;
                    this.DBCombobox.Visible = true;
                    this.DatabaseLabel.Visible = true;
                    this.DBCombobox.TabStop = true;
                    this.SourceUsertextBox.Text = userName;
                    this.SourceUsertextBox.Visible = true;
                    this.SourceUserLabel.Visible = true;
                    this.AddUserLabel.Text = AddUserForm_Resources.RibbonCopyUser;
                    break;
                case ViewMode.Import:
                    this.fUsernameTextBox.EditValueChanged += this.OnUserNameChanged;
                    this.UserName = userName;
                    this.CheckBoxEnableDisable.Checked = true;
                    this.passwordTextBox.Text = string.Empty;
                    this.AddUserLabel.Text = AddUserForm_Resources.RibbonimportUser;
                    break;
                default:
                    throw new NotSupportedException(viewMode.GetType().ToString());
            }
        }
        public AddUserForm(IDatabaseInformation database)
            : this(ViewMode.Add, database, string.Empty)
        {
        }
        /// <summary>
        /// The private constructor runs first, so UserName is already filled when the display name,
        /// settings and version are copied from the export.
        /// </summary>
        public AddUserForm(IDatabaseInformation database, UserExportDto user)
            : this(ViewMode.Import, database, user.UserName)
        {
            this.DisplayNameTextBox.Text = user.Name;
            this.fSettings = user.UserSettings;
            this.fVersion = user.Version;
        }
        /// <summary>
        /// The user must be a DatabaseUser; otherwise User is null and the next line throws. The
        /// user's Enabled value replaces the checked default set by the designer.
        /// </summary>
        public AddUserForm(IDatabaseInformation database, IUser user)
            : this(ViewMode.Edit, database, user.UserName)
        {
            this.User = user as DatabaseUser;
            this.CheckBoxEnableDisable.Checked = this.User.Enabled;
            this.DisplayNameTextBox.Text = this.User.Name;
        }
        /// <summary>
        /// The bool only selects this overload; its value is never read.
        /// </summary>
        public AddUserForm(IDatabaseInformation database, IUser user, bool copy)
            : this(ViewMode.Copy, database, user.UserName)
        {
            this.User = user as DatabaseUser;
        }
        private IControlCenterDialogController Dialog
        {
            get { return ControlCenterDialogController.Instance; }
        }
        internal event CreateUserEventHandler OnCreateUser;
        internal event EditUserEventHandler OnEditUser;
        internal event CopyUserEventHandler OnCopyUser;
        internal event ImportUserEventHandler OnImportUser;
        internal event EventHandler OnActiveDirectory;
        /// <summary>
        /// Null in Add and Import modes, so code that reads it must be limited to Edit and Copy.
        /// </summary>
        internal DatabaseUser User { get; }
        internal string UserName
        {
            get { return this.fUsernameTextBox.Text; }
            set { this.fUsernameTextBox.Text = value; }
        }
        /// <summary>
        /// With a domain connection, the Windows box is ticked only when the name passes
        /// IsValidWindowsUsername. Once ticked, it is disabled so it cannot be unticked, and its
        /// CheckedChanged handler disables the password box. Without a domain connection, the tick
        /// is left alone but is still locked if it is set.
        /// </summary>
        private void OnUserNameChanged ( object sender, EventArgs e )
        {
            if (DomainProvider.Instance.HasDomainConnection())
            {
                this.CheckBoxWindowsAuth.Checked = UserService.IsValidWindowsUsername ( this.UserName );
            }
            this.CheckBoxWindowsAuth.Enabled = !this.CheckBoxWindowsAuth.Checked;
        }
        /// <summary>
        /// Runs three checks in order and stops at the first failure. That failure's message is
        /// stored on the user-name editor and also shown in a dialog.
        /// </summary>
        private bool IsValid()
        {
            if (string.IsNullOrEmpty(this.UserName))
            {
                this.fUsernameTextBox.ErrorText = AddUserForm_Resources.InputRequiredFieldUserName;
                this.Dialog.ShowErrorDialog(this.fUsernameTextBox.ErrorText);
                return false;
            }
            // In Copy mode, uniqueness is checked against the chosen destination database. If
            // nothing valid is selected, the check falls back to fDatabase.
            var targetDatabase = this.fViewMode == ViewMode.Copy ? this.DBCombobox.SelectedItem as IDatabaseInformation : null;
            if (UserService.CheckIfUserExists(this.UserName, (targetDatabase ?? this.fDatabase).Name))
            {
                // An existing name is accepted only when it equals User.UserName. For example,
                // editing "alice" passes, and so does copying "alice" under her own name into a
                // database that already has "alice".
                if (this.User == null || this.UserName != this.User.UserName)
                {
                    this.fUsernameTextBox.ErrorText = AddUserForm_Resources.UserAlreadyExists;
                    this.Dialog.ShowErrorDialog(this.fUsernameTextBox.ErrorText);
                    return false;
                }
            }
            // This is checked again here because the box can be ticked by hand whenever
            // OnUserNameChanged has not locked it.
            if (this.CheckBoxWindowsAuth.Checked && !UserService.IsValidWindowsUsername(UserName))
            {
                this.fUsernameTextBox.ErrorText = AddUserForm_Resources.InvalidWindowsUser;
                this.Dialog.ShowErrorDialog(this.fUsernameTextBox.ErrorText);
                return false;
            }
            return true;
        }
        /// <summary>
        /// If validation fails, the method returns before any event is raised and the form stays
        /// open.
        /// </summary>
        protected override void ButtonOKClick()
        {
            if ( !this.IsValid ( ) )
            {
                return;
            }
            switch (this.fViewMode)
            {
                case ViewMode.Copy:
                    // An empty display name is sent as null. The role and database are taken from
                    // the current combo box selections.
                    var copyUserInformation = new CopyUserDto()
                    {
                        Form = this,
                        User = this.User,
                        UserName = this.UserName,
                        Password = this.passwordTextBox.Text,
                        UserProfile = (IUserProfile)this.ComboBoxRoles.SelectedItem,
                        Database = (IDatabaseInformation)this.DBCombobox.SelectedItem,
                        DisplayName = string.IsNullOrEmpty(this.DisplayNameTextBox.Text) ? null : this.DisplayNameTextBox.Text
                    };
                    this.OnCopyUser?.Invoke(this, copyUserInformation);
                    break;
                case ViewMode.Edit:
                    // The User object is changed before OnEditUser runs, so these changes remain
                    // on it even if the handler sets Cancel.
                    var editUserInformation = new EditUserEventArgs();
                    this.User.UserName = this.UserName;
                    this.User.Password = this.passwordTextBox.Text;
                    // Wraps the chosen role together with this form's database name, because a
                    // profile is stored per database.
                    this.User.UserProfile = new DatabaseUserProfile((IUserProfile)ComboBoxRoles.SelectedItem, fDatabase.Name);
                    this.User.Name = string.IsNullOrEmpty(this.DisplayNameTextBox.Text) ? null : this.DisplayNameTextBox.Text;
                    this.User.DatabaseName = this.fDatabase.Name;
                    editUserInformation.DatabaseUser = this.User;
                    this.OnEditUser?.Invoke(this, editUserInformation);
                    // The form closes with OK only when no handler cancels the edit.
                    if (!editUserInformation.Cancel)
                    {
                        DialogResult = DialogResult.OK;
                    }
                    break;
                case ViewMode.Import:
                    // Sends the exported settings and version kept by the import constructor along
                    // with the values entered in the form.
                    var importUserInformation = new ImportUserEventArgs()
                    {
                        UserSettings = this.fSettings,
                        UserName = this.UserName,
                        Password = this.passwordTextBox.Text,
                        UserProfile = (IUserProfile)this.ComboBoxRoles.SelectedItem,
                        Database = this.fDatabase,
                        DisplayName = this.DisplayNameTextBox.Text.IsEmpty() ? null : this.DisplayNameTextBox.Text,
                        Form = this,
                        Version = this.fVersion
                    };
                    this.OnImportUser?.Invoke(this, importUserInformation);
                    break;
                case ViewMode.Add:
                    // Passing Form lets the handler act on this dialog, because this path never
                    // sets DialogResult itself.
                    var createUserInformation = new CreateUserEventArgs()
                    {
                        UserName = this.UserName,
                        Password = this.passwordTextBox.Text,
                        UserProfile = (IUserProfile)this.ComboBoxRoles.SelectedItem,
                        Database = this.fDatabase,
                        DisplayName = this.DisplayNameTextBox.Text.IsEmpty() ? null : this.DisplayNameTextBox.Text,
                        Form = this
                    };
                    this.OnCreateUser?.Invoke(this, createUserInformation);
                    break;
            }
        }
        /// <summary>
        /// Assigned by InitializeComponent through the private setter, and exposed read-only to
        /// other classes.
        /// </summary>
        public CheckBox CheckBoxWindowsAuth { get; private set; }
        public CheckBox CheckBoxEnableDisable { get; private set; }
        public ComboBox ComboBoxRoles { get; private set; }
        /// <summary>
        /// Exposes the destination database list used by Copy mode.
        /// </summary>
        public ComboBox ComboBoxDatabases
        {
            get { return this.DBCombobox; }
        }
        /// <summary>
        /// Fills the read-only box that the constructor shows only in Edit mode.
        /// </summary>
        internal void SetSourceDatabase(string databaseName)
        {
            this.sourceDatabaseTextBox.Text = databaseName;
        }
        /// <summary>
        /// Passes the link's original sender and event args on to subscribers.
        /// </summary>
        private void SearchADuser_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.OnActiveDirectory?.Invoke(sender, e);
        }
        /// <summary>
        /// DropDownList blocks free text, so SelectedItem is always one of the listed roles or
        /// nothing.
        /// </summary>
        private void AddUserForm_Shown(object sender, EventArgs e)
        {
            this.ComboBoxRoles.DropDownStyle = ComboBoxStyle.DropDownList;
            if (this.fViewMode == ViewMode.Edit)
            {
                // FindStringExact returns -1 when no role matches the user's profile name, which
                // leaves no role selected.
                this.ComboBoxRoles.SelectedIndex = this.ComboBoxRoles.FindStringExact(this.User.UserProfile.Name);
            }
        }
        /// <summary>
        /// Windows users get no password input, but any text already typed stays in the box and is
        /// still sent on OK.
        /// </summary>
        private void CreateWindowsAuth_CheckedChanged(object sender, EventArgs e)
        {
            this.passwordTextBox.Enabled = !this.CheckBoxWindowsAuth.Checked;
        }
    }
}
