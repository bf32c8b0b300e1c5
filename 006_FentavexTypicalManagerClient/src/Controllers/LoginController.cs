/*
 * Drives the login dialog. It loads saved login settings from a JSON user settings file, fills in
 * a license key, builds the login form and subscribes handlers for server and database lookups,
 * field validation, connecting and offline licensing. It returns the entered login info only when
 * the dialog ends with OK. Connecting first logs in to the license manager, then sets the database
 * connection, logging the license back out if that fails, and on success records the server and
 * database pair among the saved settings. The validation helpers return an empty string for valid
 * input or a localized message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Logon;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Controller;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Client.JsonHelpers;
using Ninject;
using MultiLanguage = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
	/// <summary>
	/// The controller for the login form
	/// </summary>
	public class LoginController : ClientControllerContext, ILoginController
	{
		private readonly ILoginOfflineController fLoginOfflineController;
		private readonly IFormBuilder fFormBuilder;
		private readonly IDataConnectService fConnectService;
		/// <summary>
		/// Assigned in ShowLoginForm; the offline license handlers use it, so they only work once
		/// the form has been built.
		/// </summary>
		private ILoginForm fLoginForm;
		private readonly ConvertJsonProcessorBase<LoginSettings> fJsonProcessor;

		/// <summary>
		/// Shared state: loaded in ShowLoginForm or lazily by AppendLoginSetting, and null until
		/// one of them runs.
		/// </summary>
		private LoginSettings LoginSettings { get; set; }

		public LoginController()
		{
			fJsonProcessor = ServiceLocator.Get<ConvertJsonProcessorBase<LoginSettings>>();
			fLoginOfflineController = ServiceLocator.Get<ILoginOfflineController>();
			fFormBuilder = ServiceLocator.Get<IFormBuilder>();
			fConnectService = ServiceLocator.Get<IDataConnectService>();
		}

		/// <summary>
		/// gets the userID and the password to the login
		/// </summary>
		/// <returns></returns>
		LoginInfo ILoginController.ShowLoginForm()
		{
			LoginSettings = GetLoginSettings();

			// Check whether the LicenseSpringLicenseKey is set if not we set it from the login settings file
			LoginSettings.LastSavedSettings.LicenseKey = this.SetLastUsedLicenseKey(LoginSettings);

			// Handlers are attached before ShowDialog so they are live for the whole modal
			// session.
			fLoginForm = fFormBuilder.BuilderLoginForm(LoginSettings, string.Empty);
			fLoginForm.OnGetSqlServerNames += OnGetSqlServerNames;
			fLoginForm.OnGetSqlDatabaseNames += OnGetSqlDatabaseNames;
			fLoginForm.OnValidateUser += OnValidateUser;
			fLoginForm.OnValidateSqlUser += OnValidateSqlUser;
			fLoginForm.OnValidateSqlPassword += OnValidateSqlPassword;
			fLoginForm.OnValidateServerName += this.OnValidateServerName;
			fLoginForm.OnValidateDatabaseName += OnValidateDatabaseName;
			fLoginForm.OnSetDatabaseConnection += OnConnectToDatabase;
			fLoginForm.OnLoginFormClosed += SaveLoginInfo;
			fLoginForm.OnOfflineLicenseClick += OfflineLicenseClick;

			DialogProgressController.Instance.Initialize(fLoginForm, typeof(TMWaitForm));

			// Any dialog result other than OK, such as closing the window, yields null instead of
			// login info.
			return fLoginForm.ShowDialog() != DialogResult.OK ? null : fLoginForm.GetLoginInfo();
		}

		bool ILoginController.CanToAssignApplication(LoginInfo loginInfo)
		{
			// Used when login info is already known, without the form. On failure it shows the
			// error and closes the splash screen; on success the splash screen is left open.
			TmClientApplication.ShowTmSplashScreen(TmSplashMessageType.DatabaseConnect);
			var result = TryToAssignApplication(loginInfo);
			if (result != null)
			{
				FormDialog.ShowErrorDialog(result.Message);
				TmClientApplication.CloseTmSplashScreen();
			}
			return result == null;
		}

		/// <summary>
		/// Validates the login data, used for external login
		/// </summary>
		/// <param name="info"> The login information </param>
		/// <returns> True, if the login data is valid else false </returns>
		bool ILoginController.ValidatesLoginData(IDatabaseConnectionLogin info)
		{
			string errorMessage;
			// Windows authentication needs only the database and server names; otherwise the user
			// name, SQL user and SQL password are checked. Checks stop at the first message found,
			// so only one error is shown.
			if (info.IsAuthenticationModeWindows)
			{
				errorMessage = OnValidateDatabaseName(info.DatabaseName);
				if (string.IsNullOrEmpty(errorMessage))
					errorMessage = OnValidateServerName(info.ServerName);
			}
			else
			{
				errorMessage = ValidatesSqlLoginData(info);
			}

			if (string.IsNullOrEmpty(errorMessage))
				return true;

			FormDialog.ShowErrorDialog(errorMessage);
			return false;
		}

		User ILoginController.GetLoggedInUser(IDatabaseConnectionLogin info)
		{
			if (info == null)
				return null;

			var service = ServiceLocator.Get<IUserService>();

			// Windows mode looks the user up by Windows user name alone; otherwise both user name
			// and password are passed to the user service.
			return info.IsAuthenticationModeWindows ? service.GetLoginUserByWindowsUserName(info.UserName) : service.GetLoginUserByUserName(info.UserName, info.UserPassword);
		}

		void ILoginController.SaveLoginInfo(LoginInfo info)
		{
			SaveLoginInfo(info);
		}

		private LoginSettings GetLoginSettings()
		{
			// Falls back to a fresh LoginSettings when the processor returns null, so callers
			// never get null.
			return fJsonProcessor.GetSetting<LoginSettings>(TmClientApplication.TmUserSettingsFile) ?? new LoginSettings();
		}

		private void SaveLoginInfo(LoginInfo info)
		{
			// The form's entries for browsing more servers or databases are list placeholders, not
			// real names, so they are stored as empty strings.
			info.ServerName = info.ServerName == MultiLanguage.GetString("Login_Browse_For_More_Servers")
							  ? string.Empty
							  : info.ServerName;

			info.DatabaseName = info.DatabaseName == MultiLanguage.GetString("Login_Browse_For_More_Databases")
									? string.Empty
									: info.DatabaseName;

			// The info becomes LastSavedSettings before the connection list and the whole settings
			// object are written, so both writes include it.
			fJsonProcessor.SetSetting(info);
			LoginSettings.LastSavedSettings = info;

			fJsonProcessor.SetSetting(LoginSettings.LoginSettings);
			fJsonProcessor.SetSetting(LoginSettings);
		}

		#region Events

		private void OnConnectToDatabase(object sender, DatabaseConnectionEventArgs e)
		{
			var loginForm = (ILoginForm)sender;
			// The form stays hidden while connecting and is shown again only on failure, by
			// HandleErrorConnectToDatabase.
			loginForm.Visible = false;

			TmClientApplication.ShowTmSplashScreen(TmSplashMessageType.DatabaseConnect);
			var result = TryToAssignApplication(e.LoginInfo);
			// Any failure, whether from licensing or the database, is reported as WrongPassword.
			e.LoginInfo.LoginResult = result == null ? LoginResult.Success : LoginResult.WrongPassword;
			if (result != null)
				HandleErrorConnectToDatabase(loginForm, result.Message);
		}

		private static void OnValidateDatabaseName(object sender, YValidateDataEventArgs e)
		{
			e.Message = OnValidateDatabaseName(e.Value);
		}

		private static string OnValidateDatabaseName(string value)
		{
			return string.IsNullOrEmpty(value) ? MultiLanguage.GetString("Input_RequiredFieldSQLDatabases") : string.Empty;
		}

		private void OnValidateServerName(object sender, YValidateDataEventArgs e)
		{
			e.Message = OnValidateServerName(e.Value);
		}

		private static string OnValidateServerName(string value)
		{
			return string.IsNullOrEmpty(value) ? MultiLanguage.GetString("Input_RequiredFieldSQLServer") : string.Empty;
		}

		/// <summary>
		/// Returns null on success, otherwise the first failure: the license login result, a
		/// TechnicalException wrapped in a ValidationResultDto, or the database connection result.
		/// The license login runs first, and a failed database connection logs the license out
		/// again. Only after both succeed is the connection appended to the saved settings.
		/// </summary>
		private IValidationResult TryToAssignApplication(LoginInfo loginInfo)
		{
			try
			{
				var licenseManagerResult = TmClientApplication.LicenseManager.Login(loginInfo.LicenseKey);
				if (licenseManagerResult != null)
					return licenseManagerResult;
			}
			catch (TechnicalException e)
			{
				return new ValidationResultDto(e);
			}

			var result = BusinessServices.Data.TrySetDatabaseConnection(loginInfo);
			if (result != null)
			{
				TmClientApplication.LicenseManager.Logout();
				return result;
			}

			// The user of the login holds the modules its licence grants.
			(TmClientApplication.LicenseManager as ITmLicense)?.InitializeModulePermissionRights();

			AppendLoginSetting(loginInfo);
			return null;
		}

		private static void OnValidateSqlPassword(object sender, YValidateDataEventArgs e)
		{
			e.Message = OnValidateSqlPassword(e.Value);
		}

		private static string OnValidateSqlPassword(string passWord)
		{
			return string.IsNullOrEmpty(passWord) ? MultiLanguage.GetString("Input_RequiredFieldSQLPassword") : string.Empty;
		}

		private static void OnValidateSqlUser(object sender, YValidateDataEventArgs e)
		{
			e.Message = OnValidateSqlUser(e.Value);
		}

		private static string OnValidateSqlUser(string userName)
		{
			return string.IsNullOrEmpty(userName) ? MultiLanguage.GetString("Input_RequiredFieldSQLUser") : string.Empty;
		}

		private static void OnValidateUser(object sender, YValidateDataEventArgs e)
		{
			e.Message = OnValidateUser(e.Value);
		}

		private static string OnValidateUser(string userName)
		{
			return string.IsNullOrEmpty(userName) ? MultiLanguage.GetString("Input_RequiredField") : string.Empty;
		}

		private void OnGetSqlDatabaseNames(object sender, GetSqlDatabaseNamesEventArgs e)
		{
			e.Collection.AddRange(fConnectService.GetDatabaseNames(e.SqlServer));
		}

		private void OnGetSqlServerNames(object sender, GetSqlServerNamesEventArgs e)
		{
			e.Collection.AddRange(fConnectService.GetSqlServerNames());
		}

		private string ValidatesSqlLoginData(IDatabaseConnectionLogin info)
		{
			string errorMessage = OnValidateUser(info.UserName);

			if (string.IsNullOrEmpty(errorMessage))
				errorMessage = OnValidateSqlUser(info.SqlUserName);

			if (string.IsNullOrEmpty(errorMessage))
				errorMessage = OnValidateSqlPassword(info.SqlUserPassword);

			return errorMessage;
		}

		#endregion

		private void AppendLoginSetting(LoginInfo info)
		{
			LoginSettings = LoginSettings ?? GetLoginSettings();
			// Entries are keyed by server and database name. An existing entry for the same pair
			// is removed and the new info appended, so logging in twice to server A, database B
			// leaves one entry, now last in the list.
			var loginSetting = LoginSettings.LoginSettings.FirstOrDefault(x => x.ServerName == info.ServerName && x.DatabaseName == info.DatabaseName);
			if (loginSetting != null)
				LoginSettings.LoginSettings.Remove(loginSetting);

			fJsonProcessor.SetSetting(info);
			LoginSettings.LoginSettings.Add(info);
		}

		private string SetLastUsedLicenseKey(LoginSettings loginSettings)
		{
			// The license manager's key wins. The saved key is used only when that one is null or
			// empty, and a null result becomes an empty string.
			var licenseKey = LicenseManager.GetLicenseSpringLicenseKey();
			if (string.IsNullOrEmpty(licenseKey))
				licenseKey = loginSettings.LicenseKey;
			return licenseKey ?? string.Empty;
		}

		private void OfflineLicenseClick(object sender, EventArgs e)
		{
			// After the offline dialog chain ends, the key shown in the form is refreshed from its
			// outcome.
			var offlineResult = fLoginOfflineController.StartOfflineLogin();
			var licenseKey = GetLicenseKeyAfterOfflinePopup(offlineResult);
			fLoginForm.SetLicenseKey(licenseKey, true);
		}

		private void DeactivateOfflineLicense()
		{
			fLoginOfflineController.ShowOffLineDeActivationPopup();

			// Unknown is passed, so the key is taken back from the form's current login info.
			var licenseKey = GetLicenseKeyAfterOfflinePopup(OfflineResult.Unknown);

			fLoginForm.SetLicenseKey(licenseKey, true);
		}

		private string GetLicenseKeyAfterOfflinePopup(OfflineResult offlineResult)
		{
			// Activated re-reads the key as at login start, Deactivated uses the key saved in
			// settings, and any other result, such as Canceled, keeps the form's current key or an
			// empty string.
			switch (offlineResult)
			{
				case OfflineResult.Activated:
					return this.SetLastUsedLicenseKey(LoginSettings);
				case OfflineResult.Deactivated:
					return LoginSettings.LicenseKey;
				default:
					return fLoginForm.GetLoginInfo()?.LicenseKey ?? string.Empty;
			}
		}

		private void HandleErrorConnectToDatabase(ILoginForm loginForm, string errorMessage)
		{
			// A marker token in the message is replaced by a localized two-line explanation. The
			// form is shown again and the offline deactivation popup opened, skipping the general
			// handling below.
			if (errorMessage.Contains("OFFLINE_LICENSE_STILL_ACTIVE"))
			{
				var licenseFileIsActive = $@"{MultiLanguage.GetString("License_OfflineStillActive")} {'\n'}" +
										  $@"{MultiLanguage.GetString("License_FirstDeactivateThisLicense")}";
				errorMessage = errorMessage.Replace("OFFLINE_LICENSE_STILL_ACTIVE", licenseFileIsActive);
				FormDialog.ShowErrorDialog(errorMessage, true);
				TmClientApplication.CloseTmSplashScreen();
				loginForm.Visible = true;
				DeactivateOfflineLicense();
				return;
			}
			// A missing license also opens the form's options and marks the license field before
			// the common error dialog.
			if (errorMessage == MultiLanguage.GetString("License_NotFound"))
			{
				loginForm.ShowOptions();
				loginForm.SetLicenseError(errorMessage);
			}

			FormDialog.ShowErrorDialog(errorMessage, true);
			TmClientApplication.CloseTmSplashScreen();
			loginForm.Visible = true;
		}
	}
}
