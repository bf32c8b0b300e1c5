/*
 * Exposes team activity: starting, ending, pausing and resuming a team session; claiming and
 * releasing member slots by activity id; and reporting the current activity and menu changes.
 * Listeners are held in settable EventHandler properties rather than events, so callers assign or
 * combine handlers themselves.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Services
{
public interface ITeamActivityNotifier
	{
	ITeamActivityResult GetActivityResult(TeamActivityStatus status);
	void StartTeamSession();
	void EndTeamSession();
	void PauseTeam();
	void ResumeTeam();
	void SetMemberSlot(int teamActivityId);
	bool IsMemberClaimed(int teamActivityId);
	bool CanReleaseMember(int teamMemberActivityId);
	void ReleaseAllMembers();
	void NotifyMenuChanged();
	TeamActivityDto GetCurrentActivity();
	bool IsTeamMemberActive { get; }
	EventHandler<TeamActivityDto> TeamMemberClaim { get; set; }
	EventHandler<IEnumerable<TeamWorkMenuItemDto>> TeamMemberMenuItemChange { get; set; }
	bool IsClaimAllowed { get; }
	}
}
