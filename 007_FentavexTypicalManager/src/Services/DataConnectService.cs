/*
 * Passes requests for SQL Server instance names and database names to an injected connector and
 * logs any failure. Database-name failures are rewrapped as a functional exception, while
 * server-name failures are rethrown unchanged.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.Services
{
    internal class DataConnectService : IDataConnectService
    {
        private readonly IDatConnectorService dataConnector;

        public DataConnectService(IDatConnectorService _dataConnector)
        {
            dataConnector = _dataConnector;
        }

        public List<string> GetDatabaseNames(string sqlServer)
        {
            try
            {
                return dataConnector.GetDatabaseNames(sqlServer);
            }
            catch (Exception ex)
            {
                // The text is the catalog message, a blank line, then the original exception
                // message, so both the log entry and the thrown exception carry the underlying
                // cause.
                string message = $@"{MessageCatalog.Lookup(ResourceStrings.GetMessage(21450))}{Environment.NewLine}{Environment.NewLine}{ex.Message}";
                ScopeContext.Logger.Error(message, ex);
                // Only the composed message travels with the new exception, so the original
                // exception object survives only in the log call above.
                throw new FunctionalException(message);
            }
        }
        
        public List<string> GetSqlServerNames()
        {
            try
            {
                return dataConnector.GetSqlServerNames();
            }
            catch (Exception ex)
            {
                ScopeContext.Logger.Error(ResourceStrings.GetMessage(21505), ex);
                // A bare throw keeps the original exception type and stack trace, unlike
                // GetDatabaseNames, which replaces them.
                throw;
            }
        }
    }
}
