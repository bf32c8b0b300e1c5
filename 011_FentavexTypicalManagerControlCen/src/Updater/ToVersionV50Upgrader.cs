/*
 * Builds the chain of database update steps for major version 5, minor version 0, each step moving
 * from the previous version to the next. Two steps also carry code that runs against the database.
 * One creates default project configurations where none exist; the other adds and flags
 * configurable attribute columns. The chain starts at the version given to the constructor.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Properties;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater
{
    internal partial class ToVersionV50Upgrader : VersionUpgrader
    {
        /// <summary>
        /// Resolves the application service once, up front, because SetAttributesAreConfigurable
        /// needs it later when its step runs.
        /// </summary>
        public ToVersionV50Upgrader(Version initialVersion) : base(initialVersion)
        {
            fApplicationService = ServiceLocator.Resolve<IApplicationService>();
        }
        protected override int Major => 5;

        protected override int Minor => 0;

        public void AppendSteps(IList<TmUpdate> updateSteps)
        {
            updateSteps.Add(CreateUpgradeStep(0, 0, Resources.DBUpdate_empty));
            updateSteps.Add(CreateUpgradeStep(2301, 0, Resources.DBUpdate_empty));
            updateSteps.Add(CreateUpgradeStep(2302, 0, Resources.DBUpdate_empty));
            updateSteps.Add(CreateUpgradeStep(2303, 0, Resources.DBUpdate_empty));
            // EnsureDefaultConfigurations takes a TypicalManagerDatabase, so this call binds to
            // the overload that adds it to UpdateDatabaseMethods.
            updateSteps.Add(CreateUpgradeStep(2304, 0, Resources.DBUpdate_empty, EnsureDefaultConfigurations));
            updateSteps.Add(CreateUpgradeStep(2306, 0, Resources.DBUpdate_empty));
            updateSteps.Add(CreateUpgradeStep(2308, 0, Resources.DBUpdate_empty));
            updateSteps.Add(CreateUpgradeStep(2308, 1, Resources.DBUpdate_empty));
            updateSteps.Add(CreateUpgradeStep(2310, 0, Resources.Drop_ProjectConfigurationCalculation));
            updateSteps.Add(CreateUpgradeStep(2314, 0, Resources.DBUpdate_empty, SetAttributesAreConfigurable));
        }
        private static void EnsureDefaultConfigurations(TypicalManagerDatabase database)
        {
            var projectTable = DatabaseDataFactory.SqlRepository.ExecuteQueryWithResult(database, "SELECT [OID] AS projectId FROM [Project]");
            var calculationTable = DatabaseDataFactory.SqlRepository.ExecuteQueryWithResult(database, "SELECT DISTINCT projectId FROM [ProjectConfigurationCalculation]");

            // With no projects there is nothing to configure, so the second query's result is
            // simply ignored.
            if (projectTable.Rows.IsEmpty())
                return;

            var projectIdList = projectTable.AsEnumerable().Select(x => x.Field<int>("projectId")).ToList();
            var calculationProjectIdList = calculationTable.AsEnumerable().Select(x => x.Field<int>("projectId")).ToList();

            var datService = ServiceLocator.Resolve<IDatProjectConfigurationService>();
            // Creates a configuration only for projects that have no calculation row. For example,
            // projects {1, 2, 3} with calculations for {2} lead to calls for 1 and 3.
            foreach (var projectId in projectIdList.Where(id => !calculationProjectIdList.Contains(id)))
            {
                datService.CreateDefaultConfiguration(projectId);
            }

        }
        /// <summary>
        /// Commits after each service call. Errors from creating the column or from its commit
        /// propagate unchanged. Only a failure while setting the flags, or in the commit after it,
        /// is wrapped in an exception naming version 5.0.2314.0.
        /// </summary>
        private void SetAttributesAreConfigurable(TypicalManagerDatabase database)
        {
            fApplicationService.CreateConfigurableColumnForCompoundAttributes();
            UnitOfWorkMonitor.Instance.CommitAll();
            try
            {
                fApplicationService.SetFlagColumnsConfigurableAccordingToSKB(true);
                UnitOfWorkMonitor.Instance.CommitAll();

            }
            catch (Exception ex)
            {
                throw new Exception("Update to version 5.0.2314.0 failed because of nonspecified configurable flag set.", ex);
            }
        }
    }
}
