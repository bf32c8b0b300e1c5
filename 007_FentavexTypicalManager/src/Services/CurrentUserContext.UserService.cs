/*
 * Maps the IUserService and IAssemblyHandlerController members onto CurrentUserContext's own
 * members. Windows-name and plain user-name lookups both match the user name alone, while the
 * password overloads use FindUserByCredentials.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services
{
    internal partial class CurrentUserContext : IUserService, IAssemblyHandlerController
    {
        public Interface.BusinessLayer.Enum.ApplicationLevel ApplicationLevel => CurrentApplicationLevel;

        public User GetLoginUserByWindowsUserName(string userName) => FindUser(userName);

        public User GetLoginUserByUserName(string userName, string password) => FindUserByCredentials(userName, password);

        public User GetByUserName(string userName) => FindUser(userName);

        public User GetByUserNameAndPassword(string userName, string password) => FindUserByCredentials(userName, password);

        /// <summary>
        /// Rebuilds the login state from this user, keeping the current module permissions.
        /// </summary>
        public void SetUser(User user) => SetLoggedInUserFresh(user);

        /// <summary>
        /// Read-only is lifted before the reload, so the user's permissions come back into view.
        /// </summary>
        public void RestoreUserOriginalState()
        {
            readOnly = false;
            ReloadUsers();
        }

        /// <summary>
        /// Goes through UserPermissions, so every permission is refused while the login is
        /// read-only.
        /// </summary>
        public bool UserCanModify(UserPermission permission) => HasUserPermission(permission);

        public void SetDefaultApplicationLevel(Interface.BusinessLayer.Enum.ApplicationLevel applicationLevel, string name) => SetLevel(applicationLevel, name);

        public string Version => ApplicationVersion;
    }
}
