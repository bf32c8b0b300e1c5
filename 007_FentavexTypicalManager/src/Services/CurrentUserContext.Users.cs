/*
 * Keeps the login state in the data context's LoggedIn record: global id, oid, user name and both
 * permission lists. It finds and creates users through the unit of work and answers permission
 * checks. The readOnly flag hides user permissions without removing them from the list.
 * SetLoggedInUserFresh rebuilds the login from a user while keeping the module permissions.
 * ResetUsers clears the record, and an oid of 0 marks that nobody is logged in.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The logged-in user, the users of the database and the permissions of the login.
    /// </summary>
    internal partial class CurrentUserContext
    {
        /// <summary>
        /// Static, so it is created once per process and shared by every instance.
        /// </summary>
        private static readonly Guid applicationId = Guid.NewGuid();
        private bool readOnly;

        public Guid ApplicationId => applicationId;

        public ApplicationLevel Level => CurrentApplicationLevel;

        /// <summary>
        /// The entry assembly can be null, and then the product name from AssemblyInfoReader is
        /// used.
        /// </summary>
        public string ApplicationName => Assembly.GetEntryAssembly()?.GetName().Name ?? new AssemblyInfoReader().ProductName;

        public string ApplicationVersion => new AssemblyInfoReader().ApplicationVersion;

        public List<ModulePermission> ModulePermissions => ModulePermissions2;

        /// <summary>
        /// Empty while the login is read-only.
        /// </summary>
        public List<UserPermission> UserPermissions => readOnly ? new List<UserPermission>() : UserPermissions2;

        public void SetLevel(ApplicationLevel applicationLevel, string ApplicationLevelCustom)
        {
            serviceContainer.DataContext.ApplicationLevel = applicationLevel;
        }

        /// <summary>
        /// InTransaction lets the search also see users changed but not yet committed in the unit
        /// of work. The result is null when no user has that id.
        /// </summary>
        public string GetUserName(Guid fromLibraryUserNo)
            => SessionUnitOfWork.FindObject<User>(PersistentCriteriaEvaluationBehavior.InTransaction, CriteriaOperator.Parse("GlobalId = ?", fromLibraryUserNo))?.UserName;

        /// <summary>
        /// True only for an enabled user other than the one logged in.
        /// </summary>
        public bool IsUserAllowed(User excludedUser)
            => excludedUser != null && excludedUser.Enabled && excludedUser.Oid != serviceContainer.DataContext.LoggedIn.UserId;

        public bool HasUserPermission(UserPermission userPermission) => UserPermissions.Contains(userPermission);

        public bool HasModulePermission(ModulePermission requirement) => ModulePermissions2.Contains(requirement);

        /// <summary>
        /// Unknown asks for no module; any other module must be among the login's module permissions.
        /// </summary>
        public bool HasPermission(ModulePermission permission) => permission == ModulePermission.Unknown || HasModulePermission(permission);

        /// <summary>
        /// A null validation result counts as valid; only a critical result makes the licence
        /// invalid.
        /// </summary>
        public bool IsLicenseValid()
        {
            var result = ServiceLocator.Get<ITMLicenseManager>().ValidateLicense();
            return result == null || !result.IsCritical;
        }

        /// <summary>
        /// Users are managed only by those who may manage users; anyone may reach their own user.
        /// </summary>
        public bool CanAccessUser(IUser user)
            => user is User entity && (entity.Oid == serviceContainer.DataContext.LoggedIn.UserId || HasUserPermission(UserPermission.System_Users));

        public User FindUser(string name)
            => SessionUnitOfWork.FindObject<User>(PersistentCriteriaEvaluationBehavior.InTransaction, CriteriaOperator.Parse("UserName = ?", name));

        /// <summary>
        /// The password is compared with the stored Password exactly as given.
        /// </summary>
        public User FindUserByCredentials(string name, string password)
            => SessionUnitOfWork.FindObject<User>(PersistentCriteriaEvaluationBehavior.InTransaction, CriteriaOperator.Parse("UserName = ? And Password = ?", name, password));

        public void SaveUser(User user)
        {
            serviceContainer.DataService.CommitAll(user.Session as UnitOfWork);
        }

        public void ResetUsers()
        {
            // An empty Id and a UserId of 0 mark the state with no user logged in, which
            // ReloadUsers checks.
            var loggedIn = serviceContainer.DataContext.LoggedIn;
            loggedIn.Id = Guid.Empty;
            loggedIn.UserId = 0;
            loggedIn.UserName = null;
            loggedIn.ModulePermissionList.Clear();
            loggedIn.UserPermissionList.Clear();
        }

        /// <summary>
        /// The logged-in user read again, with the permissions its profile now gives.
        /// </summary>
        public void ReloadUsers()
        {
            var userId = serviceContainer.DataContext.LoggedIn.UserId;
            // Nothing is reloaded when nobody is logged in. A user deleted meanwhile makes GetUser
            // return null, which leaves the login empty.
            if (userId != 0)
                SetLoggedInUserFresh(GetUser(userId));
        }

        /// <summary>
        /// New users start enabled and stay unsaved until SaveUser commits their session.
        /// </summary>
        public User CreateUser() => new User(SessionUnitOfWork) { Enabled = true };

        public User CreateUserWithPassword(string name, string password)
        {
            var user = CreateUser();
            user.UserName = name;
            user.Name = name;
            user.Password = password;
            return user;
        }

        /// <summary>
        /// Lifts read-only as well as clearing the login.
        /// </summary>
        public void ClearSession()
        {
            ResetUsers();
            readOnly = false;
        }

        public void GrantModulePermission(ModulePermission requirement)
        {
            // Keeps the list free of duplicates.
            if (!ModulePermissions2.Contains(requirement))
                ModulePermissions2.Add(requirement);
        }

        public void SetReadOnly(bool force)
        {
            readOnly = force;
        }

        /// <summary>
        /// GetObjectByKey returns null when no user has this oid.
        /// </summary>
        public User GetUser(int userOid) => SessionUnitOfWork.GetObjectByKey<User>(userOid);

        /// <summary>
        /// The user read afresh; the licence's module permissions stay, from the licence's login to the session's end.
        /// </summary>
        public void SetLoggedInUserFresh(User user)
        {
            // A snapshot of ModulePermissions2 is taken before ResetUsers clears the logged-in
            // lists, then added back.
            var modules = new List<ModulePermission>(ModulePermissions2);
            ResetUsers();
            ModulePermissions2.AddRange(modules);
            // A null user leaves the login empty but keeps the module permissions.
            if (user == null)
                return;
            var loggedIn = serviceContainer.DataContext.LoggedIn;
            loggedIn.Id = user.GlobalId;
            loggedIn.UserId = user.Oid;
            loggedIn.UserName = user.UserName;
            // A user without a profile, or whose profile has no permission text, gets no user
            // permissions.
            loggedIn.UserPermissionList.AddRange(ParsePermissions(user.UserProfile?.UserPermissions));
        }

        /// <summary>
        /// A profile keeps its permissions as names or numbers separated by semicolons or commas.
        /// </summary>
        internal static IEnumerable<UserPermission> ParsePermissions(string permissions)
        {
            // Example: "System_Users; 3,,x" splits into three entries and yields System_Users and
            // the value 3, while x is skipped. TryParse also accepts a number that no member has,
            // and it matches names case-sensitively.
            foreach (var text in (permissions ?? string.Empty).Split(new[] { ';', ',' }, StringSplitOptions.RemoveEmptyEntries))
                if (Enum.TryParse(text.Trim(), out UserPermission permission))
                    yield return permission;
        }
    }
}
