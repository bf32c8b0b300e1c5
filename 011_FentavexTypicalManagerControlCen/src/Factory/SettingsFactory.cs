/*
 * Loads and saves the control center's user settings as a JSON file in the app data folder, and
 * keeps the loaded object in a static field shared by all instances. The first read of UserSetting
 * loads the file through the injected JSON processor, falls back to a new settings object if
 * nothing is read, and caches the result. LogFileDirectory's setter and SaveServerLogin change
 * that cached object and then call SaveUserSetting, which protects the stored logins and writes
 * the whole object back.
 */
using System.IO;
using System.Linq;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Extensions;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory
{
    public sealed partial class SettingsFactory : ISettingsService
    {
        public SettingsFactory(IJsonProcessor jsonProcessor)
        {
            // Rejects a null processor when the object is built, so the later lazy load in
            // UserSetting can use it.
            fJsonProcessor = jsonProcessor.ThrowIfNull(nameof(IJsonProcessor)
            );
        }

        public static readonly string SettingFile = Path.Combine(AppDataPathResolver.LoginInfoFilePath, "TypicalManagerControlCenterSettings.json");

        /// <summary>
        /// Contains a {0} placeholder for a name that is formatted in before use.
        /// </summary>
        public static readonly string SettingsSaveLocation = Path.Combine(AppDataPathResolver.LoginInfoFilePath, "{0}.xml");

        /// <summary>
        /// Static, so whichever instance reads first loads the file, and every later instance gets
        /// the same object even if it was given a different processor.
        /// </summary>
        private static TypicalManagerControlCenterSettings fUserSetting;


        public TypicalManagerControlCenterSettings UserSetting => fUserSetting ?? (fUserSetting = fJsonProcessor.ReadFile<TypicalManagerControlCenterSettings>(SettingFile)
                                                                  ?? new TypicalManagerControlCenterSettings()
        );

        public string LogFileDirectory
        {
            get
            {
                string directoryPath = UserSetting.LogFileDirectory;

                // When the stored directory no longer exists, the setting is cleared in memory but
                // not saved, and this call still returns the old path; the next read returns an
                // empty string.
                if (directoryPath.IsNotNullOrWhiteSpace() && !Directory.Exists(directoryPath))
                {
                    UserSetting.LogFileDirectory = string.Empty;
                }

                return directoryPath;
            }
            set
            {
                UserSetting.LogFileDirectory = value;
                SaveUserSetting();
            }
        }

        /// <summary>
        /// Replaces any saved login for the same server name; SingleOrDefault throws if more than
        /// one saved login matches. The login is protected before its user name is dropped for
        /// non-Windows authentication, and then the server is recorded as last connected and
        /// everything is saved.
        /// </summary>
        void ISettingsService.SaveServerLogin(DatabaseConnectionLogin login)
        {
            DatabaseConnectionLogin loginToSave = new DatabaseConnectionLogin(login);
            DatabaseConnectionLogin oldLogin = UserSetting.LoginSettings.SingleOrDefault(l => l.ServerName == loginToSave.ServerName);
            if (oldLogin != null)
            {
                UserSetting.LoginSettings.Remove(oldLogin);

            }
            AppDataPathResolver.DataProtectionProtectDatabaseConnectionLogin(loginToSave);
            if (!loginToSave.IsAuthenticationModeWindows)
            {
                loginToSave.UserName = null;
            }
            UserSetting.LoginSettings.Add(loginToSave);
            UserSetting.LastConnectedServer = loginToSave.ServerName;
            SaveUserSetting();
        }

        private void SaveUserSetting()
        {
            // Runs protection over every stored login before each write, not only over the one
            // just added.
            AppDataPathResolver.DataProtectionProtectDatabaseConnectionLogin(UserSetting.LoginSettings);
            TypicalManagerFileSerializer.SaveControlCenterSettings(SettingFile, UserSetting);
        }
    }
}
