/*
 * An ITeamActivityNotifier that starts with a new ServiceContainer and lock object, an empty set
 * of member menu fingerprints and a menu expiration of DateTime.MaxValue, and exposes settable
 * claim and menu-change handler properties.
 */
namespace Fentavex.TypicalManager.Services
{
	using System;
	using System.Collections.Generic;

	using Fentavex.TypicalManager.Interface.DataLayer;

	internal partial class TeamWorkMenuManager : SharedProjectCache<TeamWorkMenuManager, ITeamActivityNotifier>, ITeamActivityNotifier
	{
		private object syncRoot;
		private ServiceContainer serviceContainer;

		private TeamWorkMenuManager()
		{
			syncRoot = new object();
			serviceContainer = new ServiceContainer();
			LastMemberMenuItemFingerPrints = Array.Empty<Guid>();
			// MaxValue places the expiration after any real time until something sets a new value.
			MyMenuItemExpiration = DateTime.MaxValue;
		}

		private Guid[] LastMemberMenuItemFingerPrints { get; set; }

		private DateTime MyMenuItemExpiration { get; set; }

		public EventHandler<TeamActivityDto> TeamMemberClaim { get; set; }

		public EventHandler<IEnumerable<TeamWorkMenuItemDto>> TeamMemberMenuItemChange { get; set; }

		public bool HasClaimHandlers
			=> claimListener != null;

		public bool HasMenuChangeHandlers
			=> menuChangeListener != null;
	}
}
