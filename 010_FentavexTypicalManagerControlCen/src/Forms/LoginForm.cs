/*
 * Shows a modal login dialog that collects a server name, an authentication mode and credentials,
 * then hands them to subscribers to check and to connect. The constructor takes saved logins,
 * picks the one for the last connected server and fills the fields through InitializeDisplay.
 * Changing the mode or the server reruns SetAuthenticationMode, which fills user name and password
 * from that server's saved login or from the current Windows user. Choosing the browse entry asks
 * subscribers for more server names, and typing filters them. OK runs user checks, server checks
 * and the connection in that order, and closes with DialogResult.OK only when all three pass.
 */
using LoginInfo = Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models.DatabaseConnectionLogin;
using Fentavex.TypicalManager.ControlCenter.Client.Controllers;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;

using Fentavex.TypicalManager.ControlCenter.Client.Interfaces;
using Fentavex.TypicalManager.Common.Extension;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.UI;
using Fentavex.TypicalManager.ControlCenter.Client.Utils;

namespace Fentavex.TypicalManager.ControlCenter.Client.Forms
{
    public partial class LoginForm : BaseModalForm
    {
        #region Variables

        /// <summary>
        /// Combo captions come from the language lookup, so handlers compare the selected item
        /// against these fields rather than fixed text.
        /// </summary>
        private readonly string fWindows_Authentication_Mode;
        private readonly string fServer_Authentication_Mode;
        private readonly string fServer_Browse_For_More;
        /// <summary>
        /// Server names taken from the saved logins when the form is built; the server combo is
        /// filled from this list at start.
        /// </summary>
        private readonly List<string> fServers;
        /// <summary>
        /// Names the server filter searches; it starts as the same list instance as fServers and is
        /// replaced by the browsed names once the browse entry is used.
        /// </summary>
        private List<string> fAllServers;

        #endregion

        #region Constructor

        public LoginForm(List<LoginInfo> loginInfo, string lastConnectedServer, string applicationStatus)
        {
            #region Initialize Windows Controls

            // Must run first, since every later step writes to controls it creates.
            InitializeComponent();
        
            #endregion

            fWindows_Authentication_Mode = "Login_Windows_Authenication_Mode".LanguageLookup();
            fServer_Authentication_Mode = "Login_Sql_Autenication_Mode".LanguageLookup();
            fServer_Browse_For_More = "Login_Browse_For_More_Servers".LanguageLookup();

            fLoginInfoList = loginInfo;
            // One entry per saved login, in the same order, with duplicates kept.
            fServers = loginInfo.Select(x => x.ServerName).ToList();
            fAllServers = fServers;

            // With no saved login for the last server, a fresh LoginInfo stands in, so the display
            // still has an object to read from.
            var userLastLoginInfo = loginInfo.Find(x => x.ServerName == lastConnectedServer) ?? new LoginInfo();

            #region Initialize Display

            InitializeDisplay(userLastLoginInfo, applicationStatus);

            #endregion
        }

        #endregion

        #region Events
        
        /// <summary>
        /// Raised only when the browse entry is picked; subscribers fill the ServerCollection
        /// passed to them.
        /// </summary>
        internal event GetServerNamesEventHandler OnGetSqlServerNames;
        /// <summary>
        /// All validation events report a problem by setting Message on the arguments; an empty
        /// Message means the input passed.
        /// </summary>
        internal event ValidateTextTextEdit OnValidateServerName;
        internal event ValidateTextTextEdit OnValidateWindowsUserName;
        internal event ValidateTextTextEdit OnValidateSqlUserName;
        internal event ValidateTextTextEdit OnValidateSqlPassword;
        internal delegate void SetDatabaseConnectionEventHandler(object sender, DatabaseConnectionEventArgs e);
        /// <summary>
        /// Raised last on OK with the assembled login; a non-empty Message from a subscriber is
        /// shown as an error and keeps the dialog open.
        /// </summary>
        internal event SetDatabaseConnectionEventHandler OnSetDatabaseConnection;
        
