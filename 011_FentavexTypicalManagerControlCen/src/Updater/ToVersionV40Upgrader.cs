using DevExpress.Xpo;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.VariantOptions;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Properties;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater;

internal class ToVersionV40Upgrader : VersionUpgrader
{

    public ToVersionV40Upgrader(Version initialVersion) : base(initialVersion)
    {
    }

    protected override int Major => 4;

    protected override int Minor => 0;

    public void AppendSteps(IList<TmUpdate> updateSteps)
    {
        // The first script is named for any 3.6.0 build, so every 3.6 database that reaches this
        // list takes the same entry into 4.0.
        updateSteps.Add(CreateUpgradeStep(0, 0, Resources.DBUpdate_3_6_0_x_TO_4_0_0_0));
        updateSteps.Add(CreateUpgradeStep(0, 3, Resources.DBUpdate_4_0_0_0_TO_4_0_0_3));
        updateSteps.Add(CreateUpgradeStep(0, 5, Resources.DBUpdate_4_0_0_3_TO_4_0_0_5));
        updateSteps.Add(CreateUpgradeStep(0, 6, Resources.DBUpdate_4_0_0_5_TO_4_0_0_6));
        updateSteps.Add(CreateUpgradeStep(0, 7, Resources.DBUpdate_empty));
        updateSteps.Add(CreateUpgradeStep(0, 9, Resources.DBUpdate_4_0_0_7_TO_4_0_0_9, ResolveProductConfigurationCompositions));
        updateSteps.Add(CreateUpgradeStep(0, 10, Resources.DBUpdate_4_0_0_9_TO_4_0_0_10));
        updateSteps.Add(CreateUpgradeStep(0, 12, Resources.DBUpdate_3_6_0_8_TO_3_6_0_13));
        updateSteps.Add(CreateUpgradeStep(0, 13, Resources.DBUpdate_3_6_0_8_TO_3_6_0_13));
        updateSteps.Add(CreateUpgradeStep(1, 0, Resources.DBUpdate_4_0_0_10_TO_4_0_1_0));
        updateSteps.Add(CreateUpgradeStep(1, 1, Resources.DBUpdate_4_0_1_0_TO_4_0_1_1));
        // This step has an empty script and only runs the migration callback against the company
        // standard.
        updateSteps.Add(CreateUpgradeStep(2, 0, Resources.DBUpdate_empty, MigrateVariantAndOptionsToConfigurations));
        updateSteps.Add(CreateUpgradeStep(2, 2, Resources.DBUpdate_empty, SetDatabaseAutoCloseOff));
        updateSteps.Add(CreateUpgradeStep(3, 1, Resources.DBUpdate_4_0_2_2_TO_4_0_3_1));
        updateSteps.Add(CreateUpgradeStep(4, 0, Resources.DBUpdate_4_0_3_1_TO_4_0_4_0));
        updateSteps.Add(CreateUpgradeStep(4, 1, Resources.DBUpdate_4_0_4_0_TO_4_0_4_1, RemoveVariantAndOptionsTables));
        updateSteps.Add(CreateUpgradeStep(4, 2, Resources.DBUpdate_4_0_4_1_TO_4_0_4_2));
        updateSteps.Add(CreateUpgradeStep(4, 10, Resources.DBUpdate_empty, SetIOPropertiesInDerived));
    }

    private static void ResolveProductConfigurationCompositions(CompanyStandard companyStandard)
    {
        var upgrader = new ComponentConfigurationCompositionUpdater();
        upgrader.UpdateProductConfigurationCompositions(companyStandard);
    }

    private static void MigrateVariantAndOptionsToConfigurations(CompanyStandard companyStandard)
    {
        // The direct cast requires the session to be an XPO UnitOfWork; any other session type
        // throws InvalidCastException here.
        var unitOfWork = (UnitOfWork)companyStandard.Session;
        var objectResolver = ServiceLocator.Get<IDataService>();
        // One consumer, built over the same unit of work, is shared by the creators, the default
        // setter, the optimizer and the updater. It is disposed only after CommitAll returns.
        using (IUnitOfWorkConsumer consumer = new UnitOfWorkConsumer(unitOfWork, companyStandard, objectResolver))
        {
            var variantOptionDataExtractor = new VariantOptionDataExtractor(unitOfWork, new QueryExecutor());
            var variantOptionAttributeCreator = new VariantOptionAttributeCreator(companyStandard, consumer, objectResolver);
            var variantOptionConfigurationCreator = new VariantOptionConfigurationCreator(companyStandard, consumer);
            var variantOptionDefaultValueSetter = new VariantOptionDefaultValueSetter(consumer, objectResolver);
            var productConfigurationOptimizer = new ProductConfigurationOptimizer(companyStandard, consumer);
            var upgrader = new VariantOptionUpdater(companyStandard,
                variantOptionDataExtractor,
                variantOptionAttributeCreator,
                variantOptionConfigurationCreator,
                variantOptionDefaultValueSetter,
                productConfigurationOptimizer,
                consumer);
            upgrader.UpdateVariantOptionToConfiguration(unitOfWork);
            // Commits through UnitOfWorkMonitor.Instance while the consumer is still open, so the
            // migrated configurations are saved before disposal.
            UnitOfWorkMonitor.Instance.CommitAll();
        }
    }

    /// <summary>
    /// The delete script runs inside a transaction with an empty parameter collection.
    /// </summary>
    private static void RemoveVariantAndOptionsTables(TypicalManagerDatabase database)
            => DatabaseDataFactory.SqlRepository.ExecuteNonQueryWithTransaction(database, Resources.DeleteVariantAndOptions, []);

    /// <summary>
    /// The database argument is not used. The updater is created without it and works through
    /// UnitOfWorkMonitor, whose CommitAll saves the result.
    /// </summary>
    private static void SetIOPropertiesInDerived(TypicalManagerDatabase database)
    {
        var upgrader = new Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters.IOPropertiesUpdater();
        upgrader.UpdateIOProperties();
        UnitOfWorkMonitor.Instance.CommitAll();
    }

    private static void SetDatabaseAutoCloseOff(TypicalManagerDatabase database)
            => DatabaseDataFactory.SqlRepository.ExecuteNonQuery(database, "ALTER DATABASE CURRENT SET AUTO_CLOSE OFF");
}
