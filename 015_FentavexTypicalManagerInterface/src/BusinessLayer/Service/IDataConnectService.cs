/*
 * Lists SQL Server names and the database names on a given server.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    public interface IDataConnectService
    {
        List<string> GetDatabaseNames(string sqlServer);
        List<string> GetSqlServerNames();
    }
}
