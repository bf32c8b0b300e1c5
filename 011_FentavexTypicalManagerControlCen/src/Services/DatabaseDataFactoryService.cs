/*
 * Exposes SQL Server operations to callers as static methods that hold no state of their own.
 * ConnectToSqlServer forwards to DatabaseDataFactory itself. All other methods forward to the
 * repository reached through DatabaseDataFactory.SqlRepository, so they share whatever connection
 * that factory holds.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Services
{
    /// <summary>
    /// Each method returns the underlying call's result unchanged and does not catch exceptions, so
    /// repository failures reach the caller as they are.
    /// </summary>
    public class DatabaseDataFactoryService
    {
        /// <summary>
        /// Returns the factory's validation result rather than throwing or returning a bool, so
        /// callers must inspect the DTO to learn whether the connection succeeded.
        /// </summary>
        public static ValidationResultDto ConnectToSqlServer(IDatabaseConnectionLogin loginInfo)
        {
            return DatabaseDataFactory.ConnectToSqlServer(loginInfo);
        }

        public static bool IsConnectedToSqlServer()
        {
            return DatabaseDataFactory.SqlRepository.IsConnectedToSqlServer();
        }

        public static string GetConnectedSQLServerName()
        {
            return DatabaseDataFactory.SqlRepository.GetConnectedSqlServerName();
        }

        public static List<string> GetServerLoginNames()
        {
            return DatabaseDataFactory.SqlRepository.GetServerLoginNames();
        }
        /// <summary>
        /// True means the given name is not yet taken on the connected server; the check itself is
        /// done by the repository.
        /// </summary>
        public static bool IsDatabaseNameUniqueInSqlServer(string newDatabase)
        {
            return DatabaseDataFactory.SqlRepository.IsDatabaseNameUniqueInSqlServer(newDatabase);
        }

        public static void DeleteTMDatabase(string databaseName)
        {
            DatabaseDataFactory.SqlRepository.DeleteTMDatabase(databaseName);
        }

        public static void RenameTMDatabase(string databaseName, string newName)
        {
            DatabaseDataFactory.SqlRepository.RenameTMDatabase(databaseName, newName);
        }

        /// <summary>
        /// Unlike delete and rename, copying also takes login details, which are passed straight
        /// through to the repository.
        /// </summary>
        public static void CopyTMDatabase(IDatabaseConnectionLogin loginInfo, string databaseName, string newName)
        {
            DatabaseDataFactory.SqlRepository.CopyTMDatabase(loginInfo, databaseName, newName);
        }
    }
}