        #endregion

        #region Properties

        /// <summary>
        /// Resolved from the controller singleton on each access.
        /// </summary>
        private IControlCenterDialogController Dialog => ControlCenterDialogController.Instance;

        #endregion

        #region Methods

        /// <summary>
        /// Initialize the display according to the user login information
        /// </summary>
        /// <param name="lastLoginInfo">User login information</param>
        /// <param name="applicationStatus">Curent application status</param>
        private void InitializeDisplay(LoginInfo lastLoginInfo, string applicationStatus)
        {
            #region Set Version Label

            // Version and build date come from the assembly holding ControlCenterSystem.
            var assemblyIdentity = typeof(ControlCenterSystem).AssemblyIdentity();
            labelControlVersion.Text = assemblyIdentity.AssemblyVersion;
            labelControlBuild.Text = assemblyIdentity.BuildDate.ToString();

            #endregion

            #region Set Authentication Combobox

            comboBoxEditAuthenticationMode.Properties.Items.Clear();
            // Item order matters: index 0 is Windows and index 1 is SQL, and
            // GetSelectedAuthenticationMode turns the index straight into an AuthenticationMode
            // value.
            comboBoxEditAuthenticationMode.Properties.Items.AddRange(new object[] { fWindows_Authentication_Mode, fServer_Authentication_Mode });
            comboBoxEditAuthenticationMode.SelectedIndexChanged += ComboBoxEditAuthenticationMode_SelectedIndexChanged;
            // Any mode other than Windows shows as the second item.
            comboBoxEditAuthenticationMode.SelectedIndex = lastLoginInfo.AuthenticationMode == AuthenticationMode.Windows ? 0 : 1;

            var userLoginInfo = lastLoginInfo;
            var isWindowsAuthentication = lastLoginInfo.AuthenticationMode == AuthenticationMode.Windows;
            // Applied explicitly with lastLoginInfo, because a handler run by the index change
            // looks up the server combo, which is filled only further down.
            SetAuthenticationMode(userLoginInfo, isWindowsAuthentication);
            #endregion

            #region Set Server Combobox

            comboBoxEditServer.Properties.Items.Clear();
            // Saved server names are listed only when a last login with a server name exists;
            // otherwise the combo holds just the browse entry.
            if (lastLoginInfo.ServerName.IsNotNullOrEmpty())
            {
                comboBoxEditServer.Properties.Items.AddRange(fServers);
                comboBoxEditServer.Text = lastLoginInfo.ServerName;
            }

            // The browse entry is always kept as the last item.
            comboBoxEditServer.Properties.Items.Add(fServer_Browse_For_More);
            // Buffered firing with a 500 ms delay raises EditValueChanged only after typing
            // pauses, so the list is not rebuilt on every keystroke.
            comboBoxEditServer.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            comboBoxEditServer.Properties.EditValueChangedDelay = 500; 
            comboBoxEditServer.EditValueChanged += ComboBoxEditServer_EditValueChanged;
            comboBoxEditServer.SelectedIndexChanged += ComboBoxEditServer_SelectedIndexChanged;

            #endregion

            #region Display application status

            labelControlApplicationStatus.Text = applicationStatus;

            #endregion

            #region Abilitiy for show in taskbar

            ShowInTaskbar = true;

            #endregion
        }

        #region Combo Boxes Events

