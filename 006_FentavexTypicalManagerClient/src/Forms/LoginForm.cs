/*
 * Runs a modal login dialog where the user picks a server, database, authentication mode,
 * credentials and license key, prefilled from saved login settings. The constructor loads display
 * strings and stores the settings, then InitializeDisplay fills the dropdowns and only afterwards
 * attaches the buffered change handlers. As the user types, the server and database combos filter
 * their items, and a trailing browse entry raises events so the host can supply live server or
 * database names. Validation and the connection attempt are handed to event subscribers, which
 * report back through the event args. OK closes the form only after a successful login result, and
 * on close the current field values are published as a LoginInfo.
 */
#region Using Directives

using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Components;
using Fentavex.TypicalManager.Common.UI.Extensions;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Security;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Utils.Extensions;
using Fentavex.TypicalManager.Utils.Security;

#endregion

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// Login form.
    /// </summary>
    public partial class LoginForm : BaseModalForm, ILoginForm
    {
        #region private fields

        // Authentication modes
        private readonly string fWindowsAuthenticationMode;

        /// <summary>
        /// Display text for the two authentication choices. Comparing the combo's selected item
        /// against these strings is how the code tells Windows mode from SQL Server mode.
        /// </summary>
        private readonly string fServerAuthenticationMode;

        // This value is used to see if user wants to input his own server/database
        private readonly string fServerBrowseForMore;

        /// <summary>
        /// Text of the last item in the database combo. Selecting it asks the host for live
        /// database names instead of the saved ones.
        /// </summary>
        private readonly string fDatabaseBrowseForMore;

        /// <summary>
        /// Caption the options button shows while the options panel is open.
        /// </summary>
        private readonly string fLoginHideOptions;

        /// <summary>
        /// Caption the options button shows while the options panel is closed.
        /// </summary>
        private readonly string fLoginShowOptions;

        /// <summary>
        /// Caption of the offline license button. It is read inside InitializeComponent, so it must
        /// be loaded before that call.
        /// </summary>
        private readonly string fOfflineLicense;

        // list of servers from login settings
        private readonly List<string> fServers;

        // list of databases from login settings
        private List<string> fDatabases;

        // list of login settings servers + SQL servers
        private List<string> fAllServers;

        /// <summary>
        /// Holds the raw license key, not the display text shown in textEditLicenseKey.
        /// GetLoginInfo reports this value.
        /// </summary>
        private string fLicenseKey;

        /// <summary>
        /// Saved settings for the form's lifetime. Every saved-entry lookup (servers, databases,
        /// credentials) reads its LoginSettings list.
        /// </summary>
        private readonly LoginSettings fLoginSettings;

        #endregion

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="LoginForm"/> class.
        /// </summary>
        public LoginForm(LoginSettings loginSettings, string applicationStatus) : base(TmForms.None_DontSave)
        {
            // All resource strings are loaded before InitializeComponent, because the designer
            // code uses fOfflineLicense for the button caption.
            fWindowsAuthenticationMode = Resources.GetString("Login_Windows_Authenication_Mode");
            fServerAuthenticationMode = Resources.GetString("Login_Sql_Autenication_Mode");
            fServerBrowseForMore = Resources.GetString("Login_Browse_For_More_Servers");
            fDatabaseBrowseForMore = Resources.GetString("Login_Browse_For_More_Databases");
            fLoginHideOptions = Resources.GetString("Login_Hide_Options");
            fLoginShowOptions = Resources.GetString("Login_Show_Options");
            fOfflineLicense = Resources.GetString("Button_OfflineLicense");
            // Starts empty so the database filter handler can run Contains on it even before any
            // list is loaded.
            fDatabases = new List<string>();
            // Load login info
            fLoginSettings = YFactory.CheckIfOk(loginSettings, "TypicalManager");

            // Creates the controls. Everything below that touches a control must come after this
            // call.
            InitializeComponent();

            // fServers is the list of LoginSettings Servers
            fServers = ServersList;
            // fAllServers is the list of LoginSettings Servers + SqlServers
            fAllServers = fServers;

            // Seeds the key from the saved settings, or uses an empty string when there are none.
            // ShowOptions later pushes this value into the text box.
            fLicenseKey = fLoginSettings.LastSavedSettings?.LicenseKey ?? string.Empty; // this will be updated once SetLicenseKey is called

            // InitializeDisplay reads AuthenticationMode and ServerName directly from
            // LastSavedSettings, so that object must be non-null here.
            InitializeDisplay(loginSettings.LastSavedSettings, applicationStatus);
        }

        /// <summary>
        /// Raised when the user picks the server browse entry. The handler fills the args'
        /// Collection with server names, which then replace the dropdown items and fAllServers.
        /// </summary>
        public event GetSqlServerNamesEventDeclaration OnGetSqlServerNames;

        /// <summary>
        /// Raised when the user picks the database browse entry, with the selected server name. The
        /// handler fills the args' Collection.
        /// </summary>
        public event GetSqlDatabaseNamesEventDeclaration OnGetSqlDatabaseNames;

        /// <summary>
        /// Each of these validation events receives a YValidateDataEventArgs holding one field's
        /// text. Setting its Message marks that field as invalid. When an event has no subscriber,
        /// its check counts as passed.
        /// </summary>
        public event YValidateDataEventHandler OnValidateUser;

        public event YValidateDataEventHandler OnValidateSqlUser;

        public event YValidateDataEventHandler OnValidateSqlPassword;

        public event YValidateDataEventHandler OnValidateServerName;

        public event YValidateDataEventHandler OnValidateDatabaseName;

        /// <summary>
        /// The host tries the connection and writes LoginInfo.LoginResult into the args. Only
        /// SucceedLogin lets OK close the form.
        /// </summary>
        public event DatabaseConnectionEventHandler OnSetDatabaseConnection;

        /// <summary>
        /// Receives the field values gathered by GetLoginInfo when the form closes, whether through
        /// OK, Cancel or the window itself.
        /// </summary>
        public event LoginFormClosed OnLoginFormClosed;

        public event EventHandler OnOfflineLicenseClick;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the license spring key helper.
        /// </summary>
        private LicenseSpringKeyHelper LicenseSpringKeyHelper => ServiceLocator.GetInstance<LicenseSpringKeyHelper>();

        /// <summary>
        /// Returns the displayed key text, which may differ from the raw key kept in fLicenseKey.
        /// </summary>
        internal string LicenseKey => textEditLicenseKey.Text;

        private IList<LoginInfo> LoginInfoList => fLoginSettings.LoginSettings;

        /// <summary>
        /// Saved server names with duplicates removed. Distinct keeps each name at its first
        /// position, so the list follows the order of the saved entries.
        /// </summary>
        private List<string> ServersList => fLoginSettings.LoginSettings
                                                    .Select(x => x.ServerName)
                                                    .Distinct()
                                                    .ToList();

        #endregion

        #region Methods

        /// <summary>
        /// The interface members below forward to the private implementations, so callers outside
        /// the form reach the same logic as the buttons do.
        /// </summary>
        void ILoginForm.SetLicenseKey(string licenseKey, bool overrideKey)
        {
            SetLicenseKey(licenseKey, overrideKey);
        }

        void ILoginForm.ShowOptions()
        {
            ShowOptions();
        }

        void ILoginForm.SetLicenseError(string errorText)
        {
            // Marks the license field as critical. Any later ClearErrors call from a passing
            // validator also removes this mark.
            dxErrorProviderBase.SetError(textEditLicenseKey, errorText, ErrorType.Critical);
        }

        private void SimpleButtonOfflineLicense_Click(object sender, EventArgs e)
        {
            OnOfflineLicenseClick?.Invoke(sender, e);
        }

        private void SimpleButtonShowOptions_Click(object sender, EventArgs e)
        {
            ToggleOptions();
        }
        /// <summary>
        /// Switches between the compact and the expanded layout based on whether the options panel
        /// is currently visible.
        /// </summary>
        private void ToggleOptions()
        {
            if (panelControlOptions.Visible)
            {
                HideOptions();
                return;
            }
            ShowOptions();
        }

        private void ShowOptions()
        {
            // Makes the form taller so the options panel fits. The key is set without override, so
            // text the user already typed stays.
            panelControlOptions.Visible = true;
            simpleButtonShowOptions.Text = fLoginHideOptions;
            Height = 549;
            SetLicenseKey(fLicenseKey, overrideKey: false);
            simpleButtonOfflineLicense.Visible = true;
        }

        private void HideOptions()
        {
            // Restores the compact height that InitializeDisplay also uses and hides the offline
            // license button again.
            panelControlOptions.Visible = false;
            simpleButtonShowOptions.Text = fLoginShowOptions;
            Height = 412;
            simpleButtonOfflineLicense.Visible = false;
        }
        private void LoginForm_Closed(object sender, EventArgs e)
        {
            // Collects values from the controls at close time, so whatever is on screen at that
            // moment is reported, including after Cancel.
            OnLoginFormClosed?.Invoke(GetLoginInfo());
        }

        /// <summary>
        /// Initializes login display. Loads the servers that we have on our settings.
        /// </summary>
        /// <param name="loginInfo">Login information.</param>
        private void InitializeDisplay(LoginInfo loginInfo, string applicationStatus)
        {
            // The version and build labels come from the registered AssemblyInfo instance.
            var info = ServiceLocator.GetInstance<AssemblyInfo>();
            labelControlVersion.Text = info.AssemblyInformationalVersion;
            labelControlBuild.Text = info.AssemblyBuildDateTime.ToString();

            // set initial values of authentication dropdown
            comboBoxEditAuthenticationMode.Properties.Items.Clear();
            // Replaces the designer's literal items with resource strings. Windows must stay first
            // and SQL second, because GetSelectedAuthenticationMode turns the selected index
            // straight into the enum value.
            comboBoxEditAuthenticationMode.Properties.Items.AddRange(new object[] { fWindowsAuthenticationMode, fServerAuthenticationMode});
            var isWindowsAuthenticationMode = loginInfo.AuthenticationMode == AuthenticationMode.Windows;
            SetAuthenticationMode(loginInfo, isWindowsAuthenticationMode);

            // set initial values of servers dropdown
            comboBoxEditServer.Properties.Items.Clear();
            // Saved servers are listed only when the last saved entry names a server. The browse
            // entry is always added last, so it is present even when the list is otherwise empty.
            if (loginInfo.ServerName.NotNullNotEmpty())
            {
                comboBoxEditServer.Properties.Items.AddRange(fServers);
                comboBoxEditServer.Text = loginInfo.ServerName;
            }
            comboBoxEditServer.Properties.Items.Add(fServerBrowseForMore);

            // set initial values of databases dropdown
            fDatabases = FindDatabasesInServer((string)comboBoxEditServer.EditValue);
            comboBoxEditDatabase.Properties.Items.Clear();
            comboBoxEditDatabase.Properties.Items.AddRange(fDatabases);
            comboBoxEditDatabase.Text = loginInfo.DatabaseName;
            comboBoxEditDatabase.Properties.Items.Add(fDatabaseBrowseForMore);

            // set events after initialization is done.
            comboBoxEditServer.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            // In buffered mode EditValueChanged fires only after typing pauses for 500 ms, so
            // filtering does not run on every keystroke. The handlers are attached here, after the
            // initial values are set, so that setup does not trigger them.
            comboBoxEditServer.Properties.EditValueChangedDelay = 500;
            comboBoxEditServer.EditValueChanged += ComboBoxEditServer_EditValueChanged;
            labelControlApplicationStatus.Text = applicationStatus;
            comboBoxEditDatabase.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            comboBoxEditDatabase.Properties.EditValueChangedDelay = 500;
            comboBoxEditDatabase.EditValueChanged += ComboBoxEditDatabase_EditValueChanged;
            comboBoxEditAuthenticationMode.SelectedIndexChanged += ComboBoxEditAuthenticationMode_SelectedIndexChanged;

            // The form starts compact, with the options panel hidden, to match the caption the
            // options button starts with.
            panelControlOptions.Visible = false;
            Height = 412;
            ShowInTaskbar = true;
        }

        /// <summary>
        /// Sets display values when server is selected
        /// </summary>
        private void ComboBoxEditServer_EditValueChanged(object sender, EventArgs e)
        {
            // if the typed server is not in the list, filter the list by the typed text
            if (!fAllServers.Contains(comboBoxEditServer.Text))
            {
                // Rebuilds the items from the substring matches. For example, with fAllServers
                // [SQL01, dev-sql], typing "sql" keeps both, because both sides are lowercased
                // before Contains is checked.
                comboBoxEditServer.Properties.Items.Clear();
                comboBoxEditServer.Properties.Items.AddRange(fAllServers.FindAll(server => server.ToLower().Contains(comboBoxEditServer.Text.ToLower())));
                comboBoxEditServer.Properties.Items.Add(fServerBrowseForMore);
                // Opens the filtered list and moves the caret to the end, so the user can keep
                // typing where they left off.
                comboBoxEditServer.ShowPopup();
                comboBoxEditServer.SelectionStart = comboBoxEditServer.Text.Length;
            }
            else
            {
                // display values that we have defined on LoginSettings
                InitDisplayDatabases();
                // An exact match picks the first saved entry for that server, or a default
                // LoginInfo when there is none. The authentication mode comes from the current
                // combo selection, not from the saved entry.
                var loginInfo = LoginInfoList.FirstOrDefault(info => info.ServerName == (string)((ComboBoxEdit)sender).SelectedItem) ?? new LoginInfo();
                var isWindowsAuthenticationMode = (string)comboBoxEditAuthenticationMode.SelectedItem == fWindowsAuthenticationMode;
                SetAuthenticationMode(loginInfo, isWindowsAuthenticationMode);
                
                // Setting the database here raises the buffered database EditValueChanged handler,
                // which may then apply the saved credentials for this server and database pair.
                comboBoxEditDatabase.EditValue = loginInfo.DatabaseName;
            }

            // don't send a sql query with serverName = "Browse for more"
            if (!fServerBrowseForMore.Equals(comboBoxEditServer.EditValue))
            {
                // Refills the database list with the saved names for the chosen server. This runs
                // after InitDisplayDatabases has emptied it in the branch above.
                fDatabases = FindDatabasesInServer((string)comboBoxEditServer.EditValue);
                comboBoxEditDatabase.Properties.Items.Clear();
                comboBoxEditDatabase.Properties.Items.AddRange(fDatabases);
                comboBoxEditDatabase.Properties.Items.Add(fDatabaseBrowseForMore);
            }
        }

        /// <summary>
        /// Sets user and password from loginSettings when the authentication mode is changed
        /// </summary>
        private void ComboBoxEditAuthenticationMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Finds a saved entry that matches server, chosen mode and database all at once. When
            // none matches, a default LoginInfo is used, so the SQL fields get that object's
            // values.
            var isWindowsAuthenticationMode = (string) ((ComboBoxEdit) sender).SelectedItem == fWindowsAuthenticationMode;
            var authenticationMode = isWindowsAuthenticationMode ? AuthenticationMode.Windows : AuthenticationMode.Sqlserver;
            var loginInfo = LoginInfoList.FirstOrDefault(info => 
                                                            info.ServerName == (string)comboBoxEditServer.EditValue
                                                            && info.AuthenticationMode == authenticationMode
                                                            && info.DatabaseName == (string)comboBoxEditDatabase.EditValue) ?? new LoginInfo();
            
            SetAuthenticationMode(loginInfo, isWindowsAuthenticationMode);
        }

        /// <summary>
        /// Windows mode fills in the OS user name, clears the other credential fields and locks all
        /// four fields. SQL mode loads the saved user names and the decrypted SQL password and
        /// unlocks the fields. It does not touch textEditPassword.
        /// </summary>
        private void SetAuthenticationMode(LoginInfo loginInfo, bool isWindowsAuthentication)
        {
            if (isWindowsAuthentication)
            {
                // Comes from the current OS session, not from the saved settings.
                textEditUserName.Text = Environment.UserName;
                textEditPassword.Text = string.Empty;
                textEditSQLUserName.Text = string.Empty;
                textEditSQLPassword.Text = string.Empty;
                comboBoxEditAuthenticationMode.Text = fWindowsAuthenticationMode;
            }
            else
            {
                textEditUserName.Text = loginInfo.UserName;
                textEditSQLUserName.Text = loginInfo.SqlUserName;
                // Saved SQL passwords are stored encrypted. GetLoginInfo returns the decrypted
                // field text as it is.
                textEditSQLPassword.Text = SecurityStringInterpreter.Decrypt(loginInfo.SqlUserPassword);
                comboBoxEditAuthenticationMode.Text = fServerAuthenticationMode;
            }
            textEditUserName.Enabled = !isWindowsAuthentication;
            textEditPassword.Enabled = !isWindowsAuthentication;
            textEditSQLUserName.Enabled = !isWindowsAuthentication;
            textEditSQLPassword.Enabled = !isWindowsAuthentication;
        }

        /// <summary>
        /// Builds a new snapshot on each call. Server and database come from the combos' Text, so
        /// typed names that are not in the lists are included.
        /// </summary>
        public LoginInfo GetLoginInfo()
        {
            return new LoginInfo
            {
                AuthenticationMode = GetSelectedAuthenticationMode(),
                DatabaseName = comboBoxEditDatabase.Text,
                ServerName = comboBoxEditServer.Text,
                SqlUserName = textEditSQLUserName.Text,
                SqlUserPassword = textEditSQLPassword.Text,
                UserName = textEditUserName.Text,
                UserPassword = textEditPassword.Text,
                LicenseKey = fLicenseKey,
            };
        }

        /// <summary>
        /// Gets the integrated security setting from login form.
        /// </summary>
        /// <returns>Intrgrated security setting.</returns>
        private AuthenticationMode GetSelectedAuthenticationMode()
        {
            // Converts the selected index to a string and parses it as a numeric enum value, so
            // index 1 becomes the enum member whose value is 1. No selection (-1) parses to -1,
            // which matches neither mode.
            return (AuthenticationMode)Enum.Parse(typeof(AuthenticationMode), comboBoxEditAuthenticationMode.SelectedIndex.ToString());
        }

        private void SimpleButtonOK_Click(object sender, EventArgs e)
        {
            // The user and SQL credential checks run only in SQL Server mode. Server and database
            // are checked in both modes, and only after that is a connection attempted.
            if (GetSelectedAuthenticationMode() == AuthenticationMode.Sqlserver
               && !ValidateValues())
            {
                textEditUserName.Focus();
                // DialogResult.None keeps the modal form open after a failed check.
                DialogResult = DialogResult.None;
                return;
            }

            // Check input if valid and shows error dialog if invalid
            if (!ValidateAllData())
            {
                DialogResult = DialogResult.None;
                return;
            }

            // A failed or unhandled connection attempt returns here and leaves the form open.
            if (!SetConnection())
            {
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Checks if database connection can be established
        /// </summary>
        private bool SetConnection()
        {
            // Without a subscriber no connection can be tried, so login counts as failed.
            if (OnSetDatabaseConnection == null)
            {
                return false;
            }

            // The args carry a fresh snapshot. The subscriber writes its LoginResult onto that
            // same LoginInfo, and the result is read right after the call.
            var databaseConnEventArgs = new DatabaseConnectionEventArgs(GetLoginInfo());
            OnSetDatabaseConnection?.Invoke(this, databaseConnEventArgs);
            return databaseConnEventArgs.LoginInfo.LoginResult == LoginResult.SucceedLogin;
        }

        /// <summary>
        /// Checks login parameter values.
        /// </summary>
        /// <returns>Return true if values are valid. Otherwise, false.</returns>
        private bool ValidateValues()
        {
            // Checks stop at the first failure: user, then SQL user, then SQL password. Only the
            // first message is shown, and the rest stay unchecked.
            var validationResult = ValidateUserInput();
            if (validationResult.IsNullOrEmpty())
            {
                validationResult = ValidateSqlUser();
            }

            if (validationResult.IsNullOrEmpty())
            {
                validationResult = ValidateSqlPassword();
            }

            if (validationResult.NotNullNotEmpty())
            {
                // The message is shown in a dialog, in addition to the field mark set by the
                // validator.
                FormDialogController.Instance.ShowErrorDialog(validationResult);
                return false;
            }

            return true;
        }

        private bool ValidateAllData()
        {
            string validationResult = ValidateData();

            if (validationResult.NotNullNotEmpty())
            {
                FormDialogController.Instance.ShowErrorDialog(validationResult);
                return false;
            }

            return true;
        }

        private string ValidateData()
        {
            // Server is checked before database, with the same first-failure stop as
            // ValidateValues.
            var validationResult = ValidateServerName();
            if (validationResult.IsNullOrEmpty())
            {
                validationResult = ValidateDatabaseName();
            }

            if (validationResult.IsNullOrEmpty())
            {
                // Runs only when both checks pass. Each passing validator has already cleared the
                // marks, so this leaves no error showing.
                dxErrorProviderBase.ClearErrors();
            }

            return validationResult;
        }

        /// <summary>
        /// Validates the sql user.
        /// </summary>
        /// <returns>Validation result.</returns>
        private string ValidateSqlUser()
        {
            // Each validator follows the same pattern: no subscriber means pass, a non-empty
            // Message marks the field and is returned, and a pass clears every error mark on the
            // form, not only this field's.
            if (OnValidateSqlUser == null)
            {
                return string.Empty;
            }

            var e = new YValidateDataEventArgs(textEditSQLUserName.Text);
            OnValidateSqlUser(this, e);
            if (e.Message.NotNullNotEmpty())
            {
                dxErrorProviderBase.SetError(textEditSQLUserName, e.Message, ErrorType.Critical);
                return e.Message;
            }

            dxErrorProviderBase.ClearErrors();
            return string.Empty;
        }

        /// <summary>
        /// Validates the sql password.
        /// </summary>
        /// <returns>Validation result.</returns>
        private string ValidateSqlPassword()
        {
            if (OnValidateSqlPassword == null)
            {
                return string.Empty;
            }

            var e = new YValidateDataEventArgs(textEditSQLPassword.Text);
            OnValidateSqlPassword(this, e);
            if (e.Message.NotNullNotEmpty())
            {
                dxErrorProviderBase.SetError(textEditSQLPassword, e.Message, ErrorType.Critical);
                return e.Message;
            }

            dxErrorProviderBase.ClearErrors();
            return string.Empty;
        }

        /// <summary>
        /// Validates the server name.
        /// </summary>
        /// <returns>Validation result.</returns>
        private string ValidateServerName()
        {
            if (OnValidateServerName == null)
            {
                return string.Empty;
            }

            // EditValue can be null when the user has typed nothing, so it is passed through
            // IfNullThenDefault before the event args are built.
            var e = new YValidateDataEventArgs(comboBoxEditServer.EditValue.IfNullThenDefault());
            OnValidateServerName(this, e);
            if (e.Message.NotNullNotEmpty())
            {
                dxErrorProviderBase.SetError(comboBoxEditServer, e.Message, ErrorType.Critical);
                return e.Message;
            }

            dxErrorProviderBase.ClearErrors();
            return string.Empty;
        }

        /// <summary>
        /// Validates the database name.
        /// </summary>
        /// <returns>Validation result.</returns>
        private string ValidateDatabaseName()
        {
            if (OnValidateDatabaseName == null)
            {
                return string.Empty;
            }

            var e = new YValidateDataEventArgs(comboBoxEditDatabase.Text);
            OnValidateDatabaseName(this, e);
            if (e.Message.NotNullNotEmpty())
            {
                dxErrorProviderBase.SetError(comboBoxEditDatabase, e.Message, ErrorType.Critical);
                return e.Message;
            }

            dxErrorProviderBase.ClearErrors();
            return string.Empty;
        }

        /// <summary>
        /// Validates the user input.
        /// </summary>
        /// <returns>Validation result.</returns>
        private string ValidateUserInput()
        {
            if (OnValidateUser == null)
            {
                return string.Empty;
            }

            var e = new YValidateDataEventArgs(textEditUserName.Text);
            OnValidateUser(this, e);
            if (e.Message.NotNullNotEmpty())
            {
                dxErrorProviderBase.SetError(textEditUserName, e.Message, ErrorType.Critical);
                return e.Message;
            }

            dxErrorProviderBase.ClearErrors();
            return string.Empty;
        }

        /// <summary>
        /// Closing here still raises LoginForm_Closed, so OnLoginFormClosed runs for Cancel too.
        /// </summary>
        private void SimpleButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ComboBoxEditServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Every selection other than the browse entry is ignored here. Typed and picked server
            // values are handled by the EditValueChanged handler instead.
            if (((ComboBoxEdit)sender).SelectedItem.IfNullThenDefault() != fServerBrowseForMore)
            {
                return;
            }
            // Check if even invoked
            if (OnGetSqlServerNames == null)
            {
                return;
            }

            // Set wait cursor
            Cursor.Current = Cursors.WaitCursor;

            var eventargs = new GetSqlServerNamesEventArgs();
            OnGetSqlServerNames(this, eventargs);
            // From now on the typing filter works on the browsed names instead of the saved ones,
            // while fServers keeps the saved list.
            fAllServers = eventargs.Collection;
            var comboBox = sender as ComboBoxEdit;
            comboBox.Properties.Items.Clear();
            comboBox.Properties.Items.AddRange(eventargs.Collection);
            comboBox.Properties.Items.Add(fServerBrowseForMore);
            // Index 0 is the first browsed server. Selecting it fires this handler again, which
            // returns early because that item is not the browse entry. With no servers found,
            // nothing is selected.
            comboBox.SelectedIndex = eventargs.Collection.Count > 0 ? 0 : -1;
            
            // Reset cursor
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Empties the database list down to the browse entry and clears the selection before a new
        /// server's databases are loaded.
        /// </summary>
        private void InitDisplayDatabases()
        {
            comboBoxEditDatabase.SelectedIndex = -1;
            comboBoxEditDatabase.Properties.Items.Clear();
            comboBoxEditDatabase.Properties.Items.Add(fDatabaseBrowseForMore);
        }

        /// <summary>
        /// Displays list of available test connection databases
        /// when dropdown browse field is selected.
        /// </summary>
        /// <param name="sender">Default.</param>
        /// <param name="e">Default.</param>
        private void ComboBoxEditDatabase_SelectedIndexChanged(object sender, EventArgs e)
        {
            var comboBox = sender as ComboBoxEdit;
            if (comboBox == null)
            {
                return;
            }

            // Reacts only when the browse entry is picked. A server must also be selected, and a
            // handler must be present, before live names are requested.
            if (comboBox.SelectedItem.IfNullThenDefault() != fDatabaseBrowseForMore)
            {
                return;
            }

            if (comboBoxEditServer.SelectedItem.IfNullThenDefault().IsNullOrEmpty()
                || OnGetSqlDatabaseNames == null)
            {
                return;
            }

            // Set wait cursor
            Cursor.Current = Cursors.WaitCursor;

            var eventargs = new GetSqlDatabaseNamesEventArgs(comboBoxEditServer.SelectedItem.ToString());
            try
            {
                OnGetSqlDatabaseNames(this, eventargs);
                // An empty result raises a FunctionalException. It leaves this handler only after
                // the finally block has run.
                if (eventargs.Collection.Count == 0)
                {
                    // If no databases are found, show this error message
                    throw new FunctionalException(Resources.GetString("Warning_Databases_Not_Found"));
                }
            }
            finally
            {
                // Runs even when the lookup threw. The dropdown then holds whatever the args'
                // Collection contains, followed by the browse entry.
                fDatabases = eventargs.Collection;
                SetDatabaseSelection(eventargs.Collection);

                // Disable dropdown event handling so that database automatically changer press of next button is prevented
                comboBoxEditDatabase.SelectedIndexChanged -= ComboBoxEditDatabase_SelectedIndexChanged;
                comboBox.SelectedIndex = 0;
                // With no databases found, index 0 is the browse entry itself. Its text is then
                // cleared, so the browse text is never left in the field as a database name.
                comboBox.Text = comboBox.Text == fDatabaseBrowseForMore ? string.Empty : comboBox.Text;
                comboBoxEditDatabase.SelectedIndexChanged += ComboBoxEditDatabase_SelectedIndexChanged;
                // reset cursor
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Filters databases dropdown and selects login info when database is changed
        /// </summary>
        private void ComboBoxEditDatabase_EditValueChanged(object sender, EventArgs e)
        {
            // Same typing filter as the server combo, applied to fDatabases. It ignores case and
            // matches substrings, and it keeps the browse entry last.
            if (!fDatabases.Contains(comboBoxEditDatabase.Text))
            {
                comboBoxEditDatabase.Properties.Items.Clear();
                comboBoxEditDatabase.Properties.Items.AddRange(fDatabases.FindAll(d => (d.ToLower().Contains(comboBoxEditDatabase.Text.ToLower()))));
                comboBoxEditDatabase.Properties.Items.Add(fDatabaseBrowseForMore);
            }
            else
            {
                // An exact name applies the first saved entry for this server and database pair.
                // Unlike the server handler, it also switches to that entry's stored
                // authentication mode.
                var loginInfo = LoginInfoList.FirstOrDefault(l => l.ServerName == (string)comboBoxEditServer.EditValue && l.DatabaseName == (string)comboBoxEditDatabase.EditValue) ?? new LoginInfo();

                var isWindowsAuthenticationMode = loginInfo.AuthenticationMode == AuthenticationMode.Windows;
                SetAuthenticationMode(loginInfo, isWindowsAuthenticationMode);
            }

            // The popup opens only while the user is editing and the highlighted text is not a
            // known database, so changes made by code do not open it.
            if (comboBoxEditDatabase.EditorContainsFocus && !fDatabases.Contains(comboBoxEditDatabase.SelectedText))
            {
                comboBoxEditDatabase.ShowPopup();
                comboBoxEditDatabase.SelectionStart = comboBoxEditDatabase.Text.Length;
            }
        }

        /// <summary>
        /// Swaps the database items for the given names and keeps the browse entry as the final
        /// item.
        /// </summary>
        private void SetDatabaseSelection(ICollection searchDatabasesList)
        {
            comboBoxEditDatabase.Properties.Items.Clear();
            comboBoxEditDatabase.Properties.Items.AddRange(searchDatabasesList);
            comboBoxEditDatabase.Properties.Items.Add(fDatabaseBrowseForMore);
        }

        /// <summary>
        /// Lists the saved databases for one server in sorted order. The match is exact and
        /// case-sensitive, so with no saved entry for the server the list is empty.
        /// </summary>
        private List<string> FindDatabasesInServer(string serverName)
        {
            return LoginInfoList
                .Where(x => x.ServerName == serverName)
                .Select(x => x.DatabaseName)
                .OrderBy(dbName => dbName)
                .ToList();
        }

        /// <summary>
        /// Without overrideKey, a key already in the text box is kept. With overrideKey, the new
        /// key always replaces it.
        /// </summary>
        private void SetLicenseKey(string licenseKey, bool overrideKey)
        {
            if (!overrideKey && textEditLicenseKey.Text.NotNullNotEmpty())
            {
                return;
            }

            // The handler is detached so that its update to fLicenseKey does not overwrite the raw
            // key with the display text set on the next line.
            textEditLicenseKey.TextChanged -= TextEditLicenseKey_TextChanged;
            textEditLicenseKey.Text = LicenseSpringKeyHelper.GetKeyDisplay(licenseKey);
            fLicenseKey = licenseKey;
            textEditLicenseKey.TextChanged += TextEditLicenseKey_TextChanged;
        }

        private void TextEditLicenseKey_TextChanged(object sender, EventArgs e)
        {
            // Text the user types is stored as the key as it is, replacing the raw key set by
            // SetLicenseKey.
            fLicenseKey = textEditLicenseKey.Text;
        }
        #endregion

        /// <summary>
        /// Disposes the designer's component container, which owns the table layout panels created
        /// with it, before the base form cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// Designer-created controls. Code outside InitializeComponent uses them only after the
        /// constructor has called it.
        /// </summary>
        private DevExpress.XtraEditors.PanelControl panelControlButtons;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOK;
        private DevExpress.XtraEditors.SimpleButton simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton simpleButtonShowOptions;
        private DevExpress.XtraEditors.SimpleButton simpleButtonOfflineLicense;
        private DevExpress.XtraEditors.PanelControl panelControlOptions;
        private Fentavex.TypicalManager.Common.UI.Components.FentavexTableLayoutPanel tableLayoutPanelButtons;
        private Fentavex.TypicalManager.Common.UI.Components.FentavexTableLayoutPanel tableLayoutPanelClient;
        private DevExpress.XtraEditors.LabelControl labelControlUsername;
        private DevExpress.XtraEditors.LabelControl labelControlPassword;
        private DevExpress.XtraEditors.TextEdit textEditUserName;
        private DevExpress.XtraEditors.TextEdit textEditPassword;
        private Fentavex.TypicalManager.Common.UI.Components.FentavexTableLayoutPanel tableLayoutPanelOptions;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditAuthenticationMode;
        private DevExpress.XtraEditors.LabelControl labelControlAuthentication;
        private DevExpress.XtraEditors.LabelControl labelControlServer;
        private DevExpress.XtraEditors.LabelControl labelControlDatabase;
        private DevExpress.XtraEditors.LabelControl labelControlDBUserName;
        private DevExpress.XtraEditors.LabelControl labelControlSQLPassword;
        private DevExpress.XtraEditors.TextEdit textEditSQLUserName;
        private DevExpress.XtraEditors.TextEdit textEditSQLPassword;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditServer;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxEditDatabase;
        private DevExpress.XtraEditors.LabelControl labelControlApplicationStatus;
        private DevExpress.XtraEditors.LabelControl labelControlVersion;
        private DevExpress.XtraEditors.LabelControl labelControlBuild;
        private DevExpress.XtraEditors.LabelControl labelControlLicenseKey;
        /// <summary>
        /// Shows the display form of the license key. Its TextChanged handler keeps fLicenseKey in
        /// step with user edits.
        /// </summary>
        private DevExpress.XtraEditors.TextEdit textEditLicenseKey;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.panelControlButtons = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanelButtons = new Fentavex.TypicalManager.Common.UI.Components.FentavexTableLayoutPanel(this.components);
            this.simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonShowOptions = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonOfflineLicense = new DevExpress.XtraEditors.SimpleButton();
            this.panelControlOptions = new DevExpress.XtraEditors.PanelControl();
            this.tableLayoutPanelOptions = new Fentavex.TypicalManager.Common.UI.Components.FentavexTableLayoutPanel(this.components);
            this.labelControlLicenseKey = new DevExpress.XtraEditors.LabelControl();
            this.labelControlAuthentication = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditAuthenticationMode = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControlDBUserName = new DevExpress.XtraEditors.LabelControl();
            this.labelControlSQLPassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditSQLUserName = new DevExpress.XtraEditors.TextEdit();
            this.textEditSQLPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelControlServer = new DevExpress.XtraEditors.LabelControl();
            this.labelControlDatabase = new DevExpress.XtraEditors.LabelControl();
            this.labelControlVersion = new DevExpress.XtraEditors.LabelControl();
            this.labelControlBuild = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditServer = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboBoxEditDatabase = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tableLayoutPanelClient = new Fentavex.TypicalManager.Common.UI.Components.FentavexTableLayoutPanel(this.components);
            this.labelControlUsername = new DevExpress.XtraEditors.LabelControl();
            this.labelControlPassword = new DevExpress.XtraEditors.LabelControl();
            this.textEditUserName = new DevExpress.XtraEditors.TextEdit();
            this.textEditPassword = new DevExpress.XtraEditors.TextEdit();
            this.labelControlApplicationStatus = new DevExpress.XtraEditors.LabelControl();
            this.textEditLicenseKey = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).BeginInit();
            this.clientPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).BeginInit();
            this.panelControlButtons.SuspendLayout();
            this.tableLayoutPanelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlOptions)).BeginInit();
            this.panelControlOptions.SuspendLayout();
            this.tableLayoutPanelOptions.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAuthenticationMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSQLUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSQLPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditServer.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDatabase.Properties)).BeginInit();
            this.tableLayoutPanelClient.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUserName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicenseKey.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbon
            // 
            this.ribbon.ExpandCollapseItem.Id = 0;
            this.ribbon.Size = new System.Drawing.Size(440, 49);
            // 
            // clientPanel
            // 
            this.clientPanel.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.clientPanel.Appearance.BackColor2 = System.Drawing.Color.WhiteSmoke;
            this.clientPanel.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.clientPanel.Appearance.Options.UseBackColor = true;
            this.clientPanel.Controls.Add(this.tableLayoutPanelClient);
            this.clientPanel.Controls.Add(this.panelControlOptions);
            this.clientPanel.Controls.Add(this.panelControlButtons);
            this.clientPanel.Size = new System.Drawing.Size(440, 489);
            // 
            // ribbonStatusBar
            // 
            this.ribbonStatusBar.Location = new System.Drawing.Point(0, 530);
            this.ribbonStatusBar.Size = new System.Drawing.Size(440, 31);
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Controls.Add(this.tableLayoutPanelButtons);
            this.panelControlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlButtons.Location = new System.Drawing.Point(0, 442);
            this.panelControlButtons.Name = "panelControlButtons";
            this.panelControlButtons.Size = new System.Drawing.Size(440, 36);
            // 
            // tableLayoutPanelButtons
            // 
            this.tableLayoutPanelButtons.ColumnCount = 5;
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 6F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 9F));
            this.tableLayoutPanelButtons.Controls.Add(this.simpleButtonShowOptions, 1, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.simpleButtonOK, 2, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.simpleButtonCancel, 3, 0);
            this.tableLayoutPanelButtons.Controls.Add(this.simpleButtonOfflineLicense, 4, 0);
            this.tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelButtons.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanelButtons.Name = "tableLayoutPanelButtons";
            this.tableLayoutPanelButtons.RowCount = 2;
            this.tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanelButtons.Size = new System.Drawing.Size(436, 43);
            // 
            // simpleButtonShowOptions
            // 
            this.simpleButtonShowOptions.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButtonShowOptions.Location = new System.Drawing.Point(6, 5);
            this.simpleButtonShowOptions.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.simpleButtonShowOptions.Name = "simpleButtonShowOptions";
            this.tableLayoutPanelButtons.SetRowSpan(this.simpleButtonShowOptions, 2);
            this.simpleButtonShowOptions.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonShowOptions.TabIndex = 2;
            this.simpleButtonShowOptions.Text = "Show options";
            this.tableLayoutPanelButtons.SetRowSpan(this.simpleButtonShowOptions, 2);
            this.simpleButtonShowOptions.Margin = new System.Windows.Forms.Padding(0, 5, 0, 5);
            this.simpleButtonShowOptions.Click += new System.EventHandler(this.SimpleButtonShowOptions_Click);
            // 
            // simpleButtonOK
            // 
            this.simpleButtonOK.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButtonOK.Location = new System.Drawing.Point(192, 5);
            this.simpleButtonOK.Margin = new System.Windows.Forms.Padding(0, 5, 5, 5);
            this.simpleButtonOK.Name = "simpleButtonOK";
            this.tableLayoutPanelButtons.SetRowSpan(this.simpleButtonOK, 2);
            this.simpleButtonOK.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonOK.TabIndex = 0;
            this.simpleButtonOK.Text = "&OK";
            this.simpleButtonOK.Click += new System.EventHandler(this.SimpleButtonOK_Click);
            this.tableLayoutPanelButtons.SetRowSpan(this.simpleButtonOK, 2);
            this.simpleButtonOK.Margin = new System.Windows.Forms.Padding(0, 5, 5, 5);
            this.simpleButtonOK.Select();
            // 
            // simpleButtonCancel
            // 
            this.simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.simpleButtonCancel.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButtonCancel.Location = new System.Drawing.Point(272, 5);
            this.simpleButtonCancel.Margin = new System.Windows.Forms.Padding(0, 5, 5, 5);
            this.simpleButtonCancel.Name = "simpleButtonCancel";
            this.tableLayoutPanelButtons.SetRowSpan(this.simpleButtonCancel, 2);
            this.simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.simpleButtonCancel.TabIndex = 1;
            this.simpleButtonCancel.Text = "&Cancel";
            this.simpleButtonCancel.Click += new System.EventHandler(this.SimpleButtonCancel_Click);
            this.tableLayoutPanelButtons.SetRowSpan(this.simpleButtonCancel, 2);
            this.simpleButtonCancel.Margin = new System.Windows.Forms.Padding(0, 5, 5, 5);
            // 
            // simpleButtonOfflineLicense
            // 
            this.simpleButtonOfflineLicense.Dock = System.Windows.Forms.DockStyle.Left;
            this.simpleButtonOfflineLicense.Location = new System.Drawing.Point(352, 5);
            this.simpleButtonOfflineLicense.Margin = new System.Windows.Forms.Padding(0, 5, 5, 5);
            this.simpleButtonOfflineLicense.Name = "simpleButtonOfflineLicense";
            this.tableLayoutPanelButtons.SetRowSpan(this.simpleButtonOfflineLicense, 2);
            this.simpleButtonOfflineLicense.Size = new System.Drawing.Size(100, 23);
            this.simpleButtonOfflineLicense.TabIndex = 2;
            this.simpleButtonOfflineLicense.Text = fOfflineLicense;
            this.tableLayoutPanelButtons.SetRowSpan(this.simpleButtonOfflineLicense, 2);
            this.simpleButtonOfflineLicense.Margin = new System.Windows.Forms.Padding(0, 5, 5, 5);
            this.simpleButtonOfflineLicense.Click += new System.EventHandler(this.SimpleButtonOfflineLicense_Click);
            this.simpleButtonOfflineLicense.Visible = false;
            // 
            // panelControlOptions
            // 
            this.panelControlOptions.Controls.Add(this.tableLayoutPanelOptions);
            this.panelControlOptions.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelControlOptions.Location = new System.Drawing.Point(0, 306);
            this.panelControlOptions.Name = "panelControlOptions";
            this.panelControlOptions.Size = new System.Drawing.Size(440, 136);
            this.tableLayoutPanelOptions.BackColor = System.Drawing.Color.Silver;
            // 
            // tableLayoutPanelOptions
            // 
            this.tableLayoutPanelOptions.ColumnCount = 3;
            this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 312F));
            this.tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelOptions.Controls.Add(this.labelControlAuthentication, 0, 0);
            this.tableLayoutPanelOptions.Controls.Add(this.comboBoxEditAuthenticationMode, 1, 0);
            this.tableLayoutPanelOptions.Controls.Add(this.labelControlDBUserName, 0, 1);
            this.tableLayoutPanelOptions.Controls.Add(this.labelControlSQLPassword, 0, 2);
            this.tableLayoutPanelOptions.Controls.Add(this.textEditSQLUserName, 1, 1);
            this.tableLayoutPanelOptions.Controls.Add(this.textEditSQLPassword, 1, 2);
            this.tableLayoutPanelOptions.Controls.Add(this.labelControlLicenseKey, 0, 3);
            this.tableLayoutPanelOptions.Controls.Add(this.textEditLicenseKey, 1, 3);
            this.tableLayoutPanelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelOptions.Location = new System.Drawing.Point(2, 2);
            this.tableLayoutPanelOptions.Name = "tableLayoutPanelOptions";
            this.tableLayoutPanelOptions.RowCount = 5;
            this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelOptions.Size = new System.Drawing.Size(436, 135);
            // 
            // labelControlLicenseKey
            // 
            this.labelControlLicenseKey.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControlLicenseKey.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControlLicenseKey.Appearance.Options.UseForeColor = true;
            this.labelControlLicenseKey.Location = new System.Drawing.Point(40, 113);
            this.labelControlLicenseKey.Name = "labelControlLicenseKey";
            this.labelControlLicenseKey.Size = new System.Drawing.Size(56, 13);
            this.labelControlLicenseKey.TabIndex = 18;
            this.labelControlLicenseKey.Text = "License Key";
            // 
            // labelControlAuthentication
            // 
            this.labelControlAuthentication.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControlAuthentication.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControlAuthentication.Appearance.Options.UseForeColor = true;
            this.labelControlAuthentication.Location = new System.Drawing.Point(26, 6);
            this.labelControlAuthentication.Name = "labelControlAuthentication";
            this.labelControlAuthentication.Size = new System.Drawing.Size(70, 13);
            this.labelControlAuthentication.Text = "Authentication";
            // 
            // comboBoxEditAuthenticationMode
            // 
            this.comboBoxEditAuthenticationMode.EditValue = "Windows authentication";
            this.comboBoxEditAuthenticationMode.Location = new System.Drawing.Point(102, 3);
            this.comboBoxEditAuthenticationMode.MenuManager = this.ribbon;
            this.comboBoxEditAuthenticationMode.Name = "comboBoxEditAuthenticationMode";
            this.comboBoxEditAuthenticationMode.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditAuthenticationMode.Properties.Items.AddRange(new object[] {
            "Windows authentication",
            "SQL Server authentication"});
            this.comboBoxEditAuthenticationMode.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditAuthenticationMode.Size = new System.Drawing.Size(195, 20);
            this.comboBoxEditAuthenticationMode.TabIndex = 7;
            // 
            // labelControlDBUserName
            // 
            this.labelControlDBUserName.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControlDBUserName.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControlDBUserName.Appearance.Options.UseForeColor = true;
            this.labelControlDBUserName.Location = new System.Drawing.Point(24, 32);
            this.labelControlDBUserName.Name = "labelControlDBUserName";
            this.labelControlDBUserName.Size = new System.Drawing.Size(72, 13);
            this.labelControlDBUserName.Text = "SQL user name";
            // 
            // labelControlSQLPassword
            // 
            this.labelControlSQLPassword.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControlSQLPassword.Appearance.ForeColor = System.Drawing.Color.Black;
            this.labelControlSQLPassword.Appearance.Options.UseForeColor = true;
            this.labelControlSQLPassword.Location = new System.Drawing.Point(28, 58);
            this.labelControlSQLPassword.Name = "labelControlSQLPassword";
            this.labelControlSQLPassword.Size = new System.Drawing.Size(68, 13);
            this.labelControlSQLPassword.TabIndex = 14;
            this.labelControlSQLPassword.Text = "SQL password";
            // 
            // textEditSQLUserName
            // 
            this.textEditSQLUserName.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textEditSQLUserName.Location = new System.Drawing.Point(102, 29);
            this.textEditSQLUserName.Name = "textEditSQLUserName";
            this.textEditSQLUserName.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.textEditSQLUserName.Size = new System.Drawing.Size(195, 20);
            this.textEditSQLUserName.TabIndex = 8;
            this.textEditSQLUserName.Tag = "";
            // 
            // textEditSQLPassword
            // 
            this.textEditSQLPassword.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textEditSQLPassword.Location = new System.Drawing.Point(102, 55);
            this.textEditSQLPassword.Name = "textEditSQLPassword";
            this.textEditSQLPassword.Properties.PasswordChar = '*';
            this.textEditSQLPassword.Size = new System.Drawing.Size(195, 20);
            this.textEditSQLPassword.TabIndex = 9;
            // 
            // labelControlServer
            // 
            this.labelControlServer.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControlServer.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControlServer.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControlServer.Appearance.Options.UseBackColor = true;
            this.labelControlServer.Appearance.Options.UseForeColor = true;
            this.labelControlServer.Location = new System.Drawing.Point(215, 132);
            this.labelControlServer.Name = "labelControlServer";
            this.labelControlServer.Size = new System.Drawing.Size(32, 13);
            this.labelControlServer.Text = "Server";
            // 
            // labelControlDatabase
            // 
            this.labelControlDatabase.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControlDatabase.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControlDatabase.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControlDatabase.Appearance.Options.UseBackColor = true;
            this.labelControlDatabase.Appearance.Options.UseForeColor = true;
            this.labelControlDatabase.Location = new System.Drawing.Point(201, 157);
            this.labelControlDatabase.Name = "labelControlDatabase";
            this.labelControlDatabase.Size = new System.Drawing.Size(46, 13);
            this.labelControlDatabase.Text = "Database";
            // 
            // labelControlVersion
            // 
            this.labelControlVersion.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControlVersion.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlVersion.Appearance.Options.UseFont = true;
            this.tableLayoutPanelClient.SetColumnSpan(this.labelControlVersion, 2);
            this.labelControlVersion.Location = new System.Drawing.Point(437, 271);
            this.labelControlVersion.Margin = new System.Windows.Forms.Padding(0, 5, 3, 0);
            this.labelControlVersion.Name = "labelControlVersion";
            this.labelControlVersion.Size = new System.Drawing.Size(0, 16);
            this.labelControlVersion.TabIndex = 17;
            // 
            // labelControlBuild
            // 
            this.labelControlBuild.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanelClient.SetColumnSpan(this.labelControlBuild, 2);
            this.labelControlBuild.Location = new System.Drawing.Point(437, 289);
            this.labelControlBuild.Name = "labelControlBuild";
            this.labelControlBuild.Size = new System.Drawing.Size(0, 13);
            this.labelControlBuild.TabIndex = 18;
            // 
            // comboBoxEditServer
            // 
            this.comboBoxEditServer.Location = new System.Drawing.Point(253, 129);
            this.comboBoxEditServer.MenuManager = this.ribbon;
            this.comboBoxEditServer.Name = "comboBoxEditServer";
            this.comboBoxEditServer.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditServer.Properties.PopupFormMinSize = new System.Drawing.Size(158, 100);
            this.comboBoxEditServer.Properties.PopupSizeable = true;
            this.comboBoxEditServer.Size = new System.Drawing.Size(158, 20);
            this.comboBoxEditServer.TabIndex = 4;
            this.comboBoxEditServer.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEditServer_SelectedIndexChanged);
            this.comboBoxEditServer.Properties.AutoComplete = false;
            // 
            // comboBoxEditDatabase
            // 
            this.comboBoxEditDatabase.Location = new System.Drawing.Point(253, 154);
            this.comboBoxEditDatabase.MenuManager = this.ribbon;
            this.comboBoxEditDatabase.Name = "comboBoxEditDatabase";
            this.comboBoxEditDatabase.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditDatabase.Properties.PopupFormMinSize = new System.Drawing.Size(158, 100);
            this.comboBoxEditDatabase.Properties.PopupSizeable = true;
            this.comboBoxEditDatabase.Size = new System.Drawing.Size(158, 20);
            this.comboBoxEditDatabase.TabIndex = 5;
            this.comboBoxEditDatabase.SelectedIndexChanged += new System.EventHandler(this.ComboBoxEditDatabase_SelectedIndexChanged);
            this.comboBoxEditDatabase.Properties.AutoComplete = false;
            // 
            // tableLayoutPanelClient
            // 
            this.tableLayoutPanelClient.BackgroundImage = global::Fentavex.TypicalManager.Client.Properties.Resources.SplashImage;
            this.tableLayoutPanelClient.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanelClient.ColumnCount = 4;
            this.tableLayoutPanelClient.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelClient.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 66F));
            this.tableLayoutPanelClient.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 164F));
            this.tableLayoutPanelClient.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tableLayoutPanelClient.Controls.Add(this.labelControlUsername, 1, 3);
            this.tableLayoutPanelClient.Controls.Add(this.labelControlServer, 1, 1);
            this.tableLayoutPanelClient.Controls.Add(this.labelControlPassword, 1, 4);
            this.tableLayoutPanelClient.Controls.Add(this.labelControlDatabase, 1, 2);
            this.tableLayoutPanelClient.Controls.Add(this.textEditUserName, 2, 3);
            this.tableLayoutPanelClient.Controls.Add(this.textEditPassword, 2, 4);
            this.tableLayoutPanelClient.Controls.Add(this.comboBoxEditDatabase, 2, 2);
            this.tableLayoutPanelClient.Controls.Add(this.comboBoxEditServer, 2, 1);
            this.tableLayoutPanelClient.Controls.Add(this.labelControlApplicationStatus, 2, 6);
            this.tableLayoutPanelClient.Controls.Add(this.labelControlVersion, 2, 7);
            this.tableLayoutPanelClient.Controls.Add(this.labelControlBuild, 2, 8);
            this.tableLayoutPanelClient.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelClient.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanelClient.Name = "tableLayoutPanelClient";
            this.tableLayoutPanelClient.RowCount = 7;
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelClient.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanelClient.Size = new System.Drawing.Size(440, 306);
            // 
            // labelControlUsername
            // 
            this.labelControlUsername.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControlUsername.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControlUsername.Appearance.Options.UseForeColor = true;
            this.labelControlUsername.Location = new System.Drawing.Point(196, 82);
            this.labelControlUsername.Name = "labelControlUsername";
            this.labelControlUsername.Size = new System.Drawing.Size(51, 13);
            this.labelControlUsername.Text = "User name";
            // 
            // labelControlPassword
            // 
            this.labelControlPassword.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControlPassword.Appearance.ForeColor = System.Drawing.Color.White;
            this.labelControlPassword.Appearance.Options.UseForeColor = true;
            this.labelControlPassword.Location = new System.Drawing.Point(201, 107);
            this.labelControlPassword.Name = "labelControlPassword";
            this.labelControlPassword.Size = new System.Drawing.Size(46, 13);
            this.labelControlPassword.Text = "Password";
            // 
            // textEditUserName
            // 
            this.textEditUserName.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.textEditUserName.Location = new System.Drawing.Point(253, 79);
            this.textEditUserName.Name = "textEditUserName";
            this.textEditUserName.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.textEditUserName.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DimGray;
            this.textEditUserName.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textEditUserName.Size = new System.Drawing.Size(158, 20);
            this.textEditUserName.TabIndex = 6;
            this.textEditUserName.Tag = "";
            // 
            // textEditPassword
            // 
            this.textEditPassword.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.textEditPassword.Location = new System.Drawing.Point(253, 104);
            this.textEditPassword.Name = "textEditPassword";
            this.textEditPassword.Properties.AppearanceDisabled.ForeColor = System.Drawing.Color.DimGray;
            this.textEditPassword.Properties.AppearanceDisabled.Options.UseForeColor = true;
            this.textEditPassword.Properties.PasswordChar = '*';
            this.textEditPassword.Size = new System.Drawing.Size(158, 20);
            this.textEditPassword.TabIndex = 7;
            // 
            // labelControlApplicationStatus
            // 
            this.labelControlApplicationStatus.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControlApplicationStatus.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControlApplicationStatus.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlApplicationStatus.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(223)))), ((int)(((byte)(10)))));
            this.labelControlApplicationStatus.Appearance.Options.UseBackColor = true;
            this.labelControlApplicationStatus.Appearance.Options.UseFont = true;
            this.labelControlApplicationStatus.Appearance.Options.UseForeColor = true;
            this.tableLayoutPanelClient.SetColumnSpan(this.labelControlApplicationStatus, 2);
            this.labelControlApplicationStatus.Location = new System.Drawing.Point(435, 245);
            this.labelControlApplicationStatus.Margin = new System.Windows.Forms.Padding(3, 3, 5, 5);
            this.labelControlApplicationStatus.Name = "labelControlApplicationStatus";
            this.labelControlApplicationStatus.Size = new System.Drawing.Size(0, 16);
            // 
            // textEditLicenseKey
            // 
            this.textEditLicenseKey.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.textEditLicenseKey.Location = new System.Drawing.Point(102, 109);
            this.textEditLicenseKey.Name = "textEditLicenseKey";
            this.textEditLicenseKey.Size = new System.Drawing.Size(195, 20);
            this.textEditLicenseKey.TextChanged += new System.EventHandler(this.TextEditLicenseKey_TextChanged);
            // 
            // labelControlVersion
            // 
            this.labelControlVersion.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.labelControlVersion.Appearance.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControlVersion.Margin = new System.Windows.Forms.Padding(0, 5, 3, 0);
            this.tableLayoutPanelClient.SetColumnSpan(this.labelControlVersion, 2);
            this.labelControlVersion.Name = "labelControlVersion";
            // 
            // labelControlBuild
            // 
            this.labelControlBuild.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.tableLayoutPanelClient.SetColumnSpan(this.labelControlBuild, 2);
            this.labelControlBuild.Name = "labelControlBuild";
            // 
            // LoginForm
            // 
            this.AcceptButton = this.simpleButtonOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.CancelButton = this.simpleButtonCancel;
            this.Caption = "Login";
            this.ClientSize = new System.Drawing.Size(440, 561);
            this.MinimumSize = new System.Drawing.Size(322, 222);
            this.Name = "LoginForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Login";
            this.Closed += new System.EventHandler(this.LoginForm_Closed);
            ((System.ComponentModel.ISupportInitialize)(this.ribbon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.clientPanel)).EndInit();
            this.clientPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dxErrorProviderBase)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControlButtons)).EndInit();
            this.panelControlButtons.ResumeLayout(false);
            this.tableLayoutPanelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControlOptions)).EndInit();
            this.panelControlOptions.ResumeLayout(false);
            this.tableLayoutPanelOptions.ResumeLayout(false);
            this.tableLayoutPanelOptions.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditAuthenticationMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSQLUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditSQLPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditServer.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditDatabase.Properties)).EndInit();
            this.tableLayoutPanelClient.ResumeLayout(false);
            this.tableLayoutPanelClient.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEditUserName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditPassword.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditLicenseKey.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        /// <summary>
        /// The explicit interface members below forward directly to the base form, so code holding
        /// only ILoginForm or IFormBase gets the same events and behavior.
        /// </summary>
        bool ILoginForm.Visible { get => Visible; set => Visible = value; }

        /// <summary>
        /// Each handler is added to or removed from the base form's own event, so subscribers
        /// through the interface see the same firings as direct subscribers.
        /// </summary>
        event CancelEventHandler IFormBase.Closing
        {
            add
            {
                base.Closing += value;
            }
            remove
            {
                base.Closing -= value;
            }
        }

        event EventHandler IFormBase.Closed
        {
            add
            {
                base.Closed += value;
            }
            remove
            {
                base.Closed -= value;
            }
        }

        event EventHandler IFormBase.Shown
        {
            add
            {
                base.Shown += value;
            }
            remove
            {
                base.Shown -= value;
            }
        }

        event FormClosingEventHandler IFormBase.FormClosing
        {
            add
            {
                base.FormClosing += value;
            }
            remove
            {
                base.FormClosing -= value;
            }
        }

        event FormClosedEventHandler IFormBase.FormClosed
        {
            add
            {
                base.FormClosed += value;
            }
            remove
            {
                base.FormClosed -= value;
            }
        }

        event EventHandler IFormBase.Load
        {
            add
            {
                base.Load += value;
            }
            remove
            {
                base.Load -= value;
            }
        }

        /// <summary>
        /// These size and visibility values are read-only through IFormBase. Only
        /// ILoginForm.Visible can set visibility.
        /// </summary>
        int IFormBase.Height => Height;

        int IFormBase.Width => Width;

        bool IFormBase.Visible => Visible;

        void IFormBase.Show()
        {
            base.Show();
        }

        void IFormBase.Close()
        {
            base.Close();
        }

        /// <summary>
        /// Shows the form modally and returns the DialogResult set by the OK or Cancel logic.
        /// </summary>
        DialogResult IFormBase.ShowDialog()
        {
            return base.ShowDialog();
        }

        DialogResult IFormBase.DialogResult => DialogResult;
    }
}
