/*
 * Holds one server login: the authentication mode, server and database names, user names and
 * passwords, license key, login time and result. It can be copied from any
 * IDatabaseConnectionLogin or decoded from the main program's coded string.
 */
using System;
using System.Text;
using Fentavex.TypicalManager.Utils;
using Newtonsoft.Json;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models
{
    /// <summary>
    /// A server login as the login form makes it and the settings file keeps it.
    /// </summary>
    public class DatabaseConnectionLogin : IDatabaseConnectionLogin
    {
        public DatabaseConnectionLogin()
        {
        }

        public DatabaseConnectionLogin(IDatabaseConnectionLogin login)
        {
            // The interface exposes only a Windows flag, so every non-Windows login becomes
            // AuthenticationMode.SQL.
            AuthenticationMode = login.IsAuthenticationModeWindows ? AuthenticationMode.Windows : AuthenticationMode.SQL;
            ServerName = login.ServerName;
            DatabaseName = login.DatabaseName;
            UserName = login.UserName;
            SqlUserName = login.SqlUserName;
            UserPassword = login.UserPassword;
            SqlUserPassword = login.SqlUserPassword;
            IsIndirectLogin = login.IsIndirectLogin;
            LicenseKey = login.LicenseKey;
            LoginTime = login.LoginTime;
            LoginResult = login.LoginResult;
        }

        /// <summary>
        /// The login the main program passes on the command line: the login as JSON in base 64, its SQL password protected.
        /// </summary>
        public static DatabaseConnectionLogin FromCodedString(string codedLogin)
        {
            // The string is decoded from base 64 to UTF-8 text and then from JSON. A string that
            // is not valid base 64 throws FormatException.
            var login = JsonConvert.DeserializeObject<DatabaseConnectionLogin>(Encoding.UTF8.GetString(Convert.FromBase64String(codedLogin)));
            // Only the SQL password is decrypted; UserPassword is kept exactly as read.
            login.SqlUserPassword = login.SqlUserPassword.DecryptData();
            return login;
        }

        public AuthenticationMode AuthenticationMode { get; set; }
        /// <summary>
        /// This flag is derived from AuthenticationMode, so JsonIgnore keeps it out of the JSON and
        /// only the mode is written and read.
        /// </summary>
        [JsonIgnore]
        public bool IsAuthenticationModeWindows => AuthenticationMode == AuthenticationMode.Windows;
        public string ServerName { get; set; }
        public string DatabaseName { get; set; }
        public string UserName { get; set; }
        public string SqlUserName { get; set; }
        public string UserPassword { get; set; }
        public string SqlUserPassword { get; set; }
        public bool IsIndirectLogin { get; set; }
        public string LicenseKey { get; set; }
        public DateTime LoginTime { get; set; }
        public LoginResult LoginResult { get; set; }
    }
}