        /// <summary>
        /// Filter sql servers name as user inserts some input in the server combobox
        /// </summary>
        /// <param name="sender">Sender's object</param>
        /// <param name="e">Event arguemnt</param>
        private void ComboBoxEditServer_EditValueChanged(object sender, EventArgs e)
        {
            // Text that matches a known server exactly loads its credentials; any other text
            // rebuilds the list as a case-insensitive substring filter, e.g. "srv" against "SRV01"
            // and "Backup" leaves "SRV01" and the browse entry.
            if (!fAllServers.Contains(comboBoxEditServer.Text))
            {
                comboBoxEditServer.Properties.Items.Clear();
                comboBoxEditServer.Properties.Items.AddRange(fAllServers.FindAll(server => server.ToLower().Contains(comboBoxEditServer.Text.ToLower())));
                comboBoxEditServer.Properties.Items.Add(fServer_Browse_For_More);
                // The popup is reopened with the filtered items and the caret is moved to the end
                // so typing can go on.
                comboBoxEditServer.ShowPopup();
                comboBoxEditServer.SelectionStart = comboBoxEditServer.Text.Length;
            }
            else
            {
                // A server with no saved login gets a fresh LoginInfo, which fills the fields with
                // its values in SQL mode.
                var loginInfo = fLoginInfoList.FirstOrDefault(info => info.ServerName == (string)comboBoxEditServer.EditValue) ?? new LoginInfo();
                var isWindowsAuthentication = (string)comboBoxEditAuthenticationMode.SelectedItem == fWindows_Authentication_Mode;
                SetAuthenticationMode(loginInfo, isWindowsAuthentication);
            }
        }

        /// <summary>
        /// Handle the changes of the selected item in authentication mode combobox.
        /// </summary>
        /// <param name="sender">Sender's object</param>
        /// <param name="e">Event argument</param>
        private void ComboBoxEditAuthenticationMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            var loginInfo = fLoginInfoList.FirstOrDefault(info => info.ServerName == (string)comboBoxEditServer.EditValue) ?? new LoginInfo();
            // The mode is read from the selected caption, and credentials come from the login
            // saved for the server currently in the combo.
            var isWindowsAuthentication = (string)((ComboBoxEdit)sender).SelectedItem == fWindows_Authentication_Mode;
            SetAuthenticationMode(loginInfo, isWindowsAuthentication);
        }

        /// <summary>
        /// Sets the authentication mode to user interface
        /// </summary>
        /// <param name="loginInfo">Login information</param>
        /// <param name="isWindowsAuthentication">Is using Windows authentication</param>
        private void SetAuthenticationMode(LoginInfo loginInfo, bool isWindowsAuthentication)
        {
            // Windows mode shows the current Windows user, clears the password and locks both
            // boxes; SQL mode shows the saved user name and the stored password after DecryptData,
            // and unlocks them.
            if (isWindowsAuthentication)
            {
                textEditUserName.Text = Environment.UserName;
                textEditPassword.Text = string.Empty;
            }
            else
            {
                textEditUserName.Text = loginInfo.SqlUserName;
                textEditPassword.Text = loginInfo.SqlUserPassword.DecryptData();
            }
            textEditUserName.Enabled = !isWindowsAuthentication;
            textEditPassword.Enabled = !isWindowsAuthentication;
        }


        #endregion
        #region Buttons Events

        /// <summary>
        /// Create login information.
        /// </summary>
        /// <returns>Return user login account</returns>
        public LoginInfo CreateLoginInfo()
        {
            // UserName is always the Windows user, while SqlUserName and SqlUserPassword are
            // filled only in SQL mode; UserPassword copies the password box whatever the mode.
            return new LoginInfo
            {
                AuthenticationMode = GetSelectedAuthenticationMode(),
                ServerName = comboBoxEditServer.Text,
                SqlUserName = GetSqlUserName(),
                SqlUserPassword = GetSqlUserPassword(),
                UserName = Environment.UserName,
                UserPassword = textEditPassword.Text,
                LoginTime = Current.System.CurrentDateTime
            };
        }

        /// <summary>
        /// Get selected login authentication type
        /// </summary>
        private AuthenticationMode GetSelectedAuthenticationMode()
        {
            // The index is turned into text and parsed as the enum's numeric value, e.g. index 1
            // becomes "1" and then the member numbered 1.
            return (AuthenticationMode)Enum.Parse(typeof(AuthenticationMode), comboBoxEditAuthenticationMode.SelectedIndex.ToString());
        }

