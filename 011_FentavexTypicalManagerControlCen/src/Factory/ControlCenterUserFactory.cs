/*
 * Manages Control Center users across Typical Manager databases: listing, creating, copying,
 * editing, enabling, deleting, exporting and importing them. Repositories and the unit of work
 * come from the static override properties when they are set, and otherwise from
 * DatabaseDataFactory for the named database. Every change is written with CommitChanges on that
 * unit of work. Creating a user first provisions SQL Server access when the name resolves to a
 * Windows SID, then stores the user, reloads it by name and links a WindowsUser record, and
 * optionally a WindowsGroup, to the stored Oid. Copying reuses CreateUser and then copies settings
 * from the source user.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices.AccountManagement;
using System.Linq;
using MoreLinq;
using Ninject;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Mappers;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Providers;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using FentavexUtils;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory
{
    internal static class ControlCenterUserFactory
    {
        #region Properties (3)

        /// <summary>
        /// When set, this repository is returned for every database name instead of the one from
        /// the database's unit of work.
        /// </summary>
        internal static IUserDataRepository UserRepository { get; set; }

        /// <summary>
        /// Like UserRepository, these overrides, when set, replace the per-database Windows user
        /// and group repositories for all database names.
        /// </summary>
        internal static IWindowsUserDataRepository WindowsUserRepository { get; set; }
        internal static IWindowsGroupDataRepository WindowsGroupUserRepository { get; set; }

        #endregion Properties

        internal static IUserDataRepository GetUserRepository(string database)
        {
            // Uses the override if present; otherwise the user repository of the named database's
            // unit of work, or null if no unit of work is returned.
            return UserRepository ?? GetDataUnitOfWork(database)?.UserDataRepository;
        }

        private static IWindowsGroupDataRepository GetWindowsGroupUserRepository(string database)
        {
            return WindowsGroupUserRepository ?? GetDataUnitOfWork(database).WindowsGroupDataRepository;
        }

        private static IWindowsUserDataRepository GetWindowsUserRepository(string database)
        {
            return WindowsUserRepository ?? GetDataUnitOfWork(database).WindowsUserDataRepository;
        }

        /// <summary>
        /// When set, all lookups and CommitChanges calls go to this single unit of work regardless
        /// of the database name passed in.
        /// </summary>
        internal static IDatabaseUnitOfWork DataUnitOfWork { get; set; }
        private static IDatabaseUnitOfWork GetDataUnitOfWork(string database)
        {
            return DataUnitOfWork ?? DatabaseDataFactory.GetDataUnitOfWork(database);
        }

        /// <summary>
        /// Merges users from all databases at or above the minimum version into one entry per user
        /// name, compared case-insensitively. For example, "anna" in DB1 and "ANNA" in DB2 give one
        /// entry whose User is the DB1 instance and whose Databases are DB1 and DB2.
        /// </summary>
        internal static BindingList<UserDatabasesDto> GetAllUsers()
        {
            var users = new List<IUser>();
            var tmDatabases = DatabaseDataFactory.GetTypicalManagerDatabases();
            foreach (var database in tmDatabases)
            {
                // Databases below the configured minimum version are skipped and contribute no
                // users.
                if (database.Version < ControlCenterConfiguration.Database.MinimumVersion) continue;
                users.AddRange(GetUsersInDatabase(database.Name));
            }

            var dbUsers = users.Cast<DatabaseUser>().ToList();
            var list = new BindingList<UserDatabasesDto>();
            // DistinctBy keeps the first user seen for each upper-cased name, so the entry's User
            // comes from the earliest database in enumeration order.
            foreach (var user in users.DistinctBy(user => user.UserName.ToUpper()))
            {
                var userDatabases = new UserDatabasesDto
                {
                    User = user as IDatabaseUser
                };
                var databaseList = new List<IDatabaseInformation>();

                dbUsers.Where(u => string.Equals(u.UserName, user.UserName, StringComparison.CurrentCultureIgnoreCase))
                    .Select(u => u.DatabaseName).ToList().ForEach(x =>
                    {
                        // Each database name is resolved back to its information object by exact
                        // name match against a fresh database list.
                        databaseList.Add(DatabaseDataFactory.GetTypicalManagerDatabases().First(y => y.Name == x.ToString()));
                    });

                userDatabases.Databases = databaseList;
                list.Add(userDatabases);
            }

            return list;
        }

        internal static  BindingList<IUser> GetUsersInDatabase(string database)
        {
            try
            {
                // Loads every stored user of the database and maps each to a business entity
                // carrying the database name.
                return new BindingList<IUser>(UserMapper.ToBusinessEntity(GetUserRepository(database).FindAll(), database).ToList<IUser>());
            }
            catch (DevExpress.Xpo.DB.Exceptions.SchemaCorrectionNeededException e)
            {
                // A database whose schema still lacks the SequenceNumber update yields an empty
                // list instead of failing, so GetAllUsers can continue with the other databases.
                // Any other schema error is rethrown.
                if (e.Message.Contains("Schema needs to be updated") && e.Message.Contains("SequenceNumber"))
                {
                    return new BindingList<IUser>();
                }
                throw;
            }
        }

        internal static IDatabaseUser GetUserData(string userName, string databaseName)
        {
            var repository = GetUserRepository(databaseName);
            // Returns null when no repository can be obtained, and also when no user has exactly
            // this name.
            if (repository == null) return null;
            var user = repository.Get(x => x.UserName == userName);
            return user == null ? null : UserMapper.ToBusinessEntity(user, databaseName);
        }
        internal static DatabaseUser GetUserDataByOid(Int32 oid, string databaseName)
        {
            return UserMapper.ToBusinessEntity(GetUserRepository(databaseName).GetByOid(oid), databaseName);
        }

        internal static bool ContainsUserName(string databaseName, string userName)
        {
            // SingleOrDefault throws if more than one stored user has this name.
            return GetUserRepository(databaseName).Find(x => x.UserName == userName).SingleOrDefault() != null;
        }

        internal static IUser CreateUser(NewUserDto data)
        {
            // The password is normalised to an empty string; the user name and profile name are
            // required.
            Throw.IfNullOrWhiteSpace(data.UserName, "InputRequiredFieldUserName".GetControlCenterResource());
            data.Password = data.Password ?? string.Empty;
            Throw.IfNull(data.UserProfile, "Input_RequiredField".GetControlCenterResource());
            Throw.IfNullOrWhiteSpace(data.UserProfile.Name, "Input_RequiredField".GetControlCenterResource());

            var repository = GetUserRepository(data.Database.Name);
            var tmUser = repository.Find(x => x.UserName == data.UserName).SingleOrDefault();
            // An existing user with this name is returned unchanged unless a group was requested,
            // in which case creation is refused with an exception.
            if (tmUser != null)
            {
                if (data.Group.IsNotNullOrWhiteSpace()) throw new InvalidOperationException("UserAlreadyExists".GetControlCenterResource());
                return tmUser;
            }

            // Provisions SQL Server login and database access for Windows names; this may throw,
            // and any returned text is a warning about missing SQL access.
            data.AccessValidationMessage = CreateWindowsAuthUser(data.UserName, data.Password, data.Database.Name);
            var user = new DatabaseUser(data.Database.Name)
            {
                UserName = data.UserName,
                Password = data.Password,
                Name = data.DisplayName,
                UserProfile = new DatabaseUserProfile(data.UserProfile, data.Database.Name)
            };
            // System users are stored as fixed system accounts, which EnableDisableUser later
            // refuses to change.
            if (data is NewSysUserDto)
            {
                user.IsFixed = true;
                user.SystemAccount = true;
            }

            repository.Add(user);
            // The commit must happen before the reload below, so that GetUserData returns the
            // stored row with its Oid. SaveWindowsUser links the Windows record to that Oid; the
            // unsaved in-memory user is still the one returned.
            GetDataUnitOfWork(data.Database.Name).CommitChanges();
            AddUserToBindingList(user, data.Database.Users, data.Database.Name);
            var databaseUser = GetUserData(data.UserName, data.Database.Name);
            SaveWindowsUser(databaseUser, data.Database.Name, data.Group);
            return user;
        }

        internal static void AddUserToBindingList(IUser user, BindingList<IUser> list, String databaseName)
        {
            // Adds the user only if the list is non-null and holds no entry with the same user
            // name, compared case-sensitively.
            if (list != null && list.All(x => x.UserName != user.UserName))
            {
                // An Oid of -1 makes this re-read the user by name from the repository; any other
                // Oid is mapped directly.
                if (((IFentavexOid)user).Oid == -1) list.Add(GetUserData(user.UserName, databaseName) as DatabaseUser);
                else list.Add(UserMapper.ToBusinessEntity(user, databaseName));
            }
        }

        internal static void RemoveUsers(IEnumerable<IUser> users, IDatabaseInformation database)
        {
            foreach (var user in users) RemoveUser(user, database);
        }

        internal static void RemoveUser(IUser user, IDatabaseInformation database)
        {
            // The user row and its linked WindowsUser row (matched on UserId) are deleted in one
            // commit, after which the user is removed from the database's in-memory list if there
            // is one.
            GetUserRepository(database.Name).Delete(user);
            //Code to delete windowsuser
            var windowsUser = GetWindowsUserRepository(database.Name).Get(x => x.UserId == user.Oid);
            if (windowsUser != null) { GetWindowsUserRepository(database.Name).Delete(windowsUser); }
            GetDataUnitOfWork(database.Name).CommitChanges();
            database.Users?.Remove(user);
        }
        internal static string CreateWindowsAuthUser(string userName, string password, String database)
        {
            // Non-Windows names use SQL authentication and need no server provisioning, so an
            // empty message is returned.
            if (GetAuthenticationMode(userName) != AuthenticationMode.Windows) return string.Empty;
            var databaseService = new DatabaseService();
            var errorMessage = string.Empty;
            // Steps run in order: resolve the SID, ensure a server login, check the
            // db_typicalmanager role, ensure a database user. The first failure decides the
            // outcome. If a login or database user cannot be created and the caller is not
            // sysadmin, a warning is returned instead of an exception, so the Typical Manager user
            // can still be stored without SQL access.
            var strSid = DomainProvider.Instance.GetSidFromUser(userName);
            if (strSid.IsNullOrWhiteSpace()) errorMessage = "InvalidWindowsUser".GetControlCenterResource();
            else if (!CreateWindowsServerAuthentication(password, strSid))
            {
                if (!DataAccessFactoryDatabases.IsSysAdmin()) return "UserPossibleWithoutSqlAccessCreated".GetControlCenterResource();
                errorMessage = "CreateWindowsAuthenticationFailed".GetControlCenterResource();
            }
            else if (!databaseService.CheckIfDatabaseHasRole(database, "db_typicalmanager")) errorMessage = "TypicalManagerRoleNotFound".GetControlCenterResource();
            else if (!CreateWindowsDatabaseAuthentication(database, userName, strSid))
            {
                if (!DataAccessFactoryDatabases.IsSysAdmin()) return "UserPossibleWithoutSqlAccessCreated".GetControlCenterResource();
                errorMessage = "FailedToCreateDatabaseUser".GetControlCenterResource();
            }
            if (errorMessage.IsNotNullOrWhiteSpace()) throw new InvalidOperationException(errorMessage);
            return string.Empty;
        }

        internal static bool AddWindowsGroupLogin(string sid)
        {
            // Short-circuits: no login is created if the group login already exists or the group
            // is already in a Typical Manager group.
            return DatabaseDataFactory.SqlRepository.WindowsGroupExist(sid) ||
                   DatabaseDataFactory.SqlRepository.WindowsGroupInTMGroup(sid) ||
                   DatabaseDataFactory.SqlRepository.CreateGroupLogin(sid);
        }

        internal static bool CreateWindowsGroupDatabaseAuthentication(string databaseName, string sid)
        {
            var databaseService = new DatabaseService();
            var databaseRepository = databaseService.GetDatabaseRepository(databaseName);
            return databaseRepository.WindowsGroupExist(sid) ||
                   databaseRepository.WindowsGroupInTMGroup(sid) ||
                   databaseRepository.CreateWindowsDatabaseGroup(sid);
        }

        private static bool CreateWindowsServerAuthentication(string password, string sid)
        {
            // Succeeds without creating anything if a login for the SID already exists or it is
            // covered by a Typical Manager group login; otherwise a server login is created.
            return DatabaseDataFactory.SqlRepository.WindowsLoginExist(sid) ||
                   DatabaseDataFactory.SqlRepository.WindowsLoginInTMGroup(sid) ||
                   DatabaseDataFactory.SqlRepository.CreateWindowsServerLogin(sid, password);
        }

        private static bool CreateWindowsDatabaseAuthentication(string databaseName, string username, string sid)
        {
            var databaseService = new DatabaseService();
            var databaseRepository = databaseService.GetDatabaseRepository(databaseName);
            // An existing database user is only added to the db_typicalmanager role; otherwise
            // membership through a Typical Manager group is accepted before a new database user is
            // created.
            if (databaseRepository.WindowsUserExist(username))
            {
                return databaseRepository.AddWindowsUserToDatabase(username, "db_typicalmanager");
            }
            return databaseRepository.WindowsUserInTMGroup(username, sid) ||
                   databaseRepository.CreateWindowsDatabaseUser(username);
        }

        private static AuthenticationMode GetAuthenticationMode(string userName)
        {
            return IsValidWindowsUsername(userName)
                ? AuthenticationMode.Windows
                : AuthenticationMode.SQL;
        }

        internal static bool IsValidWindowsUsername(string username)
        {
            // A name counts as a Windows user when the domain provider returns a non-null SID for
            // it.
            return username.IsNotNullOrWhiteSpace() && DomainProvider.Instance.GetSidFromUser(username) != null;
        }

        internal static string EditUser(IDatabaseUser databaseUser)
        {
            // Re-runs SQL provisioning before saving; its warning text is discarded, but a failure
            // still throws before the update happens.
            CreateWindowsAuthUser(databaseUser.UserName, databaseUser.Password, databaseUser.DatabaseName);
            var user = databaseUser as DatabaseUser;
            GetUserRepository(databaseUser.DatabaseName).Update(user);
            GetDataUnitOfWork(databaseUser.DatabaseName).CommitChanges();
            SaveWindowsUser(user, databaseUser.DatabaseName,String.Empty);
            return string.Empty;
        }

        private static void SaveWindowsUser(IDatabaseUser user, string database, string group)
        {
            // Does nothing for null or non-Windows users; a WindowsUser row is added only if the
            // user has a stored Oid and none exists yet for it, so existing rows are never
            // updated.
            if (user == null || !user.IsWindowsUser) return;
            var windowsUser = new WindowsUser
            {
                User = (DatabaseUser)user,
                Sid = user.Sid
            };
            if (group.IsNotNullOrWhiteSpace())
            {
                // The group value is resolved and stored as a WindowsGroup before it is linked to
                // the new WindowsUser.
                windowsUser.WindowsGroup = SaveWindowsGroup(group, database);
            }          
            if (windowsUser.User.Oid != -1)
            {
                var storedWindowsUser = DatabaseDataFactory.GetDataUnitOfWork(database).WindowsUserDataRepository.Get(x => x.UserId == windowsUser.User.Oid);
                if (storedWindowsUser == null)
                {
                    GetDataUnitOfWork(database).WindowsUserDataRepository.Add(windowsUser);
                    GetDataUnitOfWork(database).CommitChanges();
                }
            }           
        }

        internal static string EnableDisableUser(string database, IUser user, bool isEnabled)
        {
            var dbUser = user as DatabaseUser;
            // Entities that are not DatabaseUser, as well as fixed and system accounts, are not
            // changed and get a message; success returns an empty string.
            if (dbUser == null || dbUser.IsFixed || dbUser.SystemAccount) return "IsSystemAccountDisabled".GetControlCenterResource();
            dbUser.Enabled = isEnabled;
            GetUserRepository(database).Update(dbUser);
            GetDataUnitOfWork(database).CommitChanges();
            return string.Empty;
        }

        internal static bool ExportUser(List<DatabaseUser> users, string fileName, string databaseName, out string message)
        {
            var database = DatabaseDataFactory.GetTypicalManagerDatabases().FirstOrDefault(x => x.Name == databaseName);
            var exportData = new List<UserExportDto>();
            foreach (var user in users)
            {
                // Each exported entry carries the database version, the account fields, the
                // profile name and the user's settings.
                var settings = UserSettingsFactory.GetUserSettings(database.Name, user);
                var dto = new UserExportDto
                {
                    Version = database.Version,
                    UserName = user.UserName,
                    Name = user.Name,
                    Password = user.Password,
                    Profile = user.UserProfile.Name,
                    UserSettings = settings
                };
                exportData.Add(dto);
            }
            XmlSerializer<List<UserExportDto>>.Serialize(fileName, exportData);
            // With more than one user the message reports the user count, for example 3. Otherwise
            // it reports the number of settings exported for the single user.
            message = users.Count > 1
                ? string.Format("UsersExportSuccess".GetControlCenterResource(), users.Count)
                : string.Format("UserExportSuccess".GetControlCenterResource(), exportData[0].UserSettings.Count);
            return true;
        }

        internal static bool CheckIfUserExists(string username, string databaseName)
        {
            return GetUserRepository(databaseName).Find(x => x.UserName == username).Any();
        }

        internal static DatabaseUser CopyUser(CopyUserDto args)
        {
            Throw.IfNullOrWhiteSpace(args.UserName, "InputRequiredFieldUserName".GetControlCenterResource());
            Throw.IfNull(args.UserProfile, "InputRequiredFieldUserProfile".GetControlCenterResource());
            args.Password = args.Password ?? string.Empty;
            // Unlike CreateUser, copying refuses any existing name, whether or not a group is
            // given.
            if (GetUserRepository(args.Database.Name).Find(x => x.UserName == args.UserName).Any())
            {
                throw new InvalidOperationException("UserAlreadyExists".GetControlCenterResource());
            }
            args.AccessValidationMessage = CreateWindowsAuthUser(args.UserName, args.Password, args.Database.Name);
            return CreateBasedOnUser(args.User, args.UserName, args.Password, args.DisplayName, args.Database, args.UserProfile) as DatabaseUser;
        }

        internal static List<UserExportDto> ImportUser(IDatabaseInformation database, string fileName)
        {
            // Returns the entries read from the XML file; nothing is written to the database here.
            return XmlSerializer<List<UserExportDto>>.Deserialize(fileName);
        }

        private static WindowsGroup SaveWindowsGroup(string sid, string databaseName)
        {
            // The string is looked up as a group SID through the domain provider. A group row is
            // inserted only when no stored row has the same group name.
            var group = DomainProvider.Instance.FindGroupBySid(sid);
            var windowsGroup = new WindowsGroup
            {
                Group = group.Name,
                Sid = group.Sid.Value
            };
            if (GetWindowsGroupUserRepository(databaseName).Get(x => x.Group == group.Name) == null)
            {
                GetDataUnitOfWork(databaseName).WindowsGroupDataRepository.Add(windowsGroup);
                GetDataUnitOfWork(databaseName).CommitChanges();
            }
            // The group is re-read from the repository so that the returned object reflects the
            // stored row rather than the unsaved instance.
            windowsGroup = WindowsGroupMapper.ToBusinessEntity(
                   GetWindowsGroupUserRepository(databaseName).Get(x => x.Group == group.Name), databaseName);
            return windowsGroup;
        }

        internal static bool IsWindowsUser(IDatabaseUser user)
        {
            return IsWindowsUser(user, user.DatabaseName);
        }

        private static bool IsWindowsUser(IUser user, string databaseName)
        {
            var dbUser = user as DatabaseUser;
            // A new, unsaved DatabaseUser is replaced by its stored counterpart so that its Oid
            // can match WindowsUser.UserId.
            if (dbUser != null && dbUser.IsNew) user = GetUserData(user.UserName, databaseName);
            return GetWindowsUserRepository(databaseName).Find(x => x.UserId == user.Oid).Any();
        }

        private static IDatabaseUser CreateBasedOnUser(IUser user, string userName, string password, string displayName,
            IDatabaseInformation database, IUserProfile userProfile)
        {
            // Group is null, so CreateUser does not throw for an existing name; the user is then
            // reloaded so settings are copied onto the stored entity.
            CreateUser(new NewUserDto
            {
                UserName = userName,
                Password = password,
                Database = database,
                UserProfile = userProfile,
                DisplayName = displayName,
                Group = null
            });

            var dbUser = GetUserData(userName, database.Name);
            UserSettingsFactory.CopyUserSettings(user, dbUser);
            AddUserToBindingList(dbUser, database.Users, database.Name);
            return dbUser;
        }
    }
}
