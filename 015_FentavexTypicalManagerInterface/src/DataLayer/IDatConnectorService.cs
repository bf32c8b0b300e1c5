/*
 * Lists SQL Server names and the database names on a given server, and sets a connection string.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.DataLayer
{
    public interface IDatConnectorService  
    {
        List<string> GetDatabaseNames(string sqlServer);
        List<string> GetSqlServerNames();
        void SetConnectionString(string connectionString);
    }
}
