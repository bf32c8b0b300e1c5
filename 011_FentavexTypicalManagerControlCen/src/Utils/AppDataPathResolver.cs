using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models;

namespace Fentavex.TypicalManager.Utils
{
    /// <summary>
    /// Where the control center keeps its local files, and the protection of the passwords saved there.
    /// </summary>
    public static class AppDataPathResolver
    {
        private const string ProtectedPrefix = "dp:";

        public static string LoginInfoFilePath { get; set; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Fentavex", "TypicalManager");

        /// <summary>
        /// Protects the SQL password for the current user; a password protected before stays as it is.
        /// </summary>
        public static void DataProtectionProtectDatabaseConnectionLogin(DatabaseConnectionLogin login)
        {
            if (string.IsNullOrEmpty(login.SqlUserPassword) || login.SqlUserPassword.StartsWith(ProtectedPrefix))
                return;
            login.SqlUserPassword = login.SqlUserPassword.EncryptData();
        }

        public static void DataProtectionProtectDatabaseConnectionLogin(List<DatabaseConnectionLogin> logins)
        {
            logins.ForEach(DataProtectionProtectDatabaseConnectionLogin);
        }

        public static string EncryptData(this string value)
        {
            return ProtectedPrefix + Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(value), null, DataProtectionScope.CurrentUser));
        }

        /// <summary>
        /// Gives back a protected password in plain; an unprotected value is returned unchanged.
        /// </summary>
        public static string DecryptData(this string value)
        {
            if (value == null || !value.StartsWith(ProtectedPrefix))
                return value;
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(value.Substring(ProtectedPrefix.Length)), null, DataProtectionScope.CurrentUser));
        }
    }
}
