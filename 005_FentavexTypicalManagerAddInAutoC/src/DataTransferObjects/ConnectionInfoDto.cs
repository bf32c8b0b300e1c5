/*
 * Copies the saved connection settings and the current Windows user name into read-only values for
 * the connection form. Settings store the server and database lists as newline-separated strings,
 * and this class splits them back into lists. Both passwords are decrypted with
 * ApplicationEncoder, reversing the encryption ConnectionController applies when it saves them.
 */
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Properties;
using Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.DataTransferObjects
{
    public sealed class ConnectionInfoDto
    {
        #region Properties

        internal List<string> lastServers { get; }
        internal List<string> lastDatabases { get; }
        internal string selectedServer { get; }
        internal string selectedDatabase { get; }

        internal bool windowsAuthentication { get; }
        internal string windowsUsername { get; }

        internal string username { get; }
        internal string password { get; }
        internal string sqlUsername { get; }
        internal string sqlPassword { get; }

        #endregion

        #region Constructor

        /// <summary>
        /// Every value is read once here, so later changes to Settings do not show up in an
        /// existing instance.
        /// </summary>
        internal ConnectionInfoDto(Settings settings, string windowsUserName)
        {
            var encoder = new ApplicationEncoder();
            this.lastServers = settings.Servers.SplitOnNewLineToList();
            this.lastDatabases = settings.Databases.SplitOnNewLineToList();
            this.selectedServer = settings.Server;
            this.selectedDatabase = settings.Database;
            this.windowsAuthentication = settings.WindowsAuthentication;
            this.windowsUsername = windowsUserName;
            this.username = settings.Username;
            this.password = encoder.Decrypt(settings.Password);
            this.sqlUsername = settings.SqlUsername;
            this.sqlPassword = encoder.Decrypt(settings.SqlPassword);

        }

        #endregion
    }
}
