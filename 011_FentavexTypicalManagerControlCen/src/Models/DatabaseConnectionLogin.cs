using System;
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

        public AuthenticationMode AuthenticationMode { get; set; }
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
