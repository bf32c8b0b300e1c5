/*
 * Stores and maintains each project's configuration calculations in SQL Server: a header row per
 * calculation, its item rows, and change-log rows attached to it. SaveConfiguration swaps in a new
 * calculation inside one transaction. It marks the old header Obsolete, moves the old logs onto
 * the new one, and then deletes obsolete rows in the background. The log methods attach change
 * entries to a calculation and flip it to Invalid, falling back to the project's current
 * calculation when a write raises a SqlException. Public methods that reach the database open
 * their own connection, and log times are shifted by the offset from GetDatabaseDateTimeDiff so
 * stored times follow the database clock.
 */
using Dapper;
using Fentavex.TypicalManager.DataLayer.Definition;
using Tables = Fentavex.TypicalManager.DataLayer.Definition.Tables;
using Fentavex.TypicalManager.DataLayer.Dtos;
using Fentavex.TypicalManager.DataLayer.Support;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.DataLayer;
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading.Tasks;
using Fentavex.TypicalManager.DataLayer.Services.QueryBuilder;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.DataLayer.Services
{
    public class DatProjectConfigurationService : IDatProjectConfigurationService
    {
        public DatProjectConfigurationService()
        {
        }

        /// <summary>
        /// Reads the project's current header, writes the new one and its items, and carries the
        /// logs over, all in one transaction. A failure before Commit therefore leaves the previous
        /// calculation untouched and Valid. The returned DTO is the one just inserted; its state is
        /// Valid unless logs were moved, in which case the database row is Invalid while the
        /// returned object still says Valid.
        /// </summary>
        public IProjectConfigurationCalculation SaveConfiguration(IInstanceItemConfiguration itemConfiguration, IGuiProgressProcessor processor, int calculationTime)
        {
            using (var connection = SqlConnectionBuilder.Instance.Create())
            {
                using (var transaction = connection.BeginTransaction())
                {
                    // The read runs on the transaction so it sees rows consistently with the
                    // writes that follow; it is null for a project with no calculation yet, which
                    // skips both the Obsolete marking and the log move.
                    var previousConfiguration = GetProjectConfiguration(connection, itemConfiguration.ProjectId, transaction);
                    var configuration = CreateValidConfigurationDto(itemConfiguration, calculationTime);
                    if (previousConfiguration != null)
                    {
                        // The old header is marked Obsolete before the new one is inserted, so the
                        // background delete can find it by state once the transaction commits.
                        UpdateConfigurationState(connection, previousConfiguration.ProjectConfigurationCalculationId, ProjectConfigurationCalculationState.Obsolete, transaction);
                    }
                    InsertProjectConfigurationCalculation(connection, transaction, configuration);
                    // itemConfiguration is passed where an IDataReader is expected, so its rows
                    // stream straight into the bulk insert.
                    InsertProjectConfigurationCalculationItems(connection, transaction, itemConfiguration, processor);
                    // The && short-circuits, so MoveCalculationLogs is never called without a
                    // previous calculation. Any log row carried over means there were changes
                    // recorded against the old calculation, so the new one starts out Invalid
                    // rather than Valid.
                    var logsMoved = previousConfiguration != null && MoveCalculationLogs(connection, transaction, configuration.ProjectConfigurationCalculationId,
                        previousConfiguration.ProjectConfigurationCalculationId);
                    if (logsMoved)
                    {
                        UpdateConfigurationState(connection, configuration.ProjectConfigurationCalculationId, ProjectConfigurationCalculationState.Invalid, transaction);
                    }

                    // Deletion is started only after Commit: it uses a separate connection, which
                    // could not see the Obsolete state written by this transaction before the
                    // commit.
                    transaction.Commit();

                    //schedule delete obsolete configurations of project
                    Task.Run(() => DeleteObsoleteConfigurations(itemConfiguration.ProjectId));

                    // The deletion task is not awaited, so this returns while obsolete rows may
                    // still be being removed.
                    return configuration;

                }
            }
        }


        /// <summary>
        /// The table name comes from nameof, i.e. the member name of the TableNames entry, not its
        /// value. Because the inserter is given the transaction, the bulk rows are rolled back
        /// together with the header if anything later fails.
        /// </summary>
        private static void InsertProjectConfigurationCalculationItems(SqlConnection connection, SqlTransaction transaction, IDataReader configurationItems, IGuiProgressProcessor processor)
        {
            var inserter = new BulkDataInserter(connection, transaction, processor);
            inserter.Save(nameof(TableNames.ProjectConfigurationCalculationItem), configurationItems);
        }

        /// <summary>
        /// Writes a placeholder header row for a new project without a transaction; see
        /// InsertDefaultProjectConfiguration for the values.
        /// </summary>
        public void CreateDefaultConfiguration(int projectId)
        {
            using (var connection = SqlConnectionBuilder.Instance.Create())
            {
                InsertDefaultProjectConfiguration(connection, projectId);
            }
        }

        /// <summary>
        /// Re-points log rows from the previous calculation to the new one. Dapper's Execute
        /// returns the affected row count, so the result is true only when at least one row was
        /// moved.
        /// </summary>
        private static bool MoveCalculationLogs(SqlConnection connection, SqlTransaction transaction, Guid newConfiguration, Guid previousConfiguration)
        {
            var adjustQuery = ProjectConfigurationQueryBuilder.MoveCalculationLogs();
            return connection.Execute(adjustQuery, new
            {
                newConfigurationCalculationId = newConfiguration,
                previousConfigurationCalculationId = previousConfiguration
            }, transaction) > 0;
        }

        /// <summary>
        /// Runs two queries on one connection. The log list is shaped by maxLength through the
        /// query builder, while TotalLogLines comes from a separate count query that does not take
        /// maxLength. A caller can therefore compare the two to know whether the list is cut short.
        /// </summary>
        public CalculationLog GetLogs(Guid configurationCalculationId, int maxLength)
        {
            using (var connection = SqlConnectionBuilder.Instance.Create())
            {
                return new CalculationLog
                {
                    Logs = GetCalculationLogs(connection, configurationCalculationId, maxLength).ToList(),
                    TotalLogLines = GetCalculationLogCount(connection, configurationCalculationId)
                };
            }
        }

        /// <summary>
        /// Positive when the local clock is ahead of the database. For example, local 10:00:05
        /// against database 10:00:00 gives +5 seconds. Callers pass this value on so local times
        /// can be converted by subtraction.
        /// </summary>
        public TimeSpan GetDatabaseDateTimeDiff()
        {
            var query = ProjectConfigurationQueryBuilder.GetDatabaseDateTimeNow();
            using (var connection = SqlConnectionBuilder.Instance.Create())
            {
                var databaseDateTimeNow = connection.QueryFirst<DateTime>(query);
                var now = DateTime.Now;
                return now - databaseDateTimeNow;
            }
        }

        /// <summary>
        /// Attaches logs to the given calculation and marks it Invalid. If either step throws a
        /// SqlException, the same logs go to the project's current calculation instead, which is
        /// also marked Invalid; nothing is written if the project has none. A second SqlException
        /// is not caught and propagates.
        /// </summary>
        public void AddLogOfProject(Guid configurationCalculationId, int projectId, List<CalculationImpactLog> logList, TimeSpan dateTimeDiff)
        {
            using (var connection = SqlConnectionBuilder.Instance.Create())
            {
                try
                {
                    InsertConfigurationLog(connection, configurationCalculationId, logList, dateTimeDiff);
                    UpdateConfigurationState(connection, configurationCalculationId, ProjectConfigurationCalculationState.Invalid, null);
                }
                catch (SqlException)
                {
                    var previousConfiguration = GetProjectConfiguration(connection, projectId);
                    if (previousConfiguration != null)
                    {
                        InsertConfigurationLog(connection, previousConfiguration.ProjectConfigurationCalculationId, logList, dateTimeDiff);
                        UpdateConfigurationState(connection, previousConfiguration.ProjectConfigurationCalculationId, ProjectConfigurationCalculationState.Invalid, null);
                    }
                }
            }
        }

        /// <summary>
        /// Handles each calculation the company standard query returns, one at a time, so a failing
        /// calculation falls back on its own without affecting the others.
        /// </summary>
        public void AddLogOfLibrary(Guid companyStandardGlobalId, List<CalculationImpactLog> logList, TimeSpan dateTimeDiff)
        {
            using (var connection = SqlConnectionBuilder.Instance.Create())
            {
                var calculations = GetCompanyStandardConfigurations(connection, companyStandardGlobalId);
                foreach (var calc in calculations)
                {
                    //First try to update the log to the configuration which is found while opening a projec or company standard
                    //if that fails then get the latest configuration
                    var configurationId = calc.ProjectConfigurationCalculationId;
                    // Only a calculation that was Valid is switched to Invalid; an Obsolete one
                    // keeps its state, so the background delete still matches it.
                    var currentCalculation = calc.CalculateState == ProjectConfigurationCalculationState.Valid;
                    try
                    {
                        InsertConfigurationLog(connection, configurationId, logList, dateTimeDiff);
                    }
                    catch (SqlException)
                    {
                        // Fallback when the insert fails: the project's current calculation is
                        // used, and both its state and its id replace the values taken from the
                        // query row. Projects without any calculation are skipped.
                        var previousConfiguration = GetProjectConfiguration(connection, calc.ProjectId);
                        if (previousConfiguration == null)
                        {
                            continue;
                        }
                        currentCalculation = previousConfiguration.CalculateState == ProjectConfigurationCalculationState.Valid;
                        InsertConfigurationLog(connection, previousConfiguration.ProjectConfigurationCalculationId, logList, dateTimeDiff);
                        configurationId = previousConfiguration.ProjectConfigurationCalculationId;
                    }
                    if (currentCalculation)
                    {
                        UpdateConfigurationState(connection, configurationId,
                            ProjectConfigurationCalculationState.Invalid, null);
                    }
                }
            }
        }

        /// <summary>
        /// Runs the obsolete-only delete on a fresh connection, because the connection used by
        /// SaveConfiguration is disposed once that method returns.
        /// </summary>
        private async Task DeleteObsoleteConfigurations(int projectId)
        {
            await Task.Run(() =>
            {
                using (var connection = SqlConnectionBuilder.Instance.Create())
                {
                    DeleteProjectConfigurations(connection, projectId, matchWithObsoleteState: true);
                }
                return Task.CompletedTask;
            });
        }

        /// <summary>
        /// Removes every calculation of the project regardless of state, including its logs and
        /// items.
        /// </summary>
        public void DeleteConfigurations(int projectId)
        {
            using (var connection = SqlConnectionBuilder.Instance.Create())
            {
                DeleteProjectConfigurations(connection, projectId);
            }
        }

        /// <summary>
        /// This sets Dapper's process-wide default command timeout to 300 seconds, which then also
        /// applies to later Dapper commands elsewhere that do not set their own timeout.
        /// </summary>
        public IProjectConfigurationCalculation GetProjectConfiguration(int projectId)
        {
            Dapper.SqlMapper.Settings.CommandTimeout = 300;
            using (var connection = SqlConnectionBuilder.Instance.Create())
            {
                return GetProjectConfiguration(connection, projectId);
            }
        }

        /// <summary>
        /// QueryFirstOrDefault yields null when the query returns no row, and only the first row
        /// when it returns several. Passing the transaction lets SaveConfiguration read inside its
        /// own transaction.
        /// </summary>
        private ProjectConfigurationCalculationDto GetProjectConfiguration(SqlConnection connection, int projectId, SqlTransaction transaction = null)
        {
            var query = ProjectConfigurationQueryBuilder.GetProjectCalculation();
            return connection.QueryFirstOrDefault<ProjectConfigurationCalculationDto>(query, new
            {
                projectId = projectId
            }, transaction);
        }

        /// <summary>
        /// Get configuration of project or one of its subsequent project
        /// </summary>
        private IEnumerable<CompanyStandardCalculation> GetCompanyStandardConfigurations(SqlConnection connection, Guid companyStandardGlobalId)
        {
            // Each returned row carries a calculation id, its state and its project id, mapped by
            // column name onto CompanyStandardCalculation.
            var query = ProjectConfigurationQueryBuilder.GetCompanyStandardCalculations();
            return connection.Query<CompanyStandardCalculation>(query, new
            {
                globalId = companyStandardGlobalId
            });
        }

        /// <summary>
        /// Reduces a calculation's stored state to a team action. An unknown id gives
        /// NoCalculationChange, Obsolete or Invalid gives InValidStateChange, and any other state
        /// gives NewCalculation.
        /// </summary>
        public TeamWorkConfigurationAction GetCalculationTeamAction(Guid projectConfigurationCalculationId)
        {
            var query = ProjectConfigurationQueryBuilder.GetProjectCalculationById();
            using (var connection = SqlConnectionBuilder.Instance.Create())
            {
                var configuration = connection.Query<ProjectConfigurationCalculationDto>(query, new
                {
                    projectConfigurationCalculationId = projectConfigurationCalculationId
                }).FirstOrDefault();

                if (configuration == null)
                {
                    return TeamWorkConfigurationAction.NoCalculationChange;
                }

                if (configuration.CalculateState == ProjectConfigurationCalculationState.Obsolete ||
                    configuration.CalculateState == ProjectConfigurationCalculationState.Invalid)
                {
                    return TeamWorkConfigurationAction.InValidStateChange;
                }

                return TeamWorkConfigurationAction.NewCalculation;
            }
        }

        public List<ProjectConfigurationCalculationItemDto> GetCalculationItems(Guid projectConfigurationCalculationId)
        {
            using (var connection = SqlConnectionBuilder.Instance.Create())
            {
                // ToList materialises the rows before the connection is disposed at the end of the
                // using block.
                return GetCalculationItems(connection, projectConfigurationCalculationId).ToList();
            }
        }

        private IEnumerable<ProjectConfigurationCalculationItemDto> GetCalculationItems(SqlConnection connection, Guid projectConfigurationCalculationId)
        {
            var query = ProjectConfigurationQueryBuilder.GetCalculationItems();
            return connection.Query<ProjectConfigurationCalculationItemDto>(query, new
            {
                projectConfigurationCalculationId
            });
        }

        /// <summary>
        /// Builds the in-memory configuration that SaveConfiguration later persists. When a
        /// previous calculation id is given, a transition log row is written first, linking that id
        /// to the id of the new configuration.
        /// </summary>
        public IInstanceItemConfiguration CreateInstanceItemConfiguration(Guid? previousCalculationId, string userName, int projectId, Guid? languageGlobalId, bool attributesAreConfigurable, TimeSpan dateTimeDiff)
        {
            IInstanceItemConfiguration itemConfiguration = new InstanceItemConfiguration();
            itemConfiguration.SetContext(userName, projectId, languageGlobalId, attributesAreConfigurable);
            if (previousCalculationId != null)
            {
                MarkStartCalculationTimeInLog(previousCalculationId.Value, userName, projectId, dateTimeDiff, itemConfiguration.ProjectConfigurationCalculationId);
            }
            return itemConfiguration;
        }


        /// <summary>
        /// Writes the "started new calculation" marker on the previous calculation. On a
        /// SqlException it retries with the project's current calculation; if the project has none,
        /// no marker is written.
        /// </summary>
        private void MarkStartCalculationTimeInLog(Guid previousCalculationId, string userName, int projectId, TimeSpan dateTimeDiff, Guid nextCalculationId)
        {
            using (var connection = SqlConnectionBuilder.Instance.Create())
            {
                try
                {
                    InsertConfigurationLogToMarkTransition(connection, previousCalculationId, nextCalculationId, userName, dateTimeDiff);
                }
                catch (SqlException)
                {
                    var newConfiguration = GetProjectConfiguration(connection, projectId);
                    if (newConfiguration != null)
                    {
                        InsertConfigurationLogToMarkTransition(connection, newConfiguration.ProjectConfigurationCalculationId, nextCalculationId, userName, dateTimeDiff);
                    }
                }
            }
        }


        /// <summary>
        /// A new Fingerprint is generated on every save. CreatedOn uses the local clock, not
        /// corrected by the database time offset.
        /// </summary>
        private ProjectConfigurationCalculationDto CreateValidConfigurationDto(IInstanceItemConfiguration itemConfiguration, int calculationTime)
        {
            return new ProjectConfigurationCalculationDto
            {
                ProjectConfigurationCalculationId = itemConfiguration.ProjectConfigurationCalculationId,
                ProjectId = itemConfiguration.ProjectId,
                CalculateState = ProjectConfigurationCalculationState.Valid,
                CalculateTime = calculationTime,
                CreatedByUser = itemConfiguration.CreatedByUser,
                CreatedOn = DateTime.Now,
                LanguageId = itemConfiguration.LanguageId,
                Fingerprint = Guid.NewGuid(),
                AttributesAreConfigurable = itemConfiguration.AttributesAreConfigurable
            };
        }

        /// <summary>
        /// Parameter names are taken from the column constants, so the query returned by
        /// UpdateCalculationToState must use the same names. The enum is sent as its integer value
        /// typed BigInt. Callers outside SaveConfiguration pass a null transaction.
        /// </summary>
        private void UpdateConfigurationState(SqlConnection connection, Guid projectConfigurationCalculationId, ProjectConfigurationCalculationState calculateState, SqlTransaction transaction)
        {
            var query = ProjectConfigurationQueryBuilder.UpdateCalculationToState();
            using (var execution = new QueryExecuter(query, connection, transaction))
            {
                execution.AddParameterValue($"{Tables.ProjectConfigurationCalculation.CalculateState}", (int)calculateState, SqlDataType.BigInt);
                execution.AddParameterValue($"{Tables.ProjectConfigurationCalculation.ProjectConfigurationCalculationId}", projectConfigurationCalculationId, SqlDataType.UniqueIdentifier);
                execution.Execute();
            }
        }

        /// <summary>
        /// Deletes logs, then items, then the headers. The first two deletes find their rows by
        /// joining to the header table, so the headers must still exist while those run. The three
        /// deletes are separate statements, not one transaction.
        /// </summary>
        private void DeleteProjectConfigurations(SqlConnection connection, int projectId, bool matchWithObsoleteState = false)
        {
            using (var deleteBuilder = new DeleteQueryBuilder(TableNames.ProjectConfigurationCalculationLog, connection)
                   { CommandTimeout = 300 })
            {
                string configurationPrefix = "PC";

                // The target table is aliased IC and the header table PC, so the shared
                // calculation id column can be qualified on both sides of the join.
                deleteBuilder.TablePreFix = "IC"; // To eliminate duplicate clumns
                deleteBuilder.AddTableJoinClause($"INNER JOIN {TableNames.ProjectConfigurationCalculation} {configurationPrefix}" +
                                                 $" ON IC.{Tables.ProjectConfigurationCalculationLog.ProjectConfigurationCalculationId}" +
                                                 $" = {configurationPrefix}.{Tables.ProjectConfigurationCalculation.ProjectConfigurationCalculationId}");

                deleteBuilder.AddWhereClause(GetDeleteWhereClause(projectId, matchWithObsoleteState, configurationPrefix + "."));
                // The two child deletes get a 300 second timeout; the final header delete keeps
                // the builder's default.
                deleteBuilder.SetTimeOut(300);
                deleteBuilder.Execute();
            }
            using (var deleteBuilder = new DeleteQueryBuilder(TableNames.ProjectConfigurationCalculationItem, connection) { CommandTimeout = 300 })
            {
                string configurationPrefix = "PC";
                deleteBuilder.TablePreFix = "IC"; // To eliminate duplicate clumns
                deleteBuilder.AddTableJoinClause($"INNER JOIN {TableNames.ProjectConfigurationCalculation} {configurationPrefix} ON IC.{Tables.ProjectConfigurationCalculationItem.ProjectConfigurationCalculationId}" +
                                                 $" = {configurationPrefix}.{Tables.ProjectConfigurationCalculation.ProjectConfigurationCalculationId}");

                deleteBuilder.AddWhereClause(GetDeleteWhereClause(projectId, matchWithObsoleteState, configurationPrefix + "."));
                deleteBuilder.SetTimeOut(300);
                deleteBuilder.Execute();
            }
            using (var deleteBuilder = new DeleteQueryBuilder(TableNames.ProjectConfigurationCalculation, connection))
            {
                // The header table is deleted without a join, so the where clause is built with no
                // alias prefix.
                deleteBuilder.AddWhereClause(GetDeleteWhereClause(projectId, matchWithObsoleteState, string.Empty));
                deleteBuilder.Execute();
            }
        }

        /// <summary>
        /// Builds a raw SQL condition with projectId written directly into the text. For projectId
        /// 7 and prefix "PC.", it compares the PC-qualified ProjectId column with 7. With
        /// matchWithObsoleteState set, a condition on the integer value of Obsolete is appended.
        /// </summary>
        private string GetDeleteWhereClause(int projectId, bool matchWithObsoleteState, string joinPrefix)
        {
            string deleteClause = $"{joinPrefix}{Tables.ProjectConfigurationCalculation.ProjectId} = {projectId}";
            if (matchWithObsoleteState)
            {
                deleteClause += $"AND {joinPrefix}{Tables.ProjectConfigurationCalculation.CalculateState} = {(int)ProjectConfigurationCalculationState.Obsolete}";
            }
            return deleteClause;
        }

        /// <summary>
        /// Writes every header column from the DTO; the enum state is stored as its integer value.
        /// </summary>
        private static void InsertProjectConfigurationCalculation(SqlConnection connection, SqlTransaction transaction, ProjectConfigurationCalculationDto configuration)
        {
            using (var builder = new InsertQueryBuilder(TableNames.ProjectConfigurationCalculation, connection, transaction))
            {
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculation.ProjectConfigurationCalculationId,
                    configuration.ProjectConfigurationCalculationId, SqlDataType.UniqueIdentifier);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculation.ProjectId,
                    configuration.ProjectId, SqlDataType.BigInt);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculation.CreatedByUser,
                    configuration.CreatedByUser, SqlDataType.NVarChar);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculation.CreatedOn,
                    configuration.CreatedOn, SqlDataType.DateTime);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculation.CalculateTime,
                    configuration.CalculateTime, SqlDataType.BigInt);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculation.LanguageId,
                    configuration.LanguageId, SqlDataType.UniqueIdentifier);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculation.CalculateState,
                    (int) configuration.CalculateState, SqlDataType.BigInt);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculation.Fingerprint,
                    configuration.Fingerprint, SqlDataType.UniqueIdentifier);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculation.AttributesAreConfigurable,
                    configuration.AttributesAreConfigurable, SqlDataType.Bit);
                builder.Execute();
            }
        }

        /// <summary>
        /// Fills the placeholder header with a new id, an empty user name, today's local date at
        /// midnight, zero calculation time, state 0, Guid.Empty as fingerprint and 0 for the
        /// configurable flag.
        /// </summary>
        private static void InsertDefaultProjectConfiguration(SqlConnection connection, int projectId)
        {
            using (var builder = new InsertQueryBuilder(TableNames.ProjectConfigurationCalculation, connection))
            {
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculation.ProjectConfigurationCalculationId,
                    Guid.NewGuid(), SqlDataType.UniqueIdentifier);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculation.ProjectId,
                    projectId, SqlDataType.BigInt);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculation.CreatedByUser,
                    string.Empty, SqlDataType.NVarChar);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculation.CreatedOn,
                    DateTime.Now.Date, SqlDataType.DateTime);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculation.CalculateTime,
                    0, SqlDataType.BigInt);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculation.CalculateState,
                    0, SqlDataType.BigInt);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculation.Fingerprint,
                    Guid.Empty, SqlDataType.UniqueIdentifier);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculation.AttributesAreConfigurable,
                    0, SqlDataType.Bit);
                builder.Execute();
            }
        }

        private static void InsertConfigurationLogToMarkTransition(SqlConnection connection, Guid previousCalculationId, Guid nextCalculationId, string userName,
                TimeSpan dateTimeDiff)
        {
            // The local time is converted to database time by subtracting the offset; with an
            // offset of +5 seconds, local 10:00:05 is stored as 10:00:00.
            var changeOn = DateTime.Now - dateTimeDiff;
            using (var builder = new InsertQueryBuilder(TableNames.ProjectConfigurationCalculationLog, connection))
            {
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculationLog.ProjectConfigurationCalculationId,
                    previousCalculationId, SqlDataType.UniqueIdentifier);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculationLog.ChangeByUser,
                    userName, SqlDataType.NVarChar);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculationLog.ChangeOn,
                    changeOn, SqlDataType.DateTime);
                // This row also records NextCalculationId, which the plain change logs written by
                // InsertConfigurationLog do not set.
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculationLog.ChangeTitle,
                    "[Started new calculation]", SqlDataType.NVarChar);
                builder.AddColumnWithValue(Tables.ProjectConfigurationCalculationLog.NextCalculationId,
                    nextCalculationId, SqlDataType.UniqueIdentifier);
                builder.Execute();
            }
        }

        private IEnumerable<CalculationImpactLog> GetCalculationLogs(SqlConnection connection, Guid projectConfigurationCalculationId, int maxLength)
        {
            var query = ProjectConfigurationQueryBuilder.GetCalculationLogs(maxLength);
            return connection.Query<CalculationImpactLog>(query, new
            {
                projectConfigurationCalculationId
            });
        }

        private int GetCalculationLogCount(SqlConnection connection, Guid projectConfigurationCalculationId)
        {
            var query = ProjectConfigurationQueryBuilder.GetCalculationLogCount();
            return connection.QueryFirst<int>(query, new
            {
                projectConfigurationCalculationId
            });
        }

        /// <summary>
        /// Builds one multi-row insert: the four columns are declared once, then each log adds a
        /// row whose values follow the same column order. All rows use the same calculation id and
        /// the same clock offset.
        /// </summary>
        private static void InsertConfigurationLog(SqlConnection connection, Guid configurationCalculationId,
                List<CalculationImpactLog> logList, TimeSpan dateTimeDiff)
        {
            using (var builder = new InsertQueryBuilder(TableNames.ProjectConfigurationCalculationLog, connection))
            {
                builder.AddColumn(Tables.ProjectConfigurationCalculationLog.ProjectConfigurationCalculationId);
                builder.AddColumn(Tables.ProjectConfigurationCalculationLog.ChangeByUser);
                builder.AddColumn(Tables.ProjectConfigurationCalculationLog.ChangeOn);
                builder.AddColumn(Tables.ProjectConfigurationCalculationLog.ChangeTitle);
                foreach (var log in logList)
                {
                    builder.AddRow();
                    builder.AddValue(configurationCalculationId, SqlDataType.UniqueIdentifier);
                    builder.AddValue(log.ChangeByUser, SqlDataType.NVarChar);
                    // Each entry's time is shifted by the offset, the same conversion
                    // InsertConfigurationLogToMarkTransition applies to the current time.
                    builder.AddValue(log.ChangeOn - dateTimeDiff, SqlDataType.DateTime);
                    builder.AddValue(log.ChangeTitle, SqlDataType.NVarChar);
                }
                builder.Execute();
            }
        }

        /// <summary>
        /// Row shape for GetCompanyStandardConfigurations; Dapper fills these properties by
        /// matching column names.
        /// </summary>
        private class CompanyStandardCalculation
        {
            public CompanyStandardCalculation()
            {
            }

            public Guid ProjectConfigurationCalculationId { get; set; }
            public ProjectConfigurationCalculationState CalculateState { get; set; }
            public int ProjectId { get; set; }
        }
    }
}
