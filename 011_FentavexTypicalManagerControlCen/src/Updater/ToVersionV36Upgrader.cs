/*
 * Appends the 3.6 upgrade steps in ascending order. Each call passes a build and a revision, read
 * against Major 3 and Minor 6, so the list ends at 3.6.0.17. The middle step has an empty script
 * and exists for its database callback.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Properties;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater;

internal class ToVersionV36Upgrader : VersionUpgrader
{

    public ToVersionV36Upgrader(Version initialVersion) : base(initialVersion)
    {
    }

    protected override int Major => 3;

    protected override int Minor => 6;

    public void AppendSteps(IList<TmUpdate> updateSteps)
    {
        updateSteps.Add(CreateUpgradeStep(0, 13, Resources.DBUpdate_3_6_0_8_TO_3_6_0_13));
        updateSteps.Add(CreateUpgradeStep(0, 16, Resources.DBUpdate_empty, SetDatabaseAutoCloseOff));
        updateSteps.Add(CreateUpgradeStep(0, 17, Resources.DBUpdate_3_6_0_16_TO_3_6_0_17));
    }

    /// <summary>
    /// Runs ALTER DATABASE CURRENT SET AUTO_CLOSE OFF on the target database, so SQL Server no
    /// longer shuts that database down when its last connection closes.
    /// </summary>
    private static void SetDatabaseAutoCloseOff(TypicalManagerDatabase database)
            => DatabaseDataFactory.SqlRepository.ExecuteNonQuery(database, "ALTER DATABASE CURRENT SET AUTO_CLOSE OFF");
}
