/*
 * Runs database lifecycle actions: creating and initialising a new database, classifying versions,
 * validating and running upgrades, optimising and cleaning. Lookups go through
 * DatabaseDataFactory's SQL repository and cached units of work, while the live connection is held
 * in properties of DataAccessFactoryDatabases, so most calls depend on a connection opened earlier
 * by ConnectToSqlServer or CreateXpoConnectionAndSession. Before an upgrade or a clean runs,
 * ValidateCanUpdateDatabase or CanDatabaseBeCleaned is called; each returns null when the action
 * may proceed and a ValidationResultDto holding the message otherwise. The upgrade log path sits
 * in a static field, so every instance shares it.
 */
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Providers;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Utils;
using Fentavex.TypicalManager.Interface;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Mappers;
using Fentavex.TypicalManager.Interface.ControlCenter;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Extensions;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory
{

    public class DatabaseService : IControlCenterDatabaseService
    {
        /// <summary>
        /// Static, so a path set by UpgradeDatabases on one instance can be read through
        /// UpgradeLogFilePath on any other instance.
        /// </summary>
        private static string fUpgradeLogFilePath;
        /// <summary>
        /// Supplies the versions this build can upgrade from and runs the upgrades; the validation
        /// and upgrade methods below share it.
        /// </summary>
        private readonly DatabaseUpdater fDatabaseUpdate = new DatabaseUpdater();


        public DatabaseService()
        {
        }

        internal string UpgradeLogFilePath
        {
            get => fUpgradeLogFilePath;
            private set => fUpgradeLogFilePath = value;
        }

        /// <summary>
        /// The steps run in a fixed order: create the database, make sure a repository exists,
        /// initialise it with the given users, optimise it, then run the update scripts.
        /// </summary>
        public void CreateDatabase(IDatabaseConnectionLogin loginInfo, List<string> userNames)
        {
            DataAccessFactoryDatabases.CreateDatabase(loginInfo);
            // If creating the database left no repository, this connects with the same login so
            // that the repository read on the next line is set.
            if (DataAccessFactoryDatabases.SqlRepository == null)
            {
                DatabaseDataFactory.ConnectToSqlServer(loginInfo);
            }

            ISqlRepository sqlRepository = DataAccessFactoryDatabases.SqlRepository;
            DatabaseDataFactory.GetDataUnitOfWork(loginInfo.DatabaseName).DatabaseRepository.InitializeCreatedDatabase(userNames);
            DatabaseOptimizeHandler handler = new DatabaseOptimizeHandler(DataAccessFactoryDatabases.SqlServer)
            {
                DisableSetServerMemory = true
            };
            // Reads the new database's entity back so that Optimize gets its configuration entity;
            // the handler is built with DisableSetServerMemory set to true.
            DatabaseEntity databaseEntity = sqlRepository.GetDatabaseEntityByName(loginInfo.DatabaseName);
            handler.Optimize(loginInfo.DatabaseName, databaseEntity.ConfigurationEntity);
            RunAdditionalScripts(loginInfo.DatabaseName);
        }

        /// <summary>
        /// Uses its own DatabaseUpdater rather than the field. Initial updates need the database
        /// name as well as the connection string and run before the perpetual updates, which take
        /// only the connection string.
        /// </summary>
        private void RunAdditionalScripts(string newDatabaseName)
        {
            string connectionString = DatabaseDataFactory.SqlRepository.GetSqlDatabaseConnectionString(newDatabaseName);
            DatabaseUpdater updater = new DatabaseUpdater();
            updater.ExecuteInitialUpdates(newDatabaseName, connectionString);
            updater.ExecutePerpetualUpdates(connectionString);
        }

        /// <summary>
        /// The checks run in order and the first match wins. With a next-build version of 4.0,
        /// upgradeable versions 3.1 and 3.2, and a lowest upgradeable version of 3.1: a database at
        /// 4.0 is Up_To_Date, one at 3.2 is Update_Available, one at 2.9 is Update_To_Version, and
        /// one at 3.5 is Cannot_Be_Updated.
        /// </summary>
        internal DatabaseVersionStatus GetTMVersionStatus(Version tmVersion)
        {
            if (BuildFactory.GetNextBuildInfo().Version.Equals(tmVersion))
            {
                return DatabaseVersionStatus.Up_To_Date;
            }

            if (fDatabaseUpdate.UpdateableVersions.Contains(tmVersion))
            {
                return DatabaseVersionStatus.Update_Available;
            }

            if (tmVersion != null && tmVersion < fDatabaseUpdate.LowestUpdateableVersion)
            {
                return DatabaseVersionStatus.Update_To_Version;
            }

            return DatabaseVersionStatus.Cannot_Be_Updated;
        }

        internal Version GetLowestUpdateableVersion()
        {
            return fDatabaseUpdate.LowestUpdateableVersion;
        }

        /// <summary>
        /// Returns null on success and a validation result when a check fails; any exception is
        /// also turned into a result with its message rather than thrown.
        /// </summary>
        public IValidationResult TryUpdateDatabase(IDatabaseConnectionLogin loginInfo)
        {
            try
            {
                DatabaseDataFactory.ConnectToSqlServer(loginInfo);
                TypicalManagerDatabase database = GetTmDatabase(loginInfo.DatabaseName);
                ValidationResultDto resultDto = ValidateCanUpdateDatabase(database, loginInfo);
                if (resultDto != null)
                {
                    return resultDto;
                }
                fDatabaseUpdate.UpgradeDatabase(loginInfo, database);

                return null;
            }
            catch (Exception ex)
            {
                return new ValidationResultDto($"Upgrade DB failed: {ex.Message}");
            }
        }

        /// <summary>
        /// Databases that fail validation are skipped without any report. Each upgrade gets a login
        /// copied from the given one with only the database name changed. An exception is not
        /// caught here, so it stops the loop before the remaining databases.
        /// </summary>
        public void UpgradeDatabases(IDatabaseConnectionLogin loginInfo, List<TypicalManagerDatabase> databases, DatabaseProgressEventHandler progress, string upgradeLogFilePath)
        {
            UpgradeLogFilePath = upgradeLogFilePath;
            foreach (TypicalManagerDatabase database in databases)
            {
                if (CanDatabaseBeUpdated(database, loginInfo))
                {
                    var dynamicLogin = new DatabaseConnectionLogin(loginInfo) { DatabaseName = database.Name };
                    fDatabaseUpdate.UpgradeDatabase(dynamicLogin, database, progress);
                }
            }
        }

        private bool CanDatabaseBeUpdated(TypicalManagerDatabase database, IDatabaseConnectionLogin loginInfo)
        {
            return ValidateCanUpdateDatabase(database, loginInfo) == null;
        }

        /// <summary>
        /// The checks run in order and the first failure is returned: the database was dropped, its
        /// status is not Update_Available, its version is not in the updater's list, or it has no
        /// CompanyStandard row. When all pass, the updater's own validation decides.
        /// </summary>
        public ValidationResultDto ValidateCanUpdateDatabase(TypicalManagerDatabase database, IDatabaseConnectionLogin loginInfo)
        {
            ValidationResultDto resultDto = CanDatabaseHandleAction(database);
            if (resultDto != null)
            {
                return resultDto;
            }

            if (database.DatabaseVersionStatus != DatabaseVersionStatus.Update_Available)
            {
                return new ValidationResultDto(LanguageHelper.GetText("Error_CannotUpdateDatabase", database.Name));
            }

            if (!fDatabaseUpdate.UpdateableVersions.Contains(database.Version))
            {
                return new ValidationResultDto(LanguageHelper.GetText("Error_CannotUpdateDatabase", database.Name));
            }

            if (!HasDatabaseACompanyStandard(database, loginInfo))
            {
                return new ValidationResultDto(LanguageHelper.GetText("Error_NoCompanyStandardExists", database.Name));
            }
            return fDatabaseUpdate.ValidateUpdateDatabase(database);
        }

        /// <summary>
        /// Points the shared connection at the named database before querying; at least one
        /// CompanyStandard row counts as having a company standard.
        /// </summary>
        private bool HasDatabaseACompanyStandard(TypicalManagerDatabase database, IDatabaseConnectionLogin loginInfo)
        {
            var dynamicDatabaseLogin = new DatabaseConnectionLogin(loginInfo) { DatabaseName = database.Name };
            DataAccessFactoryDatabases.CreateXpoConnectionAndSession(dynamicDatabaseLogin);
            if (DataAccessFactoryDatabases.UnitOfWork.ExecuteQuery("SELECT * FROM CompanyStandard").ResultSet[0].Rows.Length < 1)
            {
                return false;
            }
            DataAccessFactoryDatabases.DisconnectFromSql();
            return true;
        }

        /// <summary>
        /// Cleaning is allowed only when the database still exists and its version equals the next
        /// build's version exactly.
        /// </summary>
        public ValidationResultDto CanDatabaseBeCleaned(TypicalManagerDatabase database)
        {
            TypicalManagerBuild nextBuild = BuildFactory.GetNextBuildInfo();
            ValidationResultDto resultDto = CanDatabaseHandleAction(database);
            if (resultDto != null)
            {
                return resultDto;
            }

            if (database.Version != nextBuild.Version)
            {
                return new ValidationResultDto(LanguageHelper.GetText("Error_CannotCleanDatabase", database.Name));
            }
            return null;
        }

        /// <summary>
        /// Refreshes the database first so that the dropped check sees its current SMO state;
        /// returns null while the database still exists.
        /// </summary>
        private ValidationResultDto CanDatabaseHandleAction(TypicalManagerDatabase database)
        {
            database.RefreshData(false);
            if (!IsDropped(database))
            {
                return null;
            }

            return new ValidationResultDto(LanguageHelper.GetText("Error_CannotUpdateDatabase", database.Name) + Environment.NewLine + "Database has been deleted");
        }

        private bool IsDropped(TypicalManagerDatabase database)
        {
            return database.SmoDatabase.State == SqlSmoState.Dropped;
        }

        /// <summary>
        /// One handler, built on the current server, serves every database, and each database's own
        /// OptimizeDatabaseEntity is passed in. Progress is 1-based: index 1 of 5 reports "Optimize
        /// database 2 of 5". Dropped databases are skipped but still counted.
        /// </summary>
        public void OptimizeDatabases(List<TypicalManagerDatabase> databases, DatabaseProgressEventHandler progress)
        {
            DatabaseOptimizeHandler handler = new DatabaseOptimizeHandler(DataAccessFactoryDatabases.SqlServer);
            for (int i = 0; i < databases.Count; i++)
            {
                TypicalManagerDatabase database = databases[i];
                progress?.Invoke($"Optimize database {i + 1} of {databases.Count}");
                if (!IsDropped(database))
                {
                    handler.Optimize(database.Name, database.OptimizeDatabaseEntity);
                }
            }
        }

        /// <summary>
        /// Unlike OptimizeDatabases this makes no dropped check. Each database is refreshed right
        /// after cleaning so the object reflects its new state.
        /// </summary>
        public void CleanDatabases(List<TypicalManagerDatabase> databases, DatabaseProgressEventHandler progress)
        {
            for (int i = 0; i < databases.Count; i++)
            {
                TypicalManagerDatabase database = databases[i];
                progress?.Invoke($"Cleaning database {i + 1} of {databases.Count}");
                DatabaseDataFactory.SqlRepository.CleanDatabase(database);
                database.RefreshData(false);
            }
        }

        /// <summary>
        /// When set, this repository is used for every database name in GetDatabaseRepository, in
        /// place of the per-database lookup.
        /// </summary>
        public IDatabaseRepository DatabaseRepository { get; set; }

        internal IDatabaseRepository GetDatabaseRepository(string database)
        {
            // When no repository is set, the cached unit of work from DatabaseDataFactory is used,
            // which throws for a missing or too-old database.
            return DatabaseRepository ?? DatabaseDataFactory.GetDataUnitOfWork(database).DatabaseRepository;
        }

        /// <summary>
        /// Wraps every entity the repository returns without filtering; version filtering happens
        /// in DatabaseDataFactory.GetTypicalManagerDatabases.
        /// </summary>
        public List<TypicalManagerDatabase> GetTmDatabases()
        {
            List<TypicalManagerDatabase> databases = new List<TypicalManagerDatabase>();
            List<DatabaseEntity> databaseEntities = DatabaseDataFactory.SqlRepository.GetDatabases();
            foreach (DatabaseEntity entity in databaseEntities)
            {
                databases.Add(new TypicalManagerDatabase(entity, entity.SmoDatabase));
            }
            return databases;
        }

        /// <summary>
        /// Returns null for an unknown name; DatabaseDataFactory.GetDataUnitOfWork treats that as
        /// an unsupported database.
        /// </summary>
        internal TypicalManagerDatabase GetTmDatabase(string name)
        {
            DatabaseEntity entity = DatabaseDataFactory.SqlRepository.GetDatabaseEntityByName(name);
            if (entity == null)
            {
                return null;
            }
            return new TypicalManagerDatabase(entity, entity.SmoDatabase);
        }

        public List<UserPrincipal> AllUsersInGroup(string sid)
        {
            return DomainProvider.Instance.GetAllUsersInGroup(sid);
        }

        public bool CheckIfDatabaseHasRole(string database, string role)
        {
            return GetDatabaseRepository(database).GetDatabaseRolesByName().Contains(role);
        }
    }
}
