/*
 * Carries one database login: server and database, Windows or SQL authentication with separate
 * user and SQL credentials, an indirect-login flag, a license key, the login time and its
 * LoginResult.
 */
using System;

namespace Fentavex.TypicalManager.Interface.DataLayer
{
    public interface IDatabaseConnectionLogin
    {
        bool IsAuthenticationModeWindows { get; }
        string ServerName { get; }
        string DatabaseName { get; }
        string UserName { get; }
        string SqlUserName { get; }
        string UserPassword { get; }
        string SqlUserPassword { get; }
        bool IsIndirectLogin { get; }
        string LicenseKey { get; }
        DateTime LoginTime { get; }
        LoginResult LoginResult { get; }
    }
}
