using System;
using System.Data.SqlClient;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.DataLayer.Support
{
    /// <summary>
    /// Opens connections to the server and database of the login; set Login when the user logs in.
    /// </summary>
    public sealed class SqlConnectionBuilder
    {
        public static SqlConnectionBuilder Instance { get; } = new SqlConnectionBuilder();

        public IDatabaseConnectionLogin Login { get; set; }

        /// <summary>
        /// Windows logins use integrated security, the others the SQL user and password.
        /// </summary>
        public string ConnectionString
        {
            get
            {
                IDatabaseConnectionLogin login = Login ?? throw new InvalidOperationException("No database login.");
                var builder = new SqlConnectionStringBuilder
                {
                    DataSource = login.ServerName,
                    InitialCatalog = login.DatabaseName,
                    IntegratedSecurity = login.IsAuthenticationModeWindows
                };
                if (!login.IsAuthenticationModeWindows)
                {
                    builder.UserID = login.SqlUserName;
                    builder.Password = login.SqlUserPassword;
                }
                return builder.ConnectionString;
            }
        }

        /// <summary>
        /// An open connection; the caller disposes it.
        /// </summary>
        public SqlConnection Create()
        {
            var connection = new SqlConnection(ConnectionString);
            try
            {
                connection.Open();
                return connection;
            }
            catch
            {
                connection.Dispose();
                throw;
            }
        }
    }
}
