using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Properties;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater;

internal class ToVersionV42Upgrader : VersionUpgrader
{

    public ToVersionV42Upgrader(Version initialVersion) : base(initialVersion)
    {
    }

    protected override int Major => 4;

    protected override int Minor => 2;

    public void AppendSteps(IList<TmUpdate> updateSteps)
    {
        updateSteps.Add(CreateUpgradeStep(0, 0, Resources.DBUpdate_4_1_0_X_TO_4_2_0_0, CreateAllowedValues));
        updateSteps.Add(CreateUpgradeStep(0, 2, Resources.DBUpdate_empty));
        updateSteps.Add(CreateUpgradeStep(0, 6, Resources.DBUpdate_4_2_0_2_TO_4_2_0_6));
        updateSteps.Add(CreateUpgradeStep(0, 8, Resources.DBUpdate_empty));
        updateSteps.Add(CreateUpgradeStep(2304, 0, Resources.DBUpdate_empty));
        updateSteps.Add(CreateUpgradeStep(2308, 0, Resources.DBUpdate_empty));
        updateSteps.Add(CreateUpgradeStep(2310, 0, Resources.DBUpdate_4_2_2308_0_TO_4_2_2310_0));
    }

    private static void CreateAllowedValues(CompanyStandard companyStandard)
    {
        var linkerService = ServiceLocator.Get<ILinkerService>();
        // Lookup default values on instance products are updated before the allowed values are
        // created. Both updaters work on the same company standard, and the second receives it as
        // ICompanyStandard.
        var defaultValueUpdater = new InstanceProductDefaultValueUpdater();
        defaultValueUpdater.UpdateInstanceProductLookupDefaultValues(companyStandard);
        var allowedValuesUpdater = new AllowedValuesUpdater(linkerService);
        allowedValuesUpdater.CreateAllowedValues(companyStandard as ICompanyStandard);
    }
}