        /// <summary>
        /// Handle the click event of the ok button
        /// </summary>
        /// <param name="sender">Sender's object</param>
        /// <param name="e">Event argument</param>
        private void SimpleButtonOK_Click(object sender, EventArgs e)
        {
            // On failure DialogResult is set to None so the modal dialog stays open for
            // correction.
            if (!ValidateUserInput()) 
            {
                textEditUserName.Focus();
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            }
            // The server is checked only after the credentials pass, so at most one error dialog
            // appears per click.
            if (!ValidateSqlServer())
            {
                DialogResult = System.Windows.Forms.DialogResult.None;
                return;
            } 
            // Connection is attempted only after both checks pass; a failure has already shown its
            // message inside SetConnection.
            if (!SetConnection()) 
                return;
            
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }
        /// <summary>
        /// Validate user input for either Windows Account or Sql Account
        /// </summary>
        /// <returns>Returns true if username and password are valid</returns>
        private bool ValidateUserInput()
        {
            string result;
            // In SQL mode the password is checked only when the user name passed, so the first
            // problem found is the one reported.
            if (GetSelectedAuthenticationMode() == AuthenticationMode.SQL)
            {
                result = ValidateSqlUser();
                if(result.IsNullOrEmpty())
                {
                    result = ValidateSqlPassword();
                }
            }
            else
            {
                result = ValidateWindowsUser();
            }
            if (result.IsNotNullOrEmpty())
            {
                Dialog.ShowErrorDialog(result);
                return false;
            }

            return true;
        }
        /// <summary>
        /// Validate windows username
        /// </summary>
        private string ValidateWindowsUser()
        {
            // With no subscriber the user name counts as valid.
            if (OnValidateWindowsUserName == null)
                return string.Empty;
            var eventArgs = new ValidateTextTextEditEventArgs(textEditUserName.Text);
            OnValidateWindowsUserName.Invoke(this, eventArgs);
            return validateResult(eventArgs, textEditUserName);
        }
        /// <summary>
        /// Validate sql username
        /// </summary>
        private string ValidateSqlUser()
        {
            // With no subscriber the SQL user name counts as valid.
            if (OnValidateSqlUserName == null)
                return string.Empty;
            var eventArgs = new ValidateTextTextEditEventArgs(textEditUserName.Text);
            OnValidateSqlUserName.Invoke(this, eventArgs);
            return validateResult(eventArgs, textEditUserName);
        }
        /// <summary>
        /// Validate sql password
        /// </summary>
        private string ValidateSqlPassword()
        {
            // With no subscriber the SQL password counts as valid.
            if (OnValidateSqlPassword == null)
                return string.Empty;
            var eventArgs = new ValidateTextTextEditEventArgs(textEditPassword.Text);
            OnValidateSqlPassword.Invoke(this, eventArgs);
            return validateResult(eventArgs, textEditPassword);
        }
        /// <summary>
        /// Set the connection to target sql server
        /// </summary>
        private bool SetConnection()
        {
            // With no subscriber the connection is treated as failed, so OK never closes the
            // dialog.
            if (OnSetDatabaseConnection == null)
                return false;
            var eventArgs = new DatabaseConnectionEventArgs(CreateLoginInfo());
            OnSetDatabaseConnection(this,eventArgs);
            if (eventArgs.Message.IsNullOrEmpty())
                return true;

            Dialog.ShowErrorDialog(eventArgs.Message);
            return false;
        }
        /// <summary>
        /// Validate the sql server
        /// </summary>
        private bool ValidateSqlServer()
        {
            var result = ValidateServerName();
            if (result.IsNullOrEmpty())
                return true;

            Dialog.ShowErrorDialog(result);
            return false;
        }
        /// <summary>
        /// Validate server name from ComboboxEdit
        /// </summary>
        private string ValidateServerName()
        {
            var eventArgs = new ValidateTextTextEditEventArgs(comboBoxEditServer.Text);
            // An empty server gets the required-field message without raising
            // OnValidateServerName.
            if (comboBoxEditServer.EditValue.IsNullOrEmpty())
            {
                eventArgs.Message = "Input_RequiredField".LanguageLookup();
            }
            else
            {
                OnValidateServerName?.Invoke(this, eventArgs);
            }
            return validateResult(eventArgs, comboBoxEditServer);
        }
        /// <summary>
        /// Validate arguments given
        /// </summary>
        private string validateResult(ValidateTextTextEditEventArgs eventArgs, Control txtSource)
        {
            if (eventArgs.Message.IsNotNullOrEmpty())
            {
                // The error icon is set on the control that supplied the text, so the user can see
                // which field failed.
                this.DXErrorProviderBase.SetError(txtSource, eventArgs.Message, DevExpress.XtraEditors.DXErrorProvider.ErrorType.Critical);
                return eventArgs.Message;
            }
            // Passing input clears every error on the provider, not only the one on txtSource.
            this.DXErrorProviderBase.ClearErrors();
            return string.Empty;
        }
        /// <summary>
        /// Handle the click event of the cancel button
        /// </summary>
        /// <param name="sender">Sender's object</param>
        /// <param name="e">Event argument</param>
        private void SimpleButtonCancel_Click(object sender, EventArgs e)
        {
            DialogResult = System.Windows.Forms.DialogResult.Cancel;
            Close();
        }
        #endregion

