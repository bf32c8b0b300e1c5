/*
 * Runs the login dialog and turns its outcome into a login info object that carries a LoginResult.
 * The form calls back into this controller to check required fields, list SQL Server names and try
 * a database connection, and that last step also saves the server login in the user settings.
 * ManageLogin decides the final result from the dialog result together with whether a SQL Server
 * connection is actually open.
 */
using LoginInfo = Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models.DatabaseConnectionLogin;
using System.Windows.Forms;
using DevExpress.BonusSkins;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Services;
using Fentavex.TypicalManager.ControlCenter.Client.Forms;
using Fentavex.TypicalManager.ControlCenter.Client.Interfaces;
using Fentavex.TypicalManager.ControlCenter.Client.Properties;
using Fentavex.TypicalManager.ControlCenter.Client.Utils;
using Fentavex.TypicalManager.ControlCenter.Client.Utils.Extensions;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.ControlCenter.Client.Controllers {

    internal sealed partial class LoginController {
        private readonly ISettingsService fSettingsService;
        private readonly IDataConnectService fDataConnectService;

        /// <summary>
        /// The parameterless constructor gets its settings service from SettingsFactory and its
        /// connection service from ServiceLocator, so that service must be registered before this
        /// runs.
        /// </summary>
        internal LoginController() : this(new SettingsFactory().CreateSettingsService(), ServiceLocator.Resolve<IDataConnectService>()) {
        }

        public LoginController(
            ISettingsService settingsService,
            IDataConnectService dataConnectService)
        {
            fSettingsService = settingsService.ArgumentNotNull(nameof(settingsService));
            fDataConnectService = dataConnectService.ArgumentNotNull(nameof(dataConnectService));
        } 

        /// <summary>
        /// OK only counts as success when a SQL Server connection is open; OK without a connection,
        /// and any dialog result other than OK or Cancel, give Failed. The info is read from the
        /// form after it closes but before it is disposed, and its result is overwritten here.
        /// </summary>
        public LoginInfo ManageLogin() {
            using (var loginForm = GetLoginForm()) {
                LoginResult result;
                switch (loginForm.ShowDialog()) {
                    case DialogResult.OK when DatabaseDataFactoryService.IsConnectedToSqlServer():
                        result = LoginResult.Ok;
                        break;
                    case DialogResult.Cancel:
                        result = LoginResult.Canceled;
                        break;
                    default:
                        result = LoginResult.Failed;
                        break;
                }

                var info = loginForm.CreateLoginInfo();
                info.LoginResult = result;
                return info;
            }
        }

        private LoginForm GetLoginForm() {
            var defaultSettings = fSettingsService.UserSetting;
            var paletteButtonColors = ServiceLocator.Resolve<IApplicationSettingsService>();
            // The form gets the stored login settings, the last server connected to and the
            // palette button colors from the application settings service.
            var loginForm = new LoginForm(defaultSettings.LoginSettings, defaultSettings.LastConnectedServer, paletteButtonColors.GetPaletteButtonColors());
            loginForm.OnValidateWindowsUserName += OnValidateWindowsUserName;
            loginForm.OnValidateSqlPassword += OnValidateSqlPassword;
            loginForm.OnValidateSqlUserName += OnValidateSqlUserName;
            loginForm.OnGetSqlServerNames += OnGetSqlServerNames;
            loginForm.OnValidateServerName += OnValidateServerName;
            loginForm.OnSetDatabaseConnection += OnSetDatabaseConnection;
            return loginForm;
        }

        /// <summary>
        /// The connection call returns null on success, which this treats as Ok; any other result
        /// means Failed, and its message goes back to the form. The server login is saved either
        /// way.
        /// </summary>
        private void OnSetDatabaseConnection(object sender, DatabaseConnectionEventArgs e) {
            LoginInfo = e.LoginInfo;
            var validationResult = DatabaseDataFactoryService.ConnectToSqlServer((IDatabaseConnectionLogin)LoginInfo);
            LoginInfo.LoginResult = validationResult == null ? LoginResult.Ok : LoginResult.Failed;
            e.Message = validationResult?.Message;
            fSettingsService.SaveServerLogin(e.LoginInfo);
        }

        private static void OnValidateServerName(object sender, ValidationEventArgs e) {
            ValidateOnEmptyField(e);
        }

        private static void OnValidateSqlUserName(object sender, ValidationEventArgs e) {
            ValidateOnEmptyField(e);
        }

        private static void OnValidateSqlPassword(object sender, ValidationEventArgs e) {
            ValidateOnEmptyField(e);
        }

        private static void OnValidateWindowsUserName(object sender, ValidationEventArgs e) {
            ValidateOnEmptyField(e);
        }

        /// <summary>
        /// A value that is null, empty or whitespace gets the localized required-field message;
        /// otherwise Message is left untouched. The four validators for server name, SQL user, SQL
        /// password and Windows user all share this rule.
        /// </summary>
        private static void ValidateOnEmptyField(ValidationEventArgs eventArgs) {
            if (eventArgs.Value.IsNullOrEmptyOrWhiteSpace()) { 
                eventArgs.Message = Resources.GetString("Input_RequiredField");
            }
        }


        private void OnGetSqlServerNames(object sender, LoginForm.GetSqlServerNamesEventArgs e) {
            // Server names from the connection service are appended to the collection the form
            // supplies, and the form fills its list from that collection.
            e.Collection.AddRange(fDataConnectService.GetSqlServerNames());
        }
    }
}
