using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The users of the database: the login lookups and the current user's level and rights.
    /// </summary>
    public interface IUserService
    {
        ApplicationLevel CurrentApplicationLevel { get; }

        ApplicationLevel ApplicationLevel { get; }

        User GetLoginUserByWindowsUserName(string userName);

        User GetLoginUserByUserName(string userName, string password);

        User GetByUserName(string userName);

        User GetByUserNameAndPassword(string userName, string password);

        void SetUser(User user);

        void RestoreUserOriginalState();

        bool UserCanModify(UserPermission permission);

        bool HasPermission(UserPermission permission);

        /// <summary>
        /// The level of the screen shown, under the name of its menu.
        /// </summary>
        void SetDefaultApplicationLevel(ApplicationLevel applicationLevel, string name);

        /// <summary>
        /// False once the logged-in user is no longer in the store.
        /// </summary>
        bool UserExists();

        /// <summary>
        /// The logged-in user's profile permissions as stored (names or numbers, separated).
        /// </summary>
        string LatestPermissions { get; }

        /// <summary>
        /// The stored permissions as a list, with the entry of items that need no permission.
        /// </summary>
        List<UserPermission> SetPermissionsForAnonymUser(string permissions);

        /// <summary>
        /// The name of the area a permission belongs to, for the messages that tell a permission is missing.
        /// </summary>
        string GetModuleByUserPermission(UserPermission permission);
    }
}
