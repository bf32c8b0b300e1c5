/*
 * Lists the SQL Server instances that answer a network browse, and the databases of one chosen
 * server. SetConnectionString stores the credentials that GetDatabaseNames later reuses; calling
 * it first is optional.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Sql;
using System.Data.SqlClient;
using System.Linq;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.DataLayerXpo
{
    /// <summary>
    /// Lists the SQL Server instances the network announces and the databases of a server.
    /// </summary>
    internal sealed class DatConnectorService : IDatConnectorService
    {
        private string fConnectionString;

        public void SetConnectionString(string connectionString)
        {
            fConnectionString = connectionString;
        }

        /// <summary>
        /// Empty where the platform cannot browse for servers.
        /// </summary>
        public List<string> GetSqlServerNames()
        {
            DataTable sources;
            try
            {
                sources = SqlDataSourceEnumerator.Instance.GetDataSources();
            }
            catch (Exception e) when (e is NotImplementedException || e is PlatformNotSupportedException)
            {
                return new List<string>();
            }
            // An instance row gives "server\instance", for example ServerName SRV and InstanceName
            // SQLEXPRESS give SRV\SQLEXPRESS; a default instance gives just the server name. The
            // list is sorted by name.
            return sources.Rows.Cast<DataRow>()
                .Select(r => r["InstanceName"] is string instance && instance.Length > 0 ? $@"{r["ServerName"]}\{instance}" : Convert.ToString(r["ServerName"]))
                .OrderBy(n => n).ToList();
        }

        /// <summary>
        /// Connects to the server's master database with the set connection string's credentials, or Windows authentication.
        /// </summary>
        public List<string> GetDatabaseNames(string sqlServer)
        {
            // DataSource and InitialCatalog replace whatever the stored string names, so only its
            // credentials and other options carry over; a null stored string starts from an empty
            // one.
            var builder = new SqlConnectionStringBuilder(fConnectionString ?? string.Empty) { DataSource = sqlServer, InitialCatalog = "master" };
            if (string.IsNullOrEmpty(builder.UserID))
                builder.IntegratedSecurity = true;
            var names = new List<string>();
            // database_id above 4 leaves out the system databases master, tempdb, model and msdb.
            using (var connection = new SqlConnection(builder.ConnectionString))
            using (var command = new SqlCommand("SELECT name FROM sys.databases WHERE database_id > 4 ORDER BY name", connection))
            {
                // An unreachable server or a failed login throws here, and the exception reaches
                // the caller.
                connection.Open();
                using (var reader = command.ExecuteReader())
                    while (reader.Read())
                        names.Add(reader.GetString(0));
            }
            return names;
        }
    }
}
