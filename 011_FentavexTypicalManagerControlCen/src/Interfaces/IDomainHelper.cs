/*
 * Declares Active Directory helpers for a group principal: listing related principals, and reading
 * its Guid, which may be null.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Interfaces
{
    internal interface IDomainHelper
    {
        IEnumerable<Principal> GetGroups(GroupPrincipal groupPrincipal);
        Guid? GetGuid(GroupPrincipal groupPrincipal);
    }
}
