using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Services
{
    /// <summary>
    /// This service is intended to simplify and provide uniform access to the functionalities.
    /// It contains all facade methods serving as a connection between the UserFactory and the GUI.
    /// </summary>
    public static class UserService
    {
        /// <summary>
        /// Retrieves all available users from the specific database and returns a list of all data needed to populate a GUI element.
        /// </summary>
        /// <param name="database">The specific database for which the users should be retrieved.</param>
        /// <returns>A list of all database users.</returns>
        public static BindingList<IUser> GetUsersInDatabase(string database)
        {
            return ControlCenterUserFactory.GetUsersInDatabase(database);
        }

        /// <summary>
        /// Retrieves all users from all databases.
        /// </summary>
        /// <returns>A binding list of all UserDatabasesDto.</returns>
        public static BindingList<UserDatabasesDto> GetAllUsers()
        {
            return ControlCenterUserFactory.GetAllUsers();
        }

        /// <summary>
        /// Retrieves the detail data of a single user.
        /// </summary>
        /// <param name="databaseName">The database in which the user shall be retrieved.</param>
        /// <param name="userName">The username of the specific user.</param>
        /// <returns>A database user with all properties being initialized.</returns>
        public static IDatabaseUser GetUserData(string userName, string databaseName)
        {
            return ControlCenterUserFactory.GetUserData(userName, databaseName);
        }

        /// <summary>
        /// Determines whether a username is existing on a local PC.
        /// Using the username instead of the SID this might actually 
        /// return false when the username exists on a different PC.
        /// With the SID this problem diminishes.
        /// </summary>
        /// <param name="username">The username to look up for.</param>
        /// <returns>
        /// <c>true</c> if the windows user exists; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsValidWindowsUsername(string username)
        {
            // Passes the name through to the user factory; see the summary above for why a name
            // lookup can miss a user on another PC.
            return ControlCenterUserFactory.IsValidWindowsUsername(username);
        }

        /// <summary>
        /// Determines whether the specified user is a Windows User.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <returns>
        /// <c>true</c> if the specified user is Windows user; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsWindowsUser(DatabaseUser user)
        {
            return ControlCenterUserFactory.IsWindowsUser(user);
        }

        /// <summary>
        /// The username is checked only within the given database, so the same name can exist in
        /// another database.
        /// </summary>
        public static bool CheckIfUserExists(string username, string databaseName)
        {
            return ControlCenterUserFactory.CheckIfUserExists(username, databaseName);
        }
        public static IUser CreateUser(NewUserDto args)
        {
            return ControlCenterUserFactory.CreateUser(args);
        }

        /// <summary>
        /// Convenience overload that packs the separate values into a NewUserDto and uses the DTO
        /// overload, so both paths create users the same way.
        /// </summary>
        public static IUser CreateUser(string username, string password, IDatabaseInformation database, IUserProfile userProfile, string displayName, string group = null)
        {
            return CreateUser(new NewUserDto { UserName = username, Password = password, Database = database, UserProfile = userProfile,
                DisplayName = displayName, Group =  group
            });
        }

        /// <summary>
        /// Copies a user as described by the given arguments.
        /// </summary>
        /// <param name="args">The information about the user to be copied.</param>
        /// <returns>The copied database user.</returns>
        public static DatabaseUser CopyUser(CopyUserDto args)
        {
           return ControlCenterUserFactory.CopyUser(args);
        }

        /// <summary>
        /// Edits a user in the database.
        /// </summary>
        /// <param name="databaseUser">The database user to be changed.</param>
        /// <returns>A string indicating the successful change of the user.</returns>
        public static string EditUser(IDatabaseUser databaseUser)
        {
            return ControlCenterUserFactory.EditUser(databaseUser);
        }

        /// <summary>
        /// Removes the user.
        /// </summary>
        /// <param name="user">The user.</param>
        /// <param name="database">The current database.</param>
        public static void RemoveUser(IUser user, IDatabaseInformation database)
        {
            ControlCenterUserFactory.RemoveUser(user, database);
        }

        /// <summary>
        /// Removes the users.
        /// </summary>
        /// <param name="users">The users.</param>
        /// <param name="database">The current database.</param>
        public static void RemoveUsers(IEnumerable<IUser> users, IDatabaseInformation database)
        {
            ControlCenterUserFactory.RemoveUsers(users,database);
        }

        /// <summary>
        /// Passing isEnabled as false disables the user; the returned string comes from the user
        /// factory.
        /// </summary>
        public static string EnableDisableUser(string database, IUser user, bool isEnabled)
        {
            return ControlCenterUserFactory.EnableDisableUser(database, user, isEnabled);
        }

        /// <summary>
        /// Returns the success flag, and the message is passed back through the out parameter.
        /// </summary>
        public static bool ExportUser(List<DatabaseUser> users, string fileName, string databaseName, out string message)
        {
            return ControlCenterUserFactory.ExportUser(users, fileName, databaseName, out message);
        }

        public static List<UserExportDto> ImportUser(IDatabaseInformation database, string fileName)
        {
            return ControlCenterUserFactory.ImportUser(database, fileName);
        }

        /// <summary>
        /// Adds a server login for the Windows group with the given SID; a database user for it is
        /// created separately below.
        /// </summary>
        public static bool AddWindowsGroupLogin(string sid)
        {
            return ControlCenterUserFactory.AddWindowsGroupLogin(sid);
        }

        /// <summary>
        /// Expects the group login to exist on the server, which AddWindowsGroupLogin creates.
        /// </summary>
        public static bool CreateWindowsGroupDatabaseAuthentication(string databaseName, string sid)
        {
            return ControlCenterUserFactory.CreateWindowsGroupDatabaseAuthentication(databaseName, sid);
        }
    }
}
