/*
 * Brings a Typical Manager SQL Server database up to the newest version by running a chain of
 * version-to-version update steps. The steps are built once by a sequence of upgraders and cached.
 * UpgradeDatabase takes the steps that start at or above the database's version and runs their SQL
 * scripts in order. It then re-runs the table and view scripts that apply on every upgrade, and
 * runs the code updates through the XPO data service inside one transaction. Afterwards it records
 * the new version, cleans the database when the major or minor number changed, refreshes it, and
 * runs integrity queries that throw if bad rows remain. One GuiProgress instance counts steps
 * across all stages, so the step total set up front must match the StepUpdate calls made later.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using App;
using DevExpress.Xpo;
using Ninject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Repositories;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Properties;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater
{
    /// <summary>
    ///     Database updater.
    /// </summary>
    public partial class DatabaseUpdater
    {
        /// <summary>
        /// A list of all available versions to update from.
        /// </summary>
        private IList<Version> fUpdateableVersions;
        /// <summary>
        /// A list of all available typical manager upgrades.
        /// </summary>
        private IList<TmUpdate> fAvailableTmUpdates;
        /// <summary>
        /// The progress logging window
        /// </summary>
        private readonly GuiProgress fProgress;

        /// <summary>
        /// Initializes a new instance of the <see cref="DatabaseUpdater"/> class.
        /// </summary>
        public DatabaseUpdater()
        {
            // Resolved once per instance; used later to refresh the update-required flag, store
            // the new version and read the version file name for validation messages.
            fApplicationService = ServiceLocator.Get<IApplicationService>();
            // One progress object serves every call on this instance; the event-handler overload
            // of UpgradeDatabase attaches a listener to it for the length of one upgrade.
            fProgress = new GuiProgress();
        }

        /// <summary>
        /// Gets the versions this application can update from.
        /// </summary>
        /// <value>
        ///   The versions this application can update from.
        /// </value>
        public IList<Version> UpdateableVersions
        {
            get
            {
                return fUpdateableVersions ?? (fUpdateableVersions = AvailableTmUpdates.Select(update => update.FromVersion).ToList());
            }
        }

        /// <summary>
        /// Gets a version indicating the lowest version this application can update.
        /// </summary>
        public Version LowestUpdateableVersion
        {
            get
            {
                // With no steps there is no lower bound, so an empty Version (0.0) is returned
                // instead of letting Min throw on an empty sequence.
                if (!UpdateableVersions.Any())
                {
                    return new Version();
                }

                return UpdateableVersions.Min();
            }
        }

        /// <summary>
        /// Gets the available typical manager upgrades.
        /// </summary>
        /// <value>
        /// The available typical manager upgrades.
        /// </value>
        internal IEnumerable<TmUpdate> AvailableTmUpdates
        {
            // Created once per DatabaseUpdater and reused by UpdateableVersions and
            // GetAllRequiredUpdatesForDatabase, so every caller sees the same step objects.
            get { return fAvailableTmUpdates ?? (fAvailableTmUpdates = CreateUpgradeSteps()); }
        }

        /// <summary>
        /// Factory method for creating all available upgrade steps.
        /// </summary>
        /// <returns></returns>
        private IList<TmUpdate> CreateUpgradeSteps()
        {
            // Each upgrader appends its steps to this shared list in turn, so the list order
            // follows the chain below.
            List<TmUpdate> tmUpdates = new List<TmUpdate>();

            // Starting version of the whole chain; every later upgrader's range is derived from
            // it.
            var upgrader3608 = new ToVersionV36Upgrader(new Version(3, 6, 0, 8));
            upgrader3608.AppendSteps(tmUpdates);

            // Each next upgrader starts from the LastVersion the previous one reached, so
            // consecutive ranges meet without gaps; moving a block would break that link for every
            // upgrader after it.
            var upgrader361 = new ToVersionV40Upgrader(upgrader3608.LastVersion);
            upgrader361.AppendSteps(tmUpdates);

            var upgrader410 = new ToVersionV41Upgrader(upgrader361.LastVersion);
            upgrader410.AppendSteps(tmUpdates);

            var upgrader420 = new ToVersionV42Upgrader(upgrader410.LastVersion);
            upgrader420.AppendSteps(tmUpdates);

            var upgrader500 = new ToVersionV50Upgrader(upgrader420.LastVersion);
            upgrader500.AppendSteps(tmUpdates);

            var upgrader510 = new ToVersionV51Upgrader(upgrader500.LastVersion);
            upgrader510.AppendSteps(tmUpdates);

            return tmUpdates;
        }

        /// <summary>
        /// Upgrades the database.
        /// </summary>
        /// <param name="loginInfo">The login information.</param>
        /// <param name="database">The database.</param>
        /// <param name="progress">The progress.</param>
        public void UpgradeDatabase(
            IDatabaseConnectionLogin loginInfo,
            TypicalManagerDatabase database,
            DatabaseProgressEventHandler progress)
        {
            // The handler gets progress events only while the inner overload runs and is detached
            // afterwards, so later calls on this instance do not report to it.
            fProgress.OnChange += progress;
            UpgradeDatabase(loginInfo, database);
            fProgress.OnChange -= progress;
        }

        /// <summary>
        /// Upgrades the database.
        /// </summary>
        /// <param name="loginInfo">The login information.</param>
        /// <param name="database">The typical manager database.</param>
        public void UpgradeDatabase(IDatabaseConnectionLogin loginInfo, TypicalManagerDatabase database)
        {
            // The name is stored on the progress object before any step, so every message in this
            // run is tied to this database.
            fProgress.DatabaseName = database.Name;
            fProgress.Update(Resources.UpdateDataBase_Initializing, database.Name);
            var databaseService = new DatabaseService();
            using (var logger = new TypicalLogger(database.Name, databaseService.UpgradeLogFilePath))
            {
                // Steps whose FromVersion is at or above the database version, lowest first.
                var requiredUpdates = GetAllRequiredUpdatesForDatabase(database);

                // The progress total counts one step per SQL script, one per code update method,
                // and one for the StepUpdate in ExecutePerpetualUpdates. For example, 3 required
                // updates with 2 company-standard methods and 1 database method give 3 + 3 + 1 = 7
                // steps.
                int baseSteps = 1; // For Refresh the database
                fProgress.SetTotalSteps(requiredUpdates.Count + GetCodeUpdateCount(requiredUpdates) + baseSteps);

                // The target is the ToVersion of the last, highest step. This needs at least one
                // required update, because Last throws InvalidOperationException on an empty list.
                Version toVersion = requiredUpdates.Last().ToVersion;

                // The versioned SQL scripts change the schema first. The perpetual scripts then
                // create tables and rebuild views, and only after that do user settings and code
                // updates touch data.
                ExecuteSequentialUpdates(requiredUpdates, database);

                ExecutePerpetualUpdates(database.ConnectionString);

                // User settings are moved from the version still stored on the database object to
                // the target, before UpdateStatusInDatabase records the new version.
                UserSettingsFactory.UpdateAllUserSettings(database.Name, database.Version, toVersion);

                // The logger from the using block is passed on, so the attribute-template step
                // inside the code update writes to this upgrade's log file.
                ExecuteCodeUpdate(logger, database, requiredUpdates, loginInfo);

                UpdateStatusInDatabase(toVersion);

                // Clean the database only if the major or minor version has changed
                if (database.Version.Major != toVersion.Major || database.Version.Minor != toVersion.Minor)
                {
                    fProgress.Update(Resources.UpdateDataBase_CleanDatabase, null);
                    DatabaseDataFactory.SqlRepository.CleanDatabase(database);

                    // After the repository's own cleaning, the optimizer on the same SQL server
                    // runs its cleaning on this database.
                    SqlRepositoryOptimizer sqlOptimizer = new SqlRepositoryOptimizer(DatabaseDataFactory.SqlRepository.SqlServer);
                    sqlOptimizer.CleanDatabases(database);
                }

                // Reloads the database object's data after all changes, while still inside the
                // logger scope.
                database.RefreshData(false);
            }

            // Runs after the logger is disposed. If any of the three queries finds rows, a
            // TechnicalException is thrown, and || stops at the first query that does.
            CheckDataIntegrity(database);
        }

        /// <summary>
        /// Gets all required updates for database.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <returns></returns>
        private List<TmUpdate> GetAllRequiredUpdatesForDatabase(TypicalManagerDatabase database)
        {
            List<TmUpdate> requiredUpdates = new List<TmUpdate>();
            foreach (TmUpdate tmUpdate in AvailableTmUpdates)
            {
                if (tmUpdate.FromVersion >= database.Version)
                {
                    requiredUpdates.Add(tmUpdate);
                }
            }

            // Sorted by starting version so the scripts and code updates run oldest first,
            // whatever order the upgraders appended them in.
            return requiredUpdates.OrderBy(x => x.FromVersion).ToList();
        }

        /// <summary>
        /// Checks the data integrity.
        /// </summary>
        /// <param name="database">The database.</param>
        private void CheckDataIntegrity(TypicalManagerDatabase database)
        {
            if (DatabaseHasIncorrectAttributeRelationDefinitionIds(database)
               || DatabaseHasRelationWithDifferentAttributeCountThanItsRoot(database)
               || DatabaseHasIncorrectAttributeCounts(database)
               )
            {
                throw new TechnicalException(Resources.Error_FoundInDataBase.FormatWith(database.Name));
            }
        }

        /// <summary>
        /// Executes the sequential updates.
        /// </summary>
        /// <param name="requiredUpdates">The required updates.</param>
        /// <param name="database">The database.</param>
        private void ExecuteSequentialUpdates(List<TmUpdate> requiredUpdates, TypicalManagerDatabase database)
        {
            foreach (TmUpdate update in requiredUpdates)
            {
                // One progress step per script, matching the requiredUpdates.Count part of the
                // total. A thrown exception stops the loop, so later steps do not run.
                string message = $"Sql update from {update.FromVersion} to {update.ToVersion}";
                fProgress.StepUpdate(message);
                DatabaseDataFactory.SqlRepository.ExecuteNonQueryWithTransaction(database, update.SqlUpdateScript);
            }
        }

        /// <summary>
        /// Executes the perpetual update.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        public void ExecutePerpetualUpdates(string connectionString)
        {
            string message = "Executing perpetual update";
            // This single StepUpdate is the base step added to the total in UpgradeDatabase.
            fProgress.StepUpdate(message);
            
            // These scripts run on every upgrade, whatever the versions, so each must be able to
            // run again on a database that already has the tables.
            foreach (var sqlScript in GetCreateTableScripts())
            {
                try
                {
                    DatabaseDataFactory.SqlRepository.ExecuteNonQueryWithTransaction(connectionString, sqlScript.Value);
                }
                catch (Exception e)
                {
                    // Only the message of the original exception is kept. The key plus ".sql"
                    // names the failing script, and the remaining scripts and all views are
                    // skipped.
                    throw new TechnicalException("Exception '" + e.Message + "' thrown in Table script: '" + sqlScript.Key + ".sql'");
                }
            }


            // Reached only after every table script succeeded.
            ExecuteCreateViews(connectionString);
        }

        /// <summary>
        /// Executes the create views.
        /// </summary>
        /// <param name="connectionString">The connection string.</param>
        private void ExecuteCreateViews(string connectionString)
        {
            // Scripts run one by one in the dictionary's enumeration order, with DropViews listed
            // ahead of the recreations. A failure stops the rest and is rethrown with that
            // script's key.
            foreach (var sqlScript in GetCreateViewScripts())
            {
                try
                {
                    DatabaseDataFactory.SqlRepository.ExecuteNonQueryWithTransaction(connectionString, sqlScript.Value);
                }
                catch (Exception e)
                {
                    throw new TechnicalException("Exception '" + e.Message + "' thrown in View script: '" + sqlScript.Key + ".sql'");
                }
            }
        }

        /// <summary>
        /// Gets the sql scripts used to setup the tables.
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetCreateTableScripts()
        {
            // Keys only label scripts in error messages; the values are the SQL text taken from
            // the resources.
            return new Dictionary<string, string>
                            {
                                { "Table_ProjectConfigurationCalculation", Resources.Table_ProjectConfigurationCalculation },
                                { "Table_TeamMenuItemActivity", Resources.Table_TeamMenuItemActivity }
                            };
        }

        /// <summary>
        /// Gets the sql scripts used to drop and recreate the views.
        /// </summary>
        /// <returns></returns>
        private Dictionary<string, string> GetCreateViewScripts()
        {
            // Each key is the name shown, with ".sql", in the error message when its script fails.
            return new Dictionary<string, string>
                            {
                                { "DropViews", Resources.DropViews },
                                { "InternalProjectProductPath", Resources.InternalProjectProductPath },
                                { "InternalInstanceProducts", Resources.InternalInstanceProducts },
                                { "ViewIoPanelProductModuleIos", Resources.ViewIoPanelProductModuleIos },
                                { "ViewIoPanelProjectProducts", Resources.ViewIoPanelProjectProducts },
                                { "ViewEngineeringProjectProductsAttributeFilter", Resources.ViewEngineeringProjectProductsAttributeFilter },
                                { "ViewEngineeringProjectProductsAllRows", Resources.ViewEngineeringProjectProductsAllRows },
                                { "ViewEngineeringDocumentModulesAttributeFilter", Resources.ViewEngineeringDocumentModulesAttributeFilter },
                                { "ViewEngineeringDocumentModulesAllRows", Resources.ViewEngineeringDocumentModulesAllRows },
                                { "ViewEngineeringLogicalModulesAttributeFilter", Resources.ViewEngineeringLogicalModulesAttributeFilter },
                                { "ViewEngineeringLogicalModulesAllRows", Resources.ViewEngineeringLogicalModulesAllRows },
                                { "ViewEngineeringScadaModulesAttributeFilter", Resources.ViewEngineeringScadaModulesAttributeFilter },
                                { "ViewEngineeringScadaModulesAllRows", Resources.ViewEngineeringScadaModulesAllRows },
                                { "ViewEngineeringElectricalModulesAttributeFilter", Resources.ViewEngineeringElectricalModulesAttributeFilter },
                                { "ViewEngineeringElectricalModulesAllRows", Resources.ViewEngineeringElectricalModulesAllRows },
                                { "ViewEngineeringIoModulesAttributeFilter", Resources.ViewEngineeringIoModulesAttributeFilter },
                                { "ViewEngineeringIoModulesAllRows", Resources.ViewEngineeringIoModulesAllRows },
                                { "ViewEngineeringElectricalTemplatesAttributeFilter", Resources.ViewEngineeringElectricalTemplatesAttributeFilter },
                                { "ViewEngineeringElectricalTemplatesAllRows", Resources.ViewEngineeringElectricalTemplatesAllRows },
                                { "ViewEngineeringScadaTemplatesAttributeFilter", Resources.ViewEngineeringScadaTemplatesAttributeFilter },
                                { "ViewEngineeringScadaTemplatesAllRows", Resources.ViewEngineeringScadaTemplatesAllRows },
                                { "ViewEngineeringLogicalTemplatesAttributeFilter", Resources.ViewEngineeringLogicalTemplatesAttributeFilter },
                                { "ViewEngineeringLogicalTemplatesAllRows", Resources.ViewEngineeringLogicalTemplatesAllRows },
                                { "ViewEngineeringDocumentTemplatesAttributeFilter", Resources.ViewEngineeringDocumentTemplatesAttributeFilter },
                                { "ViewEngineeringDocumentTemplatesAllRows", Resources.ViewEngineeringDocumentTemplatesAllRows },
                                { "ViewEngineeringSelectedAttributesOfModule", Resources.ViewEngineeringSelectedAttributesOfModule },
                                { "ViewEngineeringAttributesByModuleSelection", Resources.ViewEngineeringAttributesByModuleSelection },
                                { "ViewEngineeringAttributesByAttributeSelection", Resources.ViewEngineeringAttributesByAttributeSelection }
                            };
        }

        /// <summary>
        /// Executes the initialize updates.
        /// </summary>
        /// <param name="databaseName">The database name.</param>
        /// <param name="connectionString">The connection string to an empty typical manager database.</param>
        public void ExecuteInitialUpdates(string databaseName, string connectionString)
        {
            // Only this first script goes through the transactional call; the other three use
            // plain ExecuteNonQuery, one after another.
            DatabaseDataFactory.SqlRepository.ExecuteNonQueryWithTransaction(connectionString, Resources.Script_AddBackwardsCompatibilityColumns);
            // The database name is passed as an NVarChar parameter named databaseName, which the
            // auto-close script reads instead of having the name written into its SQL text.
            SqlParameter parameterDatabaseName = new SqlParameter("databaseName", SqlDbType.NVarChar) { Value = databaseName };
            DatabaseDataFactory.SqlRepository.ExecuteNonQuery(connectionString, Resources.Script_DatabaseAutoCloseOff_DatabaseName, parameterDatabaseName);
            DatabaseDataFactory.SqlRepository.ExecuteNonQuery(connectionString, Resources.Script_AddInstanceItemsUniqueConstraints);
            DatabaseDataFactory.SqlRepository.ExecuteNonQuery(connectionString, Resources.Script_AddAllowedValuesUniqueConstraint);
        }

        /// <summary>
        /// Executes the code update.
        /// </summary>
        /// <param name="logger">The logger.</param>
        /// <param name="database">The database.</param>
        /// <param name="requiredUpdates">The required updates.</param>
        /// <param name="loginInfo">The login information.</param>
        private void ExecuteCodeUpdate(TypicalLogger logger, TypicalManagerDatabase database, List<TmUpdate> requiredUpdates, IDatabaseConnectionLogin loginInfo)
        {
            try
            {
                ICommunicationService csService = ServiceLocator.Get<ICommunicationService>();
                IDataService dataService = ServiceLocator.Get<IDataService>();
                // Opens an XPO connection and session for the given login; everything up to
                // CommitAll uses that session.
                dataService.CreateXpoConnectionAndSession(loginInfo);

                XPCollection<CompanyStandard> companyStandards = csService.GetAllCompanyStandards();
                // All company standards are loaded before the transaction begins. Every code
                // update, relation repair and template link below is then committed together by
                // CommitAll.
                dataService.UnitOfWork.BeginTransaction();

                // Remembered before the loop, because the per-standard updates select each
                // standard in turn and would otherwise leave the last one selected for the user.
                var currentCs = companyStandards.FirstOrDefault(cs => csService.GetSelectedCSForLoggedInUser(cs));
                foreach (TmUpdate tmUpdate in requiredUpdates)
                {
                    ExecuteCodeUpdate(database, tmUpdate, companyStandards, csService);
                }

                fProgress.Update(Resources.UpdateDataBase_VerifyingDatabase, null);
                // Repairs derived attribute relations found by the same resource query that
                // CheckDataIntegrity runs later in UpgradeDatabase.
                this.Upgrade2018ResolveDerivedAttributeRelations(database);

                fProgress.Update(Resources.UpdateDataBase_UpdateReports, null);
                AttributeTemplateFactory factory = new AttributeTemplateFactory();
                foreach (CompanyStandard companyStandard in companyStandards)
                {
                    // requiredUpdates is sorted, so First gives the lowest starting version among
                    // the steps just run; every company standard gets its missing template links
                    // checked from there.
                    factory.AddMissingAttributeTemplateLinks(logger, dataService, companyStandard, requiredUpdates.First().FromVersion);
                }

                // If no standard was selected for the user before the update, none is restored.
                if (currentCs != null)
                {
                    csService.SetSelectedCSForLoggedInUser(currentCs);
                }

                fProgress.Update(Resources.UpdateDataBase_SaveChanges, null);
                // Order matters: changed XPO objects are pushed, the transaction is committed, and
                // only then is the SQL connection closed.
                dataService.UpdateXPObjects();
                dataService.CommitAll();
                dataService.DisconnectFromSql();
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Executes the code update.
        /// </summary>
        /// <param name="dataBase">The data base.</param>
        /// <param name="update">The update.</param>
        /// <param name="companyStandards">The company standards.</param>
        /// <param name="csService">The cs service.</param>
        private void ExecuteCodeUpdate(TypicalManagerDatabase dataBase, TmUpdate update, XPCollection<CompanyStandard> companyStandards, ICommunicationService csService)
        {
            // Null and empty method lists are both skipped.
            if (update.UpdateCompanyStandardMethods != null && update.UpdateCompanyStandardMethods.Count > 0)
            {
                // Do update on each Company Standard item
                foreach (Action<CompanyStandard> updateMethod in update.UpdateCompanyStandardMethods)
                {
                    // One progress step per method, not per company standard, which matches how
                    // GetCodeUpdateCount counts.
                    string message = $"Code update '{updateMethod.Method.Name}' from {update.FromVersion} to {update.ToVersion}";
                    fProgress.StepUpdate(message);
                    foreach (CompanyStandard companyStandard in companyStandards)
                    {
                        // Each standard is selected for the logged-in user before the method runs
                        // on it. One method runs across all standards before the next method
                        // starts.
                        csService.SetSelectedCSForLoggedInUser(companyStandard);
                        updateMethod(companyStandard);
                    }
                }
            }

            if (update.UpdateDatabaseMethods != null && update.UpdateDatabaseMethods.Count > 0)
            {
                // Do update on Company Standard items of the update on database
                foreach (Action<TypicalManagerDatabase> updateMethod in update.UpdateDatabaseMethods)
                {
                    string message = $"Code update '{updateMethod.Method.Name}' from {update.FromVersion} to {update.ToVersion}";
                    fProgress.StepUpdate(message);
                    // Database methods run once on the whole database, after all company-standard
                    // methods of the same step.
                    updateMethod(dataBase);
                }
            }
        }

        /// <summary>
        /// Gets the count of the code updates.
        /// </summary>
        /// <param name="updates">The updates.</param>
        /// <returns></returns>
        private int GetCodeUpdateCount(List<TmUpdate> updates)
        {
            // Null method lists count as zero, matching the skipping in the per-update
            // ExecuteCodeUpdate, so the progress total equals the StepUpdate calls made.
            int totalCount = 0;
            foreach (var update in updates)
            {
                if (update.UpdateCompanyStandardMethods != null)
                {
                    totalCount += update.UpdateCompanyStandardMethods.Count;
                }

                if (update.UpdateDatabaseMethods != null)
                {
                    totalCount += update.UpdateDatabaseMethods.Count;
                }
            }
            return totalCount;
        }

        /// <summary>
        /// Updates the status in database.
        /// </summary>
        private void UpdateStatusInDatabase(Version toVersion)
        {
            // Refreshes the update-required flag, records the target version and commits through
            // the data service. By this point ExecuteCodeUpdate has already committed and
            // disconnected its own session.
            fApplicationService.RefreshUpdateRequiredFlag();
            fApplicationService.SetCurrentVersion(toVersion);
            ServiceLocator.Get<IDataService>().CommitAll(true);
        }

        /// <summary>
        /// Validates the update database.
        /// </summary>
        /// <param name="database"></param>
        /// <returns>
        /// The result of the validation
        /// </returns>
        internal ValidationResultDto ValidateUpdateDatabase(TypicalManagerDatabase database)
        {
            if (database.Version <= new Version(3, 2, 0, 0))
            {
                // Checked first, so when both I/O problems exist only this message is returned.
                if (DatabaseHasDuplicateIoSymbolicIoTypeIsSpareCombinationDataInTable(database))
                {
                    return new ValidationResultDto(Resources.Error_CannotUpdateDatabase.FormatWith(database.Name)
                                                   + Environment.NewLine + Environment.NewLine
                                                   + "In the new version of Typical Manager multiple I/O texts can be added to one I/O symbolic. "
                                                   + "So inside this update I/O symbolic are merged together. "
                                                   + "But this can only be done of the same symbolics have the same 'Is spare' state."
                                                   + Environment.NewLine + Environment.NewLine
                                                   + "To be able to update, please check the company standards for duplicate I/O symbolics with different 'Is spare' states.");
                }
                
                if (DatabaseHasEmptyTextTranslatedValueForIoText(database))
                {
                    return new ValidationResultDto(Resources.Error_CannotUpdateDatabase.FormatWith(database.Name)
                                                   + Environment.NewLine + Environment.NewLine
                                                   + "In the new version of Typical Manager I/O texts can not be empty. "
                                                   + Environment.NewLine
                                                   + "To be able to update, please make sure all I/O texts in all Company standard have a value, and is not empty");
                }
            }            
            else if (database.Version < new Version(3, 5, 0, 0))
            {
                // If the WindowsUser table exists, this removes WindowsUser rows and User rows for
                // users with a non-null GCRecord, the XPO marker for deleted objects. It runs
                // before the check below and stays applied even when validation then fails.
                DatabaseDataFactory.SqlRepository.ExecuteNonQueryWithTransaction(
                    database,
                    "IF EXISTS (SELECT * FROM INFORMATION_SCHEMA.TABLES WHERE TABLE_NAME = N'WindowsUser')" +
                    "BEGIN" +
                    "   DELETE FROM [WindowsUser]" +
                    "   WHERE [user] IN (SELECT OID FROM [user] WHERE GCRecord IS NOT NULL)" +
                    "   DELETE FROM [User] WHERE[OID] IN (SELECT OID FROM [user] WHERE GCRecord  IS NOT NULL)" +
                    "END ");

                // Any row from the check query means records are still marked for deletion; the
                // message names the database version and the application's version file name.
                if (DatabaseDataFactory.SqlRepository.ExecuteQueryReturnsResult(database, Resources.DBClean_Check))
                {
                    return
                        new ValidationResultDto(Resources.UpdateDatabase_HasRecordsMarkedForDeletion.FormatWith(database.Version, fApplicationService.VersionFileName));
                }
            }

            return null;
        }

        /// <summary>
        /// Databases the has duplicate io symbolic io type is spare combination data in table.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <returns></returns>
        private bool DatabaseHasDuplicateIoSymbolicIoTypeIsSpareCombinationDataInTable(TypicalManagerDatabase database)
        {
            // Each TextIo row scores 1000 if spare and 7 if not, and rows are grouped by company
            // standard, I/O type and symbolic, keeping only groups of more than one. A sum not
            // divisible by 1000 shows a non-spare row, and one not divisible by 7 shows a spare
            // row, so a group passes the WHERE only when both states are mixed. For example, one
            // spare plus one non-spare gives 1007, where 1007 % 1000 = 7 and 1007 % 7 = 6; two
            // non-spare give 14 % 7 = 0, and two spare give 2000 % 1000 = 0.
            return DatabaseDataFactory.SqlRepository.ExecuteQueryReturnsResult(
                                        database,
                                        "SELECT"
                                        + "[CompanyStandard], "
                                        + "[IoType], [Symbolic], "
                                        + "[SpareModulo], [NotSpareModulo]"
                                        + "FROM "
                                        + "(SELECT"
                                        + "[CompanyStandard], "
                                        + "[IoType], "
                                        + "[Symbolic], "
                                        + "COUNT(*) as counter, "
                                        + "SUM([IsActualSpare]) as SpareCounter, "
                                        + "SUM([IsActualSpare]) % 1000 as [SpareModulo], "
                                        + "SUM([IsActualSpare]) % 7 as [NotSpareModulo] "
                                        + "FROM"
                                        + "("
                                        + "SELECT"
                                        + "[CompanyStandard], "
                                        + "[IoType], "
                                        + "[Symbolic], "
                                        + "case when[IsSpare] = 1 "
                                        + "then 1000 "
                                        + "else 7 end as [IsActualSpare] "
                                        + "FROM"
                                        + "[dbo].[TextIo]"
                                        + ") textIo "
                                        + "GROUP BY"
                                        + "[IoType], "
                                        + "[Symbolic], "
                                        + "[CompanyStandard] "
                                        + "HAVING COUNT(*) > 1) spareTextIo "
                                        + "WHERE"
                                        + "[SpareModulo] <> 0 "
                                        + "AND[NotSpareModulo] <>  0");
        }

        /// <summary>
        /// Databases the has empty text value for io text.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <returns></returns>
        private bool DatabaseHasEmptyTextTranslatedValueForIoText(TypicalManagerDatabase database)
        {
            // True if any I/O text has a translated value that is NULL or an empty string; the
            // inner join limits the check to translations of TextIo items.
            return DatabaseDataFactory.SqlRepository.ExecuteQueryReturnsResult(
                database,
                @"SELECT *  FROM [dbo].[TextTranslatedValue] translatedValue 
                    INNER JOIN [dbo].[TextIo] textIO ON textIO.OID = translatedValue.TextItem
                    WHERE translatedValue.[TranslatedValue] IS NULL OR translatedValue.[TranslatedValue] = ''");
        }

        /// <summary>
        /// Databases the has incorrect attribute relation definition ids.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <returns></returns>
        private bool DatabaseHasIncorrectAttributeRelationDefinitionIds(TypicalManagerDatabase database)
        {
            // Every relation's DefinitionId must be the GlobalId of some root relation; any
            // relation that points elsewhere makes this return true.
            return DatabaseDataFactory.SqlRepository.ExecuteQueryReturnsResult(
                database,
                @" SELECT * FROM [dbo].[AttributeRelation] relation
                    WHERE relation.[DefinitionId] NOT IN (SELECT [GlobalId] FROM [dbo].[AttributeRelation] WHERE [IsRoot] = 1)");
        }
        /// <summary>
        /// Determines whether the database has attribute count attributes with an incorrect root library.
        /// </summary>
        /// <param name="database">The database.</param>
        /// <returns></returns>
        private bool DatabaseHasIncorrectAttributeCounts(TypicalManagerDatabase database)
        {
            // Looks for ATTR_CNT attributes on root modules whose RootLibraryId differs from their
            // module's RootLibraryId.
            string sql = @"SELECT attBase.* FROM [dbo].[AttributeBase] attBase
	                        INNER JOIN [dbo].[ModuleBase] modBase on modBase.OID = attBase.Module
	                        WHERE  attBase.TypeId = 'ATTR_CNT' AND modBase.IsRoot = 1 AND attBase.RootLibraryId <> modbase.RootLibraryId";

            return DatabaseDataFactory.SqlRepository.ExecuteQueryReturnsResult(
                database, sql);
        }

        /// <summary>
        /// Find relations which have a different attribute count than its parent root.
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        private bool DatabaseHasRelationWithDifferentAttributeCountThanItsRoot(TypicalManagerDatabase database)
        {
            // Uses the same resource query as the repair step in ExecuteCodeUpdate, so both agree
            // on which relations count as wrong.
            string sql = Resources.FindDerivedRelationWithDifferentAttributeCount;            
            return DatabaseDataFactory.SqlRepository.ExecuteQueryReturnsResult(database, sql);
        }

        /// <summary>
        /// Database migration script, resolves issue #22094 and #22095. (Attribute relation definition ids in incorrect table) and (Relations with wrong attribute count)
        /// </summary>
        /// <param name="database">The database.</param>
        private void Upgrade2018ResolveDerivedAttributeRelations(TypicalManagerDatabase database)
        {
            string sql = Resources.FindDerivedRelationWithDifferentAttributeCount;
            // Unlike the integrity check, the rows are read back here so their GlobalId values can
            // be passed to the repair.
            DataTable dataTable = DatabaseDataFactory.SqlRepository.ExecuteQueryWithResult(database, sql);
            // No matching rows means there is nothing to repair, so the factory is not created.
            if (dataTable.Rows.IsNullOrEmpty())
                return;

            // Each row's GlobalId column is read as a Guid; these ids are the only input the
            // repair below receives.
            List<Guid> guids = dataTable.AsEnumerable().Select(x => x.Field<Guid>("GlobalId")).ToList();
            AttributeTemplateFactory factory = new AttributeTemplateFactory();

            // The id-value cache is added to attribute values before the relations are fixed, and
            // within the transaction opened by ExecuteCodeUpdate.
            factory.AddIdValuesCacheToAttributeValues();
            factory.FixAttributeRelationsInAttributeTemplate(guids);
        }        
    }
}
