/*
 * Manages one SQL Server database, found by name through the SMO server held by
 * DataAccessFactoryDatabases: its schema version, its Windows principals, and its first-time
 * setup. Domain lookups through DomainProvider turn user names or SIDs into "<current
 * domain>\<account>" names, which are then checked against or added to the database's users and
 * roles. The version is read with a plain SqlConnection switched to this database, while users,
 * roles and permissions go through the SMO objects. InitializeCreatedDatabase sets up a newly
 * created database in order: database options, the shared role, the admin application user, and
 * finally database users for the given server logins.
 */
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Data.SqlClient;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Providers;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Repositories
{
    using System.Collections.Generic;
    using System.DirectoryServices.AccountManagement;
    using System.Linq;
    using Factory;

    internal partial class DatabaseRepository : IDatabaseRepository
    {
        /// <summary>
        /// SMO handle for the database, used for its name, users, roles and grants.
        /// </summary>
        private readonly Database fDatabase;

        internal DatabaseRepository(string databaseName)
        {
            fDatabase = DataAccessFactoryDatabases.SqlServer.Databases[databaseName];
        }

        public Version GetDatabaseVersion()
        {
            // An empty database name yields null, which means the version is unknown.
            if (string.IsNullOrEmpty(fDatabase.Name))
                return null;

            using (SqlConnection conn = new SqlConnection(DataAccessFactoryDatabases.SqlServer.ConnectionContext.ConnectionString))
            {
                conn.Open();
                // The server connection string is not tied to this database, so the connection
                // switches to it before the version query runs.
                conn.ChangeDatabase(fDatabase.Name);
                using (var comm = new SqlCommand(SelectVersionSql(ApplicationSettingKey.DatabaseVersion), conn))
                {
                    using (SqlDataReader rdr = comm.ExecuteReader())
                    {
                        try
                        {
                            if (rdr.Read())
                                return new Version(rdr.GetString(0));
                        }
                        catch (Exception)
                        {
                            return new Version();
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Resolves the Windows user by account name before creating the database principal.
        /// </summary>
        public bool CreateWindowsDatabaseUser(string username)
        {
            return CreateWindowsDatabasePrincipal(username,
                (x) => DomainProvider.Instance.FindUserByName(x));
        }

        /// <summary>
        /// Groups are resolved by SID, not by name.
        /// </summary>
        public bool CreateWindowsDatabaseGroup(string sid)
        {
            return CreateWindowsDatabasePrincipal(sid,
                (x) => DomainProvider.Instance.FindGroupBySid(x));
        }

        /// <summary>
        /// Returns false only when the domain lookup finds nothing. Returns true after a successful
        /// create plus role membership, and also when the create fails with one of the two
        /// tolerated errors; those paths skip the role membership.
        /// </summary>
        private bool CreateWindowsDatabasePrincipal<TPrincipal>(string
            principalName, Func<string, TPrincipal> principalFunc)
            where TPrincipal : Principal
        {
            var principal = principalFunc(principalName);

            if (principal == null)
            {
                return false;
            }

            var userName = BuildUserDomainName(principal.SamAccountName);
            var user = new User(fDatabase, userName);

            try
            {
                user.Create();
            }
            catch (Exception e)
            {
                // Compares the message nested two InnerException levels down. Any other failure,
                // or an exception without that nesting, is rethrown.
                string errorMessage = e.InnerException?.InnerException?.Message;
                // The no-permission message is tolerated only when the current login is not
                // sysadmin.
                if (errorMessage == DatabaseErrorMessages.UserKnowUnderADifferentName ||
                    (!DataAccessFactoryDatabases.IsSysAdmin() && errorMessage == DatabaseErrorMessages.UserHasNoPermission))
                    return true;
                throw;
            }

            // Role membership is added only after the user was created here.
            fDatabase.Roles["db_typicalmanager"].AddMember(userName);

            return true;
        }

        /// <summary>
        /// Uses the domain of the running process, not the principal's own domain. For example,
        /// domain CORP and account jdoe give "CORP\jdoe".
        /// </summary>
        private string BuildUserDomainName(string samAccountName)
        {
            return $@"{Environment.UserDomainName}\{samAccountName}";
        }

        /// <summary>
        /// Returns true when any AD group name of the user, found by SID, is also the name of a
        /// database user. Returns false if the user or their group list cannot be found.
        /// </summary>
        public bool WindowsUserInTMGroup(string username, string sid)
        {
            var user = DomainProvider.Instance.FindUserBySid(sid);

            if (user == null)
            {
                return false;
            }

            var groups = DomainProvider.Instance.GetGroupNamesFromUserSid(user.Sid.Value);

            if (groups == null)
            {
                return false;
            }

            var users = fDatabase.Users;
            return groups.Any(group => users.Contains(group));
        }

        public bool WindowsGroupInTMGroup(string sid)
        {
            var group = DomainProvider.Instance.FindGroupBySid(sid);
            if (group == null)
            {
                return false;
            }
            // Passes the group's own SID to the same group-name lookup used for users, then
            // matches the names against database users.
            var adGroups = DomainProvider.Instance.GetGroupNamesFromUserSid(sid);
            if (adGroups == null)
            {
                return false;
            }

            var users = fDatabase.Users;
            return adGroups.Any(adGroup => users.Contains(adGroup));
        }

        /// <summary>
        /// Any exception, such as an unknown user or an unknown role name, is turned into false
        /// instead of being thrown.
        /// </summary>
        public bool AddWindowsUserToDatabase(string username, string role)
        {
            try
            {
                var user = DomainProvider.Instance.FindUserByName(username);
                var userName = BuildUserDomainName(user.SamAccountName);
                fDatabase.Roles[role].AddMember(userName);
                return true;
            }
            catch 
            {
                return false;
            }
        }

        /// <summary>
        /// Lists the names of all roles in the database, including built-in roles.
        /// </summary>
        public List<string> GetDatabaseRolesByName()
        {
            return fDatabase.Roles
                .Cast<DatabaseRole>()
                .Select(role => role.Name)
                .ToList();
        }

        /// <summary>
        /// Checks the database users for the domain-qualified name built from the account found in
        /// the domain.
        /// </summary>
        public bool WindowsUserExist(string username)
        {
            var user = DomainProvider.Instance.FindUserByName(username);
            if (user == null)
            {
                return false;
            }
            var userName = BuildUserDomainName(user.SamAccountName);
            return fDatabase.Users.Contains(userName);
        }

        /// <summary>
        /// Groups are stored as database users, so the check uses the Users collection here as
        /// well.
        /// </summary>
        public bool WindowsGroupExist(string sid)
        {
            var group = DomainProvider.Instance.FindGroupBySid(sid);
            if (group == null)
            {
                return false;
            }
            var groupName = BuildUserDomainName(group.SamAccountName);
            return fDatabase.Users.Contains(groupName);
        }

        /// <summary>
        /// The shared role is fetched or created before AddUsers, which needs it. A null or empty
        /// list skips adding users.
        /// </summary>
        public void InitializeCreatedDatabase(List<string> userNames)
        {
            SetDatabaseProperties(fDatabase);
            var tmRole = GetTypicalManagerDatabaseRole();

            CreateSysAdminUser();

            if (userNames != null && userNames.Any())
            {
                var server = DataAccessFactoryDatabases.SqlServer;
                AddUsers(userNames, server, tmRole);
            }
        }

        private void AddUsers(IEnumerable<string> userNames, Server server, DatabaseRole tmRole)
        {
            foreach (var userName in userNames)
            {
                // Each name must match an existing server login. Disabled logins, system logins
                // and the database owner, which is already mapped in the database, are skipped.
                var login = server.Logins[userName];

                if (login.IsDisabled || login.IsSystemObject || fDatabase.Owner == login.Name)
                    continue;

                // The user is added to the SMO collection and created on the server before it can
                // join the role.
                var user = new User(fDatabase, login.Name);
                fDatabase.Users.Add(user);
                user.Create();
                tmRole.AddMember(login.Name);
            }
        }

        /// <summary>
        /// Sets the options on the SMO object: the ANSI and related session defaults off, simple
        /// recovery, multi-user access and checksum page verification.
        /// </summary>
        private static void SetDatabaseProperties(Database database)
        {
            database.AnsiNullDefault = false;
            database.AnsiNullsEnabled = false;
            database.AnsiPaddingEnabled = false;
            database.AnsiWarningsEnabled = false;
            database.ArithmeticAbortEnabled = false;
            database.AutoClose = false;
            database.AutoCreateStatisticsEnabled = true;
            database.AutoShrink = false;
            database.AutoUpdateStatisticsEnabled = false;
            database.CloseCursorsOnCommitEnabled = false;
            database.LocalCursorsDefault = false;
            database.ConcatenateNullYieldsNull = false;
            database.NumericRoundAbortEnabled = false;
            database.QuotedIdentifiersEnabled = false;
            database.RecursiveTriggersEnabled = false;
            database.AutoUpdateStatisticsAsync = false;
            database.DateCorrelationOptimization = false;
            database.IsParameterizationForced = false;
            database.ReadOnly = false;
            database.RecoveryModel = RecoveryModel.Simple;
            database.UserAccess = DatabaseUserAccess.Multiple;
            database.PageVerify = PageVerify.Checksum;
        }

        /// <summary>
        /// Reuses the role when it exists, so calling this again creates no duplicate.
        /// </summary>
        private DatabaseRole GetTypicalManagerDatabaseRole()
        {
            if (fDatabase.Roles.Contains("db_typicalmanager"))
                return fDatabase.Roles["db_typicalmanager"];

            return CreateTypicalManagerDatabaseRole();
        }

        private DatabaseRole CreateTypicalManagerDatabaseRole()
        {
            var tmRole = new DatabaseRole(fDatabase, "db_typicalmanager");
            tmRole.Create();
            // Grants these permissions database-wide to the role, so every member gets them on all
            // objects in the database.
            var permissionSet = new DatabasePermissionSet(new[]
            {
                DatabasePermission.Authenticate,
                DatabasePermission.Execute,
                DatabasePermission.Insert,
                DatabasePermission.Select,
                DatabasePermission.Delete,
                DatabasePermission.Update
            });
            fDatabase.Grant(permissionSet, tmRole.Name);

            return tmRole;
        }

        private void CreateSysAdminUser()
        {
            // Reads the sysadmin profile through the data layer of this same database.
            IUserProfile userProfileSysAdmin = DatabaseDataFactory.GetDataUnitOfWork(fDatabase.Name).UserProfileDataRepository.GetSysAdminUserProfile();

            var databaseService = new DatabaseService();

            var newSysUser = new DataTransferObjects.NewSysUserDto()
            {
                DisplayName = null,
                UserName = AdminUserName,
                Database = databaseService.GetTmDatabases().First(x => x.Name == fDatabase.Name),
                Group = null,
                UserProfile = userProfileSysAdmin
            };

            // A fixed password is set only for SQL Server authentication; with Windows
            // authentication the user has none.
            if (!DataAccessFactoryDatabases.IsUserWithWindowsAuthentication)
            {
                newSysUser.Password = "1234";
            }

            ControlCenterUserFactory.CreateUser(newSysUser);
        }

        /// <summary>
        /// Under Windows authentication this is the current Windows user name; otherwise it is the
        /// fixed name Admin.
        /// </summary>
        private string AdminUserName
        {
            get
            {
                var adminUserName = DataAccessFactoryDatabases.IsUserWithWindowsAuthentication
                    ? DataAccessFactoryDatabases.WindowsUserName
                    : "Admin";

                return adminUserName;
            }
        }
    }
}
