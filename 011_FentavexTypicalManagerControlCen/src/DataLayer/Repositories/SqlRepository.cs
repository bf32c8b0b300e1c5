/*
 * Wraps an SMO Server connection to administer a SQL Server instance: copying, renaming, dropping
 * and shrinking databases, running scripts, checking the caller's sysadmin role and creating
 * logins for domain users and groups. Most server calls go through the Server passed to the
 * constructor, while script execution opens its own SqlConnection from a connection string. Access
 * checks combine AcceptAllRoles with the connection's fixed server roles, and GetDatabases uses
 * the sysadmin check to limit other logins to ActiveDatabaseName. Domain principals are found by
 * SID through DomainProvider and matched to server logins by name, prefixed with the current
 * process's domain.
 */
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using MoreLinq;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using Fentavex.TypicalManager.BusinessLayer.Extensions;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Helpers;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Providers;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Repositories
{
  public sealed class SqlRepository : ISqlRepository
  {
    private const FixedServerRoles ServerSysAdminRole = FixedServerRoles.SysAdmin;

    private readonly SqlServerCompatibilityHelper fSqlCompatibilityHelper = new SqlServerCompatibilityHelper();

    public SqlRepository(bool acceptAllRoles, string activeDatabaseName, Server server)
    {
      AcceptAllRoles = acceptAllRoles;
      ActiveDatabaseName = activeDatabaseName;
      SqlServer = server;
    }

    public Server SqlServer { get; }

    public bool AcceptAllRoles { get; }
    public string ActiveDatabaseName { get; }

    string ISqlRepository.GetSqlDatabaseConnectionString(string databaseName)
    {
      // Copy gives a separate ServerConnection, so setting DatabaseName below does not switch the
      // database of the shared connection context; without a server, an empty string is returned.
      ServerConnection serverConnectionContext = SqlServer?.ConnectionContext.Copy();

      if (serverConnectionContext == null)
      {
        return string.Empty;
      }

      serverConnectionContext.DatabaseName = databaseName;

      return serverConnectionContext.ConnectionString;
    }

    public void CopyTMDatabase(IDatabaseConnectionLogin loginInfo, string databaseName, string newName)
    {
      var newDatabase = new Database(SqlServer, newName);
      newDatabase.Create();
      newDatabase.SetOwner("sa");

      // Copies tables, roles, user-defined functions, schema and data into the database created
      // above, but not every object type; DestinationLoginSecure makes the transfer connect to the
      // same server with Windows authentication.
      var copyTransfer = new Transfer(SqlServer.Databases[databaseName])
      {
        CopyAllTables = true,
        CopyAllRoles = true,
        CopyAllObjects = false,
        CopyAllUserDefinedFunctions = true,
        DestinationDatabase = newDatabase.Name,
        DestinationServer = SqlServer.Name,
        DestinationLoginSecure = true,
        CopySchema = true,
        CopyData = true,
      };

      copyTransfer.Options.WithDependencies = true;
      // WithDependencies brings along the objects the selected ones rely on, and
      // ContinueScriptingOnError keeps one failing object from stopping the rest of the copy.
      copyTransfer.Options.ContinueScriptingOnError = true;
      copyTransfer.Options.Indexes = true;
      copyTransfer.Options.DriAll = true;

      copyTransfer.TransferData();
    }

    public void RenameTMDatabase(string databaseName, string newName)
    {
      // Disable all connections to the database so that renaming can be done
      SqlServer.KillAllProcesses(databaseName);

      var database = new Database { Name = databaseName, Parent = SqlServer };

      // Refresh loads the existing database's properties from the server before Rename acts on it.
      database.Refresh();

      database.Rename(newName);
    }

    public void DeleteTMDatabase(string databaseName)
    {
      // Disable all connections to the database so that deleting can be done
      SqlServer.KillAllProcesses(databaseName);

      var database = new Database { Name = databaseName, Parent = SqlServer };

      database.Refresh();

      database.Drop();
    }

    /// <summary>
    /// Clean Typical Manager  database.
    /// </summary>
    public void CleanDatabase(TypicalManagerDatabase database)
    {
      database.RefreshData(true);

      // First shrinks the whole database so that it keeps 10 percent free space; each file is then
      // trimmed on its own below.
      database.SmoDatabase.Shrink(10, ShrinkMethod.Default);

      foreach (FileGroup fileGroup in database.SmoDatabase.FileGroups)
      {
        foreach (DataFile dataFile in fileGroup.Files)
        {
          // SMO reports UsedSpace and Size in KB while Shrink takes MB, so the target is 110
          // percent of used space rounded up to whole MB: 5000 KB used gives 5500 KB, which is
          // below a 10240 KB file, so the file shrinks to (5500 + 1023) / 1024 = 6 MB.
          int newFileSize = Convert.ToInt32(Math.Round(dataFile.UsedSpace * 1.1));
          if (newFileSize < dataFile.Size)
          {
            dataFile.Shrink((newFileSize + 1023) / 1024, ShrinkMethod.Default);
          }
        }
      }

      foreach (LogFile logFile in database.SmoDatabase.LogFiles)
      {
        // Log files get the same rule of 10 percent headroom, rounded up to whole MB.
        int newFileSize = Convert.ToInt32(Math.Round(logFile.UsedSpace * 1.1));

        if (newFileSize < logFile.Size)
        {
          logFile.Shrink((newFileSize + 1023) / 1024, ShrinkMethod.Default);
        }
      }

      if (SqlServer == null)
      {
        return;
      }

      //To apply the new fillfactor of type int
      int fillFactorToApply = SqlServer.Configuration.FillFactor.RunValue;
      // Every table's indexes are rebuilt with the fill factor the server is currently running
      // with.
      foreach (Table table in database.SmoDatabase.Tables)
      {
        table.RebuildIndexes(fillFactorToApply);
      }
    }

    public void ExecuteNonQueryWithTransaction(TypicalManagerDatabase database,
      string sqlUpdateScript, params SqlParameter[] sqlParameters)
    {
      ExecuteNonQueryWithTransaction(database.ConnectionString, sqlUpdateScript, sqlParameters);
    }

    public void ExecuteNonQueryWithTransaction(string connectionString, string sqlUpdateScript,
      params SqlParameter[] sqlParameters)
    {
      SqlConnection sqlConnection = null;
      SqlTransaction transaction = null;

      try
      {
        sqlConnection = new SqlConnection(connectionString);

        // GO is a client batch separator and not T-SQL, so the script is split on lines that hold
        // only GO, in any case and with surrounding whitespace; the one-second timeout bounds
        // regex matching on large scripts.
        var regex = new Regex(@"^\s*GO\s*$", RegexOptions.IgnoreCase | RegexOptions.Multiline, TimeSpan.FromSeconds(1));
        string[] sqlCommands = regex.Split(sqlUpdateScript);

        // The compatibility check runs before the connection opens and before any batch executes.
        fSqlCompatibilityHelper.CheckCommandCompatibility(sqlCommands);

        sqlConnection.Open();
        // All batches share one transaction, so they either all commit or, on a SqlException, all
        // roll back together.
        transaction = sqlConnection.BeginTransaction();

        // Fragments without content, such as the text after a trailing GO, are skipped.
        foreach (var query in sqlCommands.Where(command => command.HasContent()))
        {
          using (var sqlCommand = new SqlCommand(query, sqlConnection, transaction))
          {
            AddSqlParameters(sqlCommand, sqlParameters);
            // CommandTimeout is given in seconds.
            sqlCommand.CommandTimeout = 10000;
            sqlCommand.ExecuteNonQuery();
            // A SqlParameter can belong to only one command's collection at a time, so clearing
            // frees the same parameter objects for the next batch; a script with three batches
            // adds and removes each parameter three times.
            sqlCommand.Parameters.Clear();
          }
        }

        transaction.Commit();
      }
      catch (SqlException)
      {
        // A failure before BeginTransaction leaves transaction null, so rollback is attempted only
        // when one exists.
        transaction?.Rollback();

        // Rethrow exception so it can be handled by some upper layer
        throw;
      }
      finally
      {
        sqlConnection?.Close();
      }
    }

    private void AddSqlParameters(SqlCommand sqlCommand, SqlParameter[] sqlParameters)
    {
      // A null or empty params array leaves the command without parameters.
      if (sqlParameters.IsNullOrEmpty())
      {
        return;
      }

      foreach (SqlParameter sqlParameter in sqlParameters)
      {
        sqlCommand.Parameters.Add(sqlParameter);
      }
    }

    public void ExecuteNonQuery(TypicalManagerDatabase database, string sqlUpdateScript)
    {
      ExecuteNonQuery(database.ConnectionString, sqlUpdateScript);
    }

    public void ExecuteNonQuery(string connectionString, string sqlUpdateScript,
      params SqlParameter[] sqlParameters)
    {
      // Unlike the transactional overload, this runs the script as a single batch, with no GO
      // splitting and no transaction.
      using (var sqlConnection = new SqlConnection(connectionString))
      {
        sqlConnection.Open();

        using (var sqlCommand = new SqlCommand(sqlUpdateScript, sqlConnection))
        {
          sqlCommand.Parameters.AddRange(sqlParameters);
          sqlCommand.ExecuteNonQuery();
        }
      }
    }

    public bool ExecuteQueryReturnsResult(TypicalManagerDatabase database, string query)
    {
      // A missing database, a missing SMO database or an empty query yields false instead of an
      // exception.
      if (database?.SmoDatabase == null || query.IsNullOrEmpty())
      {
        return false;
      }

      DataTable result = ExecuteQueryWithResult(database, query);

      return result != null && result.Rows.Count > 0;
    }

    public DataTable ExecuteQueryWithResult(TypicalManagerDatabase database, string query)
    {
      if (database?.SmoDatabase == null || query.IsNullOrEmpty())
      {
        return null;
      }

      DataSet resultSet = database.SmoDatabase.ExecuteWithResults(query);

      // Only the first result table is returned; null means the query produced no table at all.
      if (resultSet.Tables.Count > 0)
      {
        return resultSet.Tables[0];
      }

      return null;
    }

    public bool HasSufficientAccessRights()
    {
      // AcceptAllRoles skips the role check entirely.
      return AcceptAllRoles || IsLoginUserSysAdmin();
    }

    public bool IsLoginUserSysAdmin()
    {
      // This tests the SysAdmin flag, so it is true whenever the connection's roles include
      // SysAdmin.
      return (SqlServer.ConnectionContext.FixedServerRoles & ServerSysAdminRole) == ServerSysAdminRole;
    }

    public List<string> GetServerLoginNames()
    {
      if (SqlServer == null)
      {
        return new List<string>();
      }

      var serverLoginNames = new List<string>(SqlServer.Logins.Count);

      serverLoginNames.AddRange(
        from Login login in SqlServer.Logins
        where !login.IsDisabled && !login.IsSystemObject
        select login.Name);

      return serverLoginNames;
    }

    public bool IsConnectedToSqlServer()
    {
      // Connected here means that a connection context exists and validation returned an empty
      // message; any message, whether about rights or a connection failure, counts as not
      // connected.
      return SqlServer?.ConnectionContext != null &&
             ValidateServerAccess(SqlServer?.ConnectionContext).IsNullOrEmpty();
    }

    private string ValidateServerAccess(ServerConnection connection)
    {
      try
      {
        // HasSufficientAccessRights can reach the server, so a connection failure surfaces here as
        // ConnectionFailureException.
        if (connection != null && HasSufficientAccessRights())
        {
          return string.Empty;
        }

        return TypicalManagerTexts.GetLocalizedText("Error_InvalidAccesRightsToSQLServer", connection?.ServerInstance,
          connection?.TrueLogin, ServerSysAdminRole.ToString());
      }
      catch (ConnectionFailureException exception)
      {
        // The inner exception's message is preferred, then the outer message, then a localized
        // text naming the server instance.
        if (exception.InnerException != null)
        {
          return exception.InnerException.Message;
        }
        return exception.Message.HasContent()
          ? exception.Message
          : TypicalManagerTexts.GetLocalizedText("Error_UnableToConnectToServer", connection?.ServerInstance);
      }
    }

    public string GetConnectedSqlServerName()
    {
      return SqlServer?.Name ?? string.Empty;
    }

    string ISqlRepository.RequiredServerRolesAsString => FixedServerRoles.SysAdmin.ToString();

    public DatabaseConnectionLogin GetCurrentConnectionDetails()
    {
      return new DatabaseConnectionLogin
      {
        SqlUserName = SqlServer.ConnectionContext.Login.IsNullOrEmpty()
          ? Environment.UserName
          : SqlServer.ConnectionContext.Login,
        ServerName = SqlServer.ConnectionContext.ServerInstance
      };
    }

    public bool CreateWindowsServerLogin(string sid, string password)
    {
      var user = DomainProvider.Instance.FindUserBySid(sid);

      if (user == null)
      {
        return false;
      }

      // The login name is built from the current process's domain, not from the found user's own
      // domain.
      var newLogin = new Login(SqlServer, Environment.UserDomainName + "\\" + user.SamAccountName)
      {
        PasswordExpirationEnabled = false,
        PasswordPolicyEnforced = false,
        LoginType = LoginType.WindowsUser
      };

      try
      {
        newLogin.Create(password, LoginCreateOptions.None);
      }
      catch
      {
        // If user has no rights to create new login or password is invalid , it cannot be created
        if (IsLoginUserSysAdmin())
        {
          // For a sysadmin the error is rethrown; for any other login the failure is reported as
          // false.
          throw;
        }

        return false;
      }

      // The login is enabled only after Create has succeeded.
      newLogin.Enable();

      return true;
    }

    public bool CreateGroupLogin(string sid)
    {
      var windowsGroup = DomainProvider.Instance.FindGroupBySid(sid);

      if (windowsGroup == null)
      {
        return false;
      }

      var newLogin = new Login(SqlServer, Environment.UserDomainName + "\\" + windowsGroup.Name)
      {
        PasswordExpirationEnabled = false,
        PasswordPolicyEnforced = false,
        LoginType = LoginType.WindowsUser
      };

      try
      {
        // Group logins are created without a password and, unlike user logins, are not explicitly
        // enabled.
        newLogin.Create();
      }
      catch
      {
        // If user has no rights to create new login it cannot be created
        if (IsLoginUserSysAdmin())
        {
          throw;
        }

        return false;
      }

      return true;
    }

    public bool WindowsLoginInTMGroup(string sid)
    {
      var principal = DomainProvider.Instance.FindUserBySid(sid);

      return IsInServerLoginWindowsGroup(principal);
    }

    public bool WindowsGroupInTMGroup(string sid)
    {
      var principal = DomainProvider.Instance.FindGroupBySid(sid);

      return IsInServerLoginWindowsGroup(principal);
    }

    private bool IsInServerLoginWindowsGroup(System.DirectoryServices.AccountManagement.Principal principal)
    {
      if (principal == null)
      {
        return false;
      }

      var groupDomainSids = DomainProvider.Instance.GetGroupNamesFromUserSid(principal.Sid.Value);

      if (groupDomainSids == null)
      {
        return false;
      }

      // True as soon as any group name of the principal exists as a server login.
      return groupDomainSids.Any(groupName => SqlServer.Logins.Contains(groupName));
    }


    public bool WindowsLoginExist(string sid)
    {
      var domainUser = DomainProvider.Instance.FindUserBySid(sid);

      return WindowsPrincipalExist(domainUser);
    }

    public bool WindowsGroupExist(string sid)
    {
      var domainGroup = DomainProvider.Instance.FindGroupBySid(sid);

      return WindowsPrincipalExist(domainGroup);
    }

    private bool WindowsPrincipalExist(System.DirectoryServices.AccountManagement.Principal principal)
    {
      // Existence is checked by name: the process's domain joined to the principal's
      // SamAccountName.
      return principal != null && SqlServer.Logins.Contains(Environment.UserDomainName + "\\" + principal.SamAccountName);
    }

    public List<DatabaseEntity> GetDatabases()
    {
      var databaseEntities = new List<DatabaseEntity>();
      // Refresh reloads the collection, so databases created or dropped since the last read are
      // seen.
      SqlServer.Databases.Refresh();

      //When use has no rights to see all server data bases only active database can be returned
      var queriedDatabases = IsLoginUserSysAdmin()
        ? new List<Database>(SqlServer.Databases.Cast<Database>())
        : new List<Database>(SqlServer.Databases.Cast<Database>()).Where(database => database.Name == ActiveDatabaseName);

      // One reader serves every database; AddIfUnique decides whether each created entity joins
      // the list.
      var databaseReader = new DatabaseInformationReader(SqlServer);
      foreach (Database database in queriedDatabases)
      {
        databaseEntities.AddIfUnique(databaseReader.CreateDatabaseEntity(database));
      }

      return databaseEntities;
    }

    public DatabaseEntity GetDatabaseEntityByName(string name)
    {
      SqlServer.Databases.Refresh();
      // When no name matches, database is null and is still passed to CreateDatabaseEntity.
      Database database = SqlServer.Databases.Cast<Database>().FirstOrDefault(x => x.Name.IsEqual(name));

      var databaseReader = new DatabaseInformationReader(SqlServer);

      return databaseReader.CreateDatabaseEntity(database);
    }

    public void RefreshDatabaseEntity(DatabaseEntity databaseEntity)
    {
      var databaseReader = new DatabaseInformationReader(SqlServer);
      databaseReader.UpdateDatabaseEntity(databaseEntity);
    }

    public bool IsDatabaseNameUniqueInSqlServer(string databaseName)
    {
      // Without a valid connection the method returns false, the same answer as for a name that is
      // taken.
      if (!IsConnectedToSqlServer())
      {
        return false;
      }

      SqlServer.Databases.Refresh();

      foreach (Database availableDatabase in SqlServer.Databases)
      {
        // The comparison ignores case, so "Sales" collides with an existing "SALES".
        if (0 == string.Compare(availableDatabase.Name, databaseName, StringComparison.OrdinalIgnoreCase))
        {
          return false;
        }
      }

      return true;
    }
  }
}
