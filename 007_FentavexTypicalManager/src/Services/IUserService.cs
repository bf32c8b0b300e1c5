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

        User GetLoginUserByWindowsUserName(string userName);

        User GetLoginUserByUserName(string userName, string password);

        User GetByUserName(string userName);

        User GetByUserNameAndPassword(string userName, string password);

        void SetUser(User user);

        void RestoreUserOriginalState();

        bool UserCanModify(UserPermission permission);
    }
}
