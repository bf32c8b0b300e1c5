/*
 * Coordinates team working from the GUI. It turns team working on and off, records the user's
 * current menu item, and lets the user claim and release an activity. It raises TeamMemberClaim
 * with a TeamActivityDto and TeamMemberMenuItemChange with a set of members' menu items.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    public interface IGuiTeamWorkService
    {
        bool HasValidConfiguration { get; }
        bool HasUsableConfiguration { get; }
        Guid ProjectConfigurationFingerprint { get; }
        /// <summary>
        /// OnCalculationStateChanged is a delegate property, not an event. Assigning it therefore
        /// replaces any handler already set instead of adding another.
        /// </summary>
        EventHandler<GuiTeamCalculationChange> OnCalculationStateChanged { get; set; }
        event EventHandler<TeamActivityDto> TeamMemberClaim;
        event EventHandler<IEnumerable<TeamWorkMenuItemDto>> TeamMemberMenuItemChange;
        void ActivateTeamWorking();
        void DeactivateTeamWorking();
        void SetMenuItemActivity(MenuItemType menuItem);
        /// <summary>
        /// The alias names in TeamActivityStatus share values with the base members. For example,
        /// Generating and GE_ExecutingGeneration both equal Generate, so passing either one claims
        /// the same activity.
        /// </summary>
        void ClaimActivity(TeamActivityStatus activity);
        void ReleaseClaimedActivity();
        TeamActivityDto GetActiveAndValidActivity();
        CalculationLog GetConfigurationLogs(int maxLogLength);
        void SetUseConfigurationResultForIsSelected(bool useConfigurationResult);
    }
}
