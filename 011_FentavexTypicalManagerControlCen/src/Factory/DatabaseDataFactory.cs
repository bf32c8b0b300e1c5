/*
 * Keeps two process-wide caches in static fields: the list of databases found on the server, and
 * one unit of work per database name. GetDatabases fills the list on first use, and
 * RefreshDatabases rebuilds it; GetTypicalManagerDatabases filters that cached list by the
 * configured minimum version. GetDataUnitOfWork checks that a database exists and is new enough
 * before it creates and caches a unit of work, so later calls for the same name skip the check.
 * Connecting and building units of work are left to DataAccessFactoryDatabases, whose SQL
 * repository is exposed here.
 */
using Microsoft.SqlServer.Management.Smo;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Utils;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory
{
    public static class DatabaseDataFactory
    {
        /// <summary>
        /// Null until the first GetDatabases call. Each refresh assigns a new BindingList, so a
        /// caller still holding the old instance keeps the old contents.
        /// </summary>
        private static BindingList<TypicalManagerDatabase> fDatabases;
        /// <summary>
        /// Keyed with the default string comparer, so names that differ only in case get separate
        /// entries; nothing in this class removes an entry.
        /// </summary>
        private static readonly Dictionary<string, IDatabaseUnitOfWork> fDatabaseUnitOfWork = new Dictionary<string, IDatabaseUnitOfWork>();

        internal static ISqlRepository SqlRepository => DataAccessFactoryDatabases.SqlRepository;

        public static List<TypicalManagerDatabase> GetTypicalManagerDatabases()
        {
            // The comparison is >=, so with a minimum of 5.0 a database at 5.0 is kept and one at
            // 4.9 is dropped.
            return GetDatabases()
                        .Where(x => x.Version >= ControlCenterConfiguration.Database.MinimumVersion)
                        .ToList();
        }

        public static BindingList<TypicalManagerDatabase> GetDatabases()
        {
            if (fDatabases == null)
            {
                SetDatabases();
            }

            return fDatabases;
        }

        private static void SetDatabases()
        {
            DatabaseService databaseService = new DatabaseService();
            // Each call queries the server again and replaces the whole list.
            fDatabases = new BindingList<TypicalManagerDatabase>(databaseService.GetTmDatabases());
        }

        public static ValidationResultDto ConnectToSqlServer(IDatabaseConnectionLogin loginInfo)
        {
            return DataAccessFactoryDatabases.ConnectToSqlServer(loginInfo);
        }

        public static void RefreshDatabases()
        {
            SetDatabases();
        }

        internal static IDatabaseUnitOfWork GetDataUnitOfWork(string databaseName)
        {
            // Rejects a null name before the dictionary lookup, which would otherwise throw from
            // ContainsKey.
            databaseName.ThrowIfNull(nameof(databaseName));

            if (!fDatabaseUnitOfWork.ContainsKey(databaseName))
            {
                DatabaseService service = new DatabaseService();
                TypicalManagerDatabase database = service.GetTmDatabase(databaseName);
                // A name with no matching database and a database below the minimum raise the same
                // exception; in the first case the ?. leaves the version blank in the message.
                if (database == null || database.Version < ControlCenterConfiguration.Database.MinimumVersion)
                {
                    throw new TechnicalException($"{LanguageHelper.GetText("DatabaseVersionNotSupportedMessage")} Database {databaseName} version {database?.Version}");
                }
                // The entry is cached only after validation passes, so a database that fails is
                // checked again on every call.
                fDatabaseUnitOfWork[databaseName] = DataAccessFactoryDatabases.CreateUnitOfWork(databaseName);
            }

            return fDatabaseUnitOfWork[databaseName];
        }
    }
}
