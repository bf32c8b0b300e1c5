/*
 * Exposes the GUI team-work API by forwarding every member to SharedProjectCache<TeamWorkState,
 * ITeamCalculationController>.Instance, which is looked up afresh on each call. It holds no state
 * of its own. Several members map onto differently named calls, so the target names below matter
 * more than the public ones.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Services;

public class TeamWorkGuiService : IGuiTeamWorkService
{
    public TeamWorkGuiService()
    {
    }

    /// <summary>
    /// This is a property, not an event, so setting it replaces the shared instance's delegate
    /// outright and drops handlers attached elsewhere; to add a handler, combine it with the value
    /// the getter returns.
    /// </summary>
    public EventHandler<GuiTeamCalculationChange> OnCalculationStateChanged
    {
        get => SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.OnCalculationStateChanged;
        set => SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.OnCalculationStateChanged = value;
    }

    /// <summary>
    /// Handlers go to the shared ActivityChanged event.
    /// </summary>
    public event EventHandler<TeamActivityDto> TeamMemberClaim
    {
        // Instance is resolved again on add and on remove, so a removal reaches the handler only
        // while Instance is the same object it was at subscription.
        add => SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.ActivityChanged += value;
        remove => SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.ActivityChanged -= value;
    }
        
    public event EventHandler<IEnumerable<TeamWorkMenuItemDto>> TeamMemberMenuItemChange
    {
        add => SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.MenuItemsChanged += value;
        remove => SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.MenuItemsChanged -= value;
    }
    
    /// <summary>
    /// Reads the shared IsRecalculating flag; HasUsableConfiguration below reads IsLocked.
    /// </summary>
    public bool HasValidConfiguration => SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.IsRecalculating;
    
    public bool HasUsableConfiguration => SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.IsLocked;

    /// <summary>
    /// Returns the shared ConfigurationId.
    /// </summary>
    public Guid ProjectConfigurationFingerprint => SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.ConfigurationId;

    public void ActivateTeamWorking()
    {
        SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.BeginCalculation();
    }

    public void DeactivateTeamWorking()
    {
        SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.CancelCalculation();
    }

    public void SetMenuItemActivity(MenuItemType menuItem)
    {
        SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.ApplyMenuItem(menuItem);
    }

    public void ClaimActivity(TeamActivityStatus activity)
    {
        SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.SetActivityStatus(activity);
    }

    /// <summary>
    /// Releasing a claim calls ResetCalculation on the shared instance.
    /// </summary>
    public void ReleaseClaimedActivity()
    {
        SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.ResetCalculation();
    }

    /// <summary>
    /// maxLogLength is passed unchanged to GetCalculationLog.
    /// </summary>
    public CalculationLog GetConfigurationLogs(int maxLogLength)
    {
        return SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.GetCalculationLog(maxLogLength);
    }

    /// <summary>
    /// Forwards the flag to SetUseCache.
    /// </summary>
    public void SetUseConfigurationResultForIsSelected(bool useConfigurationResult)
    {
        SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.SetUseCache(useConfigurationResult);
    }

    public TeamActivityDto GetActiveAndValidActivity()
    {
        return SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance.GetActivitySnapshot();
    }
}
