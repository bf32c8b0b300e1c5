using System;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services;

/// <summary>
/// Answers from the configuration calculation the team last saved.
/// </summary>
public sealed partial class TeamWorkAgent
{
    private static ITeamCalculationController TeamWork => SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance;

    /// <summary>
    /// Without a calculation, or while the configuration is not used for selection, every instance counts as
    /// selectable; otherwise only what the calculation selected.
    /// </summary>
    public bool IsInstanceSelectable(ISelectableInstance instance)
    {
        var teamWork = TeamWork;
        if (!teamWork.UseConfigurationForIsSelected || teamWork.ConfigurationId == Guid.Empty)
            return true;
        var definitionId = instance.DefinitionGlobalId;
        return teamWork.ItemIdsBySlot.Values.Any(modules => modules.Contains(definitionId))
            || teamWork.ItemIdsByGroupAndSlot.Values.Any(byModule => byModule.Values.Any(attributes => attributes.Contains(definitionId)));
    }

    public bool IsSelectionAllowed(Guid productInterfaceNo, Guid productInterfaceAttributeNo, Guid productNo)
    {
        var teamWork = TeamWork;
        if (teamWork.ConfigurationId == Guid.Empty)
            return true;
        return teamWork.ItemIdsByGroupAndSlot.TryGetValue(productNo, out var modules)
            && modules.TryGetValue(productInterfaceNo, out var attributes)
            && attributes.Contains(productInterfaceAttributeNo);
    }
}
