using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services;

/// <summary>
/// An item counts as referenced when the team's configuration calculation takes it.
/// </summary>
public sealed partial class TeamWorkAgent : ITeamItemService
{
    public bool IsReferenced(ISelectableInstance instance) => IsInstanceSelectable(instance);
}
