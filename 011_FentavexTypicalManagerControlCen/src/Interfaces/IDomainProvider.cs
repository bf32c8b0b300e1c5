/*
 * Defines lookups against a Windows domain through AccountManagement: finding users and groups by
 * name or SID, listing group names and members, and testing for a domain connection.
 */
using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Interfaces
{
    public interface IDomainProvider
    {
        UserPrincipal FindUserByName(string userName);
        UserPrincipal FindUserBySid(string sid);
        GroupPrincipal FindGroupBySid(string sid);
        List<string> GetGroupNamesFromUserSid(string sid);
        List<UserPrincipal> GetAllUsersInGroup(string sid);
        string GetSidFromUser(string username);

        bool HasDomainConnection();
    }
}
