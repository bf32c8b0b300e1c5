/*
 * Tracks this instance's claim of team activity on a project slot and its current menu item, and
 * passes changes on to the TeamMemberClaim and TeamMemberMenuItemChange events. A random
 * fingerprint per instance tells its own activity and menu item from those of other members, whose
 * active claims block new ones. SetMemberSlot must run before Claim can succeed, and
 * StartTeamSession must set the listeners that Claim, ReleaseAllMembers and NotifyMenuChanged
 * call. Claim state is changed under syncRoot, while notifications go out after the lock is left.
 */
namespace Fentavex.TypicalManager.Services
{
	using System;
	using System.Collections.Generic;
	using System.Linq;

	using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;
	using Fentavex.TypicalManager.Interface.DataLayer;

	internal partial class TeamWorkMenuManager
	{
		/// <summary>
		/// Created once per instance and stamped on every activity and menu item it makes.
		/// </summary>
		private readonly Guid myFingerprint = Guid.NewGuid();
		/// <summary>
		/// Null until SetMemberSlot; while null Claim fails and SetMenuItem uses project 0.
		/// </summary>
		private int? memberSlot;
		private bool paused;
		private TeamActivityDto currentActivity;
		private TeamWorkMenuItemDto myMenuItem;
		private EventHandler<TeamActivityDto> claimListener;
		private EventHandler<IEnumerable<TeamWorkMenuItemDto>> menuChangeListener;

		/// <summary>
		/// Listeners are called only while this holds, so pausing stops notifications but keeps the
		/// claim.
		/// </summary>
		public bool IsTeamMemberActive
			=> HasClaimHandlers && !paused;

		/// <summary>
		/// A claim is allowed while nobody else holds an activity of the member's project.
		/// </summary>
		public bool IsClaimAllowed
			=> currentActivity == null || currentActivity.TeamActivityStatus == TeamActivityStatus.None || currentActivity.ActionFingerprint == myFingerprint;

		/// <summary>
		/// While claims are allowed the result names no user and carries the requested status;
		/// otherwise it names the holder and the held status.
		/// </summary>
		public ITeamActivityResult GetActivityResult(TeamActivityStatus status)
		{
			lock (syncRoot)
			{
				if (IsClaimAllowed)
					return new TeamActivityError(null, status);
				return new TeamActivityError(currentActivity.ActionByUser, currentActivity.TeamActivityStatus);
			}
		}

		public void StartTeamSession()
		{
			// The listeners read the events when they fire, so subscriptions made later still
			// receive them.
			claimListener = (sender, activity) => TeamMemberClaim?.Invoke(sender, activity);
			menuChangeListener = (sender, items) => TeamMemberMenuItemChange?.Invoke(sender, items);
			paused = false;
		}

		public void EndTeamSession()
		{
			// The release runs before the listeners are cleared so its notification can still go
			// out.
			ReleaseAllMembers();
			claimListener = null;
			menuChangeListener = null;
		}

		public void PauseTeam()
		{
			paused = true;
		}

		public void ResumeTeam()
		{
			paused = false;
		}

		public void SetMemberSlot(int teamActivityId)
		{
			lock (syncRoot)
			{
				// A new slot drops the activity and menu item without notifying, and the maximum
				// expiration lets any later menu item through.
				memberSlot = teamActivityId;
				currentActivity = null;
				myMenuItem = null;
				MyMenuItemExpiration = DateTime.MaxValue;
			}
		}

		/// <summary>
		/// Claimed means an activity for this project id whose status is not None, whoever holds
		/// it.
		/// </summary>
		public bool IsMemberClaimed(int teamActivityId)
			=> currentActivity != null && currentActivity.ProjectId == teamActivityId && currentActivity.TeamActivityStatus != TeamActivityStatus.None;

		/// <summary>
		/// True when unclaimed or when the claim carries this instance's fingerprint.
		/// </summary>
		public bool CanReleaseMember(int teamMemberActivityId)
			=> !IsMemberClaimed(teamMemberActivityId) || currentActivity.ActionFingerprint == myFingerprint;

		public void ReleaseAllMembers()
		{
			lock (syncRoot)
			{
				// Only this instance's own activity is released; another member's claim stays.
				if (currentActivity == null || currentActivity.ActionFingerprint != myFingerprint)
					return;
				// The activity is kept with status None rather than dropped, so the next Claim
				// reuses its id and CreatedOn.
				currentActivity.TeamActivityStatus = TeamActivityStatus.None;
				currentActivity.ModifiedOn = DateTime.Now;
			}
			if (IsTeamMemberActive)
				claimListener(this, currentActivity);
		}

		public void NotifyMenuChanged()
		{
			// The item is published only while its LastUpdateOn is not later than
			// MyMenuItemExpiration; otherwise an empty set goes out.
			IEnumerable<TeamWorkMenuItemDto> items = myMenuItem == null || myMenuItem.LastUpdateOn > MyMenuItemExpiration
				? Array.Empty<TeamWorkMenuItemDto>()
				: new[] { myMenuItem };
			// The fingerprints are recorded even when no listener is called.
			LastMemberMenuItemFingerPrints = items.Select(item => item.ActionFingerprint).ToArray();
			if (IsTeamMemberActive && HasMenuChangeHandlers)
				menuChangeListener(this, items);
		}

		public TeamActivityDto GetCurrentActivity()
			=> currentActivity;

		/// <summary>
		/// Claims the member's project for the activity; a claim held by another member stays.
		/// </summary>
		internal bool Claim(TeamActivityStatus status, string userName)
		{
			lock (syncRoot)
			{
				// Fails without a slot, or while another instance holds an activity with a status
				// other than None.
				if (memberSlot == null || !IsClaimAllowed)
					return false;
				var now = DateTime.Now;
				// Id and CreatedOn carry over from the previous activity, so a second claim
				// updates the same activity and moves only ModifiedOn to now.
				currentActivity = new TeamActivityDto { TeamActivityId = currentActivity?.TeamActivityId ?? Guid.NewGuid(), ProjectId = memberSlot.Value, ActionByUser = userName, ActionFingerprint = myFingerprint, CreatedOn = currentActivity?.CreatedOn ?? now, ModifiedOn = now, TeamActivityStatus = status };
			}
			if (IsTeamMemberActive)
				claimListener(this, currentActivity);
			return true;
		}

		internal void SetMenuItem(MenuItemType menuItem, string userName)
		{
			// The menu item keeps its activity id across updates; without a slot it is tied to
			// project 0.
			lock (syncRoot)
				myMenuItem = new TeamWorkMenuItemDto { TeamMenuItemActivityId = myMenuItem?.TeamMenuItemActivityId ?? Guid.NewGuid(), ProjectId = memberSlot ?? 0, MenuItem = menuItem, ActionByUser = userName, ActionFingerprint = myFingerprint, LastUpdateOn = DateTime.Now };
			NotifyMenuChanged();
		}
	}
}
