using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Properties;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater;

internal class ToVersionV41Upgrader : VersionUpgrader
{

    public ToVersionV41Upgrader(Version initialVersion) : base(initialVersion)
    {
    }

    protected override int Major => 4;

    protected override int Minor => 1;

    public void AppendSteps(IList<TmUpdate> updateSteps)
    {
        updateSteps.Add(CreateUpgradeStep(0, 0, Resources.DBUpdate_empty));
        updateSteps.Add(CreateUpgradeStep(0, 1, Resources.DBUpdate_4_1_0_0_TO_4_1_0_1));
        updateSteps.Add(CreateUpgradeStep(0, 4, Resources.DBUpdate_empty));
        updateSteps.Add(CreateUpgradeStep(0, 5, Resources.DBUpdate_empty, UpdateFixedPluginModuleName));
        updateSteps.Add(CreateUpgradeStep(0, 6, Resources.DBUpdate_4_1_0_5_TO_4_1_0_6));
        updateSteps.Add(CreateUpgradeStep(0, 7, Resources.DBUpdate_empty));
        updateSteps.Add(CreateUpgradeStep(0, 8, Resources.DBUpdate_empty));
        updateSteps.Add(CreateUpgradeStep(0, 9, Resources.DBUpdate_4_1_0_8_TO_4_1_0_9));
        updateSteps.Add(CreateUpgradeStep(0, 10, Resources.DBUpdate_4_1_0_9_TO_4_1_0_10, UpdateElectricalLocationPerPlugin));
        updateSteps.Add(CreateUpgradeStep(0, 11, Resources.DBUpdate_empty));
        updateSteps.Add(CreateUpgradeStep(0, 12, Resources.DBUpdate_empty));
        updateSteps.Add(CreateUpgradeStep(0, 13, Resources.DBUpdate_4_1_0_12_TO_4_1_0_13));
        updateSteps.Add(CreateUpgradeStep(0, 14, Resources.DBUpdate_4_1_0_13_TO_4_1_0_14, UpdateSoftwareLocationPerPlugin));
        updateSteps.Add(CreateUpgradeStep(0, 15, Resources.DBUpdate_4_1_0_14_TO_4_1_0_15));
        updateSteps.Add(CreateUpgradeStep(0, 17, Resources.DBUpdate_4_1_0_15_TO_4_1_0_17));
        updateSteps.Add(CreateUpgradeStep(0, 19, Resources.DBUpdate_empty));
        updateSteps.Add(CreateUpgradeStep(0, 22, Resources.DBUpdate_empty, UpdateInstanceItems));
        updateSteps.Add(CreateUpgradeStep(0, 23, Resources.DBUpdate_empty, UpdateAddInstanceConstraints));
    }

    private static void UpdateFixedPluginModuleName(TypicalManagerDatabase database)
    {
        // Both names are bound as varchar parameters named oldName and newName. The script refers
        // to them rather than having the values written into its SQL.
        var oldPluginName = new SqlParameter("oldName", SqlDbType.VarChar)
        {
            Value = "Eplan P8"
        };
        var newPluginName = new SqlParameter("newName", SqlDbType.VarChar)
        {
            Value = "Eplan P8 - EEC-One"
        };
        DatabaseDataFactory.SqlRepository.ExecuteNonQueryWithTransaction(database, Resources.DBUpdate_4_1_0_4_TO_4_1_0_5, [
            oldPluginName, newPluginName
        ]);
    }

    /// <summary>
    /// The updater gets the plugin module settings and the linker service from ServiceLocator, then
    /// walks the given company standard.
    /// </summary>
    private static void UpdateElectricalLocationPerPlugin(CompanyStandard companyStandard)
    {
        var linkerService = ServiceLocator.Get<ILinkerService>();
        var upgrader = new ElectricalLocationUpdater(ServiceLocator.Get<IPluginModuleSettingService>(), linkerService);
        upgrader.UpdateElectricalLocationPerPlugin(companyStandard);
    }

    private static void UpdateSoftwareLocationPerPlugin(CompanyStandard companyStandard)
    {
        var linkerService = ServiceLocator.Get<ILinkerService>();
        var upgrader = new SoftwareLocationUpdater(ServiceLocator.Get<IPluginModuleSettingService>(), linkerService);
        // The updater takes the interface type, so the company standard is passed as
        // ICompanyStandard.
        upgrader.UpdateSoftwareLocationPerPlugin(companyStandard as ICompanyStandard);
    }
  
    private static void UpdateInstanceItems(CompanyStandard companyStandard)
    {
        var upgrader = new InstanceItemUpdater();
        upgrader.UpdateInstanceItems(companyStandard);
    }

    /// <summary>
    /// Unlike the other database callbacks, this one passes the connection string and uses
    /// ExecuteNonQuery with no transaction and no parameters.
    /// </summary>
    private static void UpdateAddInstanceConstraints(TypicalManagerDatabase database)
            => DatabaseDataFactory.SqlRepository.ExecuteNonQuery(database.ConnectionString, Resources.Script_AddInstanceItemsUniqueConstraints, []);
}
