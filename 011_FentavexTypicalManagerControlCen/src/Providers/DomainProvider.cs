using System.Collections.Generic;
using System.DirectoryServices.AccountManagement;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using MoreLinq;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Helpers;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Interfaces;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Providers
{
    /// <summary>
    /// A 'plugin' for the Security Identifiers which are used to authenticate an user/group stored on an windows domain.
    /// It uses the Active Directory of the domain to find the required information.
    /// </summary>
    public class DomainProvider : IDomainProvider
    {
        private readonly IDomainHelper fDomainHelper;
        /// <summary>
        /// Shared instance; it can be replaced through the internal setter and is cleared when the
        /// domain is not reachable.
        /// </summary>
        static IDomainProvider fInstance;

        internal DomainProvider(IDomainHelper domainHelper)
        {
            fDomainHelper = domainHelper;
            // Without a reachable domain the constructor still succeeds and DomainName stays null.
            try
            {
                using (var domain = Domain.GetCurrentDomain())
                {
                    DomainName = domain.Name;
                }
            }
            catch
            {
                //do nothing
            }
        }

        public static IDomainProvider Instance
        {
            get
            {
                // Lazily creates the instance again after ResetInstance, so a later call can pick
                // up a domain that became reachable.
                return fInstance ?? (fInstance = new DomainProvider(new DomainHelper()));
            }
            internal set
            {
                fInstance = value;
            }
        }

        static void ResetInstance()
        {
            fInstance = null;
        }

        internal string DomainName { get; private set; }

        public bool HasDomainConnection()
        {
            try
            {
                Domain.GetCurrentDomain();
                return true;
            }
            catch
            {
                // Drops the shared instance so the next access to Instance rebuilds it and reads
                // the domain name again.
                ResetInstance();
                return false;
            }
        }

        /// <summary>
        ///     Searches the user's domain for a group with the specified SID.
        /// </summary>
        /// <param name="sid">The SID.</param>
        /// <returns>The matching GroupPrincipal or null if there was not one found.</returns>
        public GroupPrincipal FindGroupBySid(string sid)
        {
            if (!HasDomainConnection())
                return null;
            // This context is not disposed, unlike in the user lookups, because the returned group
            // is still used afterwards.
            var result = GroupPrincipal.FindByIdentity(new PrincipalContext(ContextType.Domain, DomainName),
                IdentityType.Sid, sid);
            return result;
        }

        /// <summary>
        ///     Gets the SID from a user.
        /// </summary>
        /// <param name="username">The username.</param>
        /// <returns>The SID of the user.</returns>
        public string GetSidFromUser(string username)
        {
            var userPrincipal = FindUserByName(username);
            // Returns null both when no domain is reachable and when the user is not found.
            return userPrincipal?.Sid.Value;
        }

        /// <summary>
        /// Searches the user's domain for a user with the specified username
        /// (The SAMAccountName-Property of the UserPrincipal object in the AD).
        /// </summary>
        /// <param name="userName">The UserName.</param>
        /// <returns>
        /// Returns a value of UserPrincipal or null if there was not one found.
        /// </returns>
        public UserPrincipal FindUserByName(string userName)
        {
            if (!HasDomainConnection())
                return null;
            using (var ctx = new PrincipalContext(ContextType.Domain, DomainName))
            {
                return UserPrincipal.FindByIdentity(ctx, IdentityType.SamAccountName, userName);
            }
        }

        /// <summary>
        ///     Searches the user's domain for a user with the specified SID.
        ///     (The SID-Property of the UserPrincipal object in the AD)
        /// </summary>
        /// <param name="sid">The SID.</param>
        /// <returns>
        /// The matching object of the <c>UserPrincial</c>-type or <c>null</c> if there was not one found.
        /// </returns>
        public UserPrincipal FindUserBySid(string sid)
        {
            if (!HasDomainConnection())
                return null;
            using (var ctx = new PrincipalContext(ContextType.Domain, DomainName))
            {
                return UserPrincipal.FindByIdentity(ctx, IdentityType.Sid, sid);
            }
        }

        public List<string> GetGroupNamesFromUserSid(string sid)
        {
            List<string> result = new List<string>();
            if (!HasDomainConnection())
                return result;
            // Uses the domain of the current Windows session rather than DomainName.
            using (PrincipalContext ctx = new PrincipalContext(ContextType.Domain, System.Environment.UserDomainName))
            using (PrincipalSearchResult<Principal> results = Principal.FindByIdentity(ctx, IdentityType.Sid, sid)?.GetGroups(ctx))
                GetGroups(results).DistinctBy(x => x.Guid).ForEach(sr => result.Add(System.Environment.UserDomainName + "\\" + sr.SamAccountName));
            return result;
        }

        public List<UserPrincipal> GetAllUsersInGroup(string sid)
        {
            // An empty SID or a missing domain gives an empty list instead of a search.
            if (sid.IsNullOrWhiteSpaceOrEmpty() || !HasDomainConnection())
                return new List<UserPrincipal>();
            using (var principalGroup = FindGroupBySid(sid))
            {
                // With true the member search follows nested groups, so only users remain after
                // the type filter.
                return principalGroup?.GetMembers(true).OfType<UserPrincipal>().ToList() ?? new List<UserPrincipal>();
            }
        }

        /// <summary>
        /// Descendant groups must be searched by using GetGroups() of each group.
        /// </summary>
        internal List<Principal> GetGroups(IEnumerable<Principal> principals)
        {
            return GetGroups(principals, new List<System.Guid>());
        }

        /// <summary>
        /// Recursive walk over group memberships; gatheredGroups is shared across the recursion so
        /// each group is visited once even when groups contain each other.
        /// </summary>
        List<Principal> GetGroups(IEnumerable<Principal> principals, IList<System.Guid> gatheredGroups)
        {
            List<Principal> result = new List<Principal>();
            if (principals == null || !principals.Any())
                return result;
            foreach (var principal in principals)
            {

                switch (principal)
                {
                    case GroupPrincipal group:
                        //iterations on local groups produces HUGE result sets, therefore just skip them for now
                        if (group.GroupScope == GroupScope.Local)
                            continue;
                        var groupGuid = fDomainHelper.GetGuid(group);
                        // A group without a Guid is skipped together with its parent groups.
                        if (groupGuid.HasValue && !gatheredGroups.Contains(groupGuid.Value))
                        {
                            gatheredGroups.Add(groupGuid.Value);
                            result.Add(group);
                            result.AddRange(GetGroups(fDomainHelper.GetGroups(group), gatheredGroups));
                        }
                        break;
                }
            }
            return result;
        }
    }
}
