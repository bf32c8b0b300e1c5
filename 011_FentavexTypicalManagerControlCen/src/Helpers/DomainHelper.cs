/*
 * Forwards a GroupPrincipal's group lookup and Guid through IDomainHelper, using explicit
 * implementations so callers reach them only through that interface.
 */
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Interfaces;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Helpers
{
	internal class DomainHelper : IDomainHelper
	{
		IEnumerable<Principal> IDomainHelper.GetGroups(GroupPrincipal groupPrincipal)
		{
			return groupPrincipal.GetGroups();
		}

		System.Guid? IDomainHelper.GetGuid(GroupPrincipal groupPrincipal)
		{
			// A null Guid passes straight through.
			return groupPrincipal.Guid;
		}
	}
}