        #region Misc Events

        /// <summary>
        /// Handle the sql server combobox selectedvalue cahnges
        /// </summary>
        /// <param name="sender">Sender's object</param>
        /// <param name="e">Event argument</param>
        private void ComboBoxEditServer_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only the browse entry triggers a lookup; choosing a real server is handled through
            // EditValueChanged.
            if((string)((ComboBoxEdit) sender).SelectedItem != fServer_Browse_For_More)
            {
                return;
            }
            if (OnGetSqlServerNames == null) return;

            // The wait cursor covers the time subscribers take to gather server names.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

            var servers = new ServerCollection();
            OnGetSqlServerNames(this, servers);

            // Later typing now filters the browsed names rather than the saved ones.
            fAllServers = servers.Collection;

            comboBoxEditServer.Properties.Items.Clear();

            comboBoxEditServer.Properties.Items.AddRange(servers.Collection);
            comboBoxEditServer.Properties.Items.Add(fServer_Browse_For_More);
            // Picking the first name changes the edit value, which through the buffered
            // EditValueChanged loads any saved credentials for it.
            if (servers.Collection.Count > 0)
                comboBoxEditServer.SelectedIndex = 0;

            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
        }

        /// <summary>
        /// Handle the load event of form
        /// </summary>
        /// <param name="sender">Sender's object</param>
        /// <param name="e">Event argument</param>
        private void LoginForm_Load(object sender, EventArgs e)
        {
            Focus();
        }

        /// <summary>
        /// Return the current user name if using server authentication
        /// </summary>
        private string GetSqlUserName()
        {
            // Returns an empty name in Windows mode so a stored login carries no SQL user name.
            if (GetSelectedAuthenticationMode() != AuthenticationMode.SQL)
            {
                return string.Empty;
            }
            return textEditUserName.Text;
        }

        /// <summary>
        /// Return the current user password if using server authentication
        /// </summary>
        private string GetSqlUserPassword()
        {
            // Returns an empty password in Windows mode so a stored login carries no SQL password.
            if (GetSelectedAuthenticationMode() != AuthenticationMode.SQL)
            {
                return string.Empty;
            }
            return textEditPassword.Text;
        }

        #endregion

        #endregion
    }
}
