/*
 * A login record filled once through Create. Every setter is private except LoginResult, which can
 * be assigned later. Windows mode is stored as a flag derived from the enum, so every other mode
 * counts as SQL authentication.
 */
using System;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Utils.Controller
{
    /// <summary>
    /// The login that the API builds from the add-in's connect dialog: server, database and Windows or SQL credentials.
    /// </summary>
    public class DatabaseConnectionLoginController : IDatabaseConnectionLogin
    {
        public static DatabaseConnectionLoginController Create(AuthenticationMode authentication, string userName, string password, string sqlUserName, string sqlPassword, string server, string database)
        {
            return new DatabaseConnectionLoginController
                   {
                       IsAuthenticationModeWindows = authentication == AuthenticationMode.Windows,
                       UserName = userName,
                       UserPassword = password,
                       SqlUserName = sqlUserName,
                       SqlUserPassword = sqlPassword,
                       ServerName = server,
                       DatabaseName = database
                   };
        }

        public bool IsAuthenticationModeWindows { get; private set; }
        public string ServerName { get; private set; }
        public string DatabaseName { get; private set; }
        public string UserName { get; private set; }
        public string SqlUserName { get; private set; }
        public string UserPassword { get; private set; }
        public string SqlUserPassword { get; private set; }
        /// <summary>
        /// Always a direct login that carries no license key.
        /// </summary>
        public bool IsIndirectLogin => false;
        public string LicenseKey => null;
        /// <summary>
        /// Captured when the object is built, so it records when Create ran.
        /// </summary>
        public DateTime LoginTime { get; } = DateTime.Now;
        /// <summary>
        /// The only publicly settable member. It holds its default until assigned.
        /// </summary>
        public LoginResult LoginResult { get; set; }
    }
}
