using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Repositories;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer
{
  /// <summary>
  /// This factory class connects to the SQL server and constructs xpo units of work for its databases.
  /// </summary>
  public static partial class DataAccessFactoryDatabases
  {
    /// <summary>
    /// Upper bound on extra commit passes in CommitAllChanges; with 10 the loop commits at most 11
    /// times.
    /// </summary>
    private const int MAX_COMMIT_COUNT = 10;

    /// <summary>
    /// Stored on every connect attempt, even one that later fails, and read by every later unit of
    /// work.
    /// </summary>
    private static IDatabaseConnectionLogin fLoginInfo;

    /// <summary>
    /// Returns the active servername
    /// </summary>
    public static Server SqlServer { get; private set; }

    /// <summary>
    /// SqlRepository (use this only for unit tests)
    /// </summary>
    public static ISqlRepository SqlRepository { get; private set; }

    /// <summary>
    /// Returns the current user name.
    /// </summary>
    public static string WindowsUserName
    {
      get
      {
        return fLoginInfo?.UserName;
      }
    }

    public static bool IsUserWithWindowsAuthentication
    {
      get
      {
        // With no login info yet, this reports SQL authentication.
        return fLoginInfo?.IsAuthenticationModeWindows ?? false;
      }
    }

    /// <summary>
    /// Set database login info (use this only for unit tests)
    /// </summary>
    public static void SetSqlLoginInfoForUnitTest(IDatabaseConnectionLogin info)
    {
      fLoginInfo = info;
    }

    /// <summary>
    /// SqlRepository (use this only for unit tests)
    /// </summary>
    /// <param name="repository"></param>
    public static void SetSqlRepositoryForUnitTest(ISqlRepository repository)
    {
      SqlRepository = repository;
    }

    public static ValidationResultDto ConnectToSqlServer(IDatabaseConnectionLogin loginInfo)
    {
      try
      {
        // Stored first, because IsUserWithWindowsAuthentication and the connection setup read the
        // field, not the parameter.
        fLoginInfo = loginInfo;

        if (!IsUserWithWindowsAuthentication && string.IsNullOrEmpty(loginInfo.SqlUserName))
        {
          return new ValidationResultDto(Resources.Resources.Input_InvalidUserNamePassword);
        }

        var serverConnection = CreateServerConnectionObject(loginInfo);
        TryToConnect(serverConnection);

        // The repository is built on the server TryToConnect just set; the order matters, or it
        // would wrap the previous server.
        CreateSqlRepository();
        if (!SqlRepository.HasSufficientAccessRights())
        {
          // A connection lacking rights is closed, but SqlServer and SqlRepository still point to
          // it.
          serverConnection.Disconnect();
          var windowsUserName = IsUserWithWindowsAuthentication ? loginInfo.UserName : loginInfo.SqlUserName;
          return new ValidationResultDto(Resources.Resources.Error_InvalidAccesRightsToSQLServer, loginInfo.ServerName, windowsUserName, SqlRepository.RequiredServerRolesAsString);
        }
      }
      catch (System.Exception)
      {
        // Any failure, including a rejected login, a timeout or an unreachable server, is reported
        // as unable to connect.
        return new ValidationResultDto(Resources.Resources.Error_UnableToConnectToServer, loginInfo.ServerName);
      }

      // Null means the connection succeeded with enough rights.
      return null;
    }

    private static void CreateSqlRepository()
    {
      SqlRepository = new SqlRepository(fLoginInfo.IsIndirectLogin, fLoginInfo.DatabaseName, SqlServer);
    }

    private static ServerConnection CreateServerConnectionObject(IDatabaseConnectionLogin loginInfo)
    {
      var serverConnection = new ServerConnection
      {
        ServerInstance = loginInfo.ServerName,
        ConnectTimeout = 5
      };

      if (IsUserWithWindowsAuthentication)
      {
        serverConnection.LoginSecure = true;
        return serverConnection;
      }

      serverConnection.LoginSecure = false;
      serverConnection.Login = loginInfo.SqlUserName;
      serverConnection.Password = loginInfo.SqlUserPassword;

      return serverConnection;
    }

    private static void TryToConnect(ServerConnection serverConnection)
    {
      var server = new Server(serverConnection);

      // Reading the version forces a real round trip; SMO otherwise connects lazily, so this is
      // where a bad login surfaces.
      if (server.Information.Version == null)
      {
        throw new System.Exception("Connection failed");
      }

      SqlServer = server;
    }

    /// <summary>
    /// Creates an databse unit of work for modifying CT database.
    /// </summary>
    /// <param name="databaseName">Name of the database to modify.</param>
    public static IDatabaseUnitOfWork CreateUnitOfWork(string databaseName)
    {
      string connectionString;
      if (IsUserWithWindowsAuthentication)
      {
        connectionString = MSSqlConnectionProvider.GetConnectionString(fLoginInfo.ServerName, databaseName);
      }
      else
      {
        // With SQL login, missing credentials give null instead of a unit of work, and callers
        // must check for it.
        if (string.IsNullOrEmpty(fLoginInfo?.SqlUserName) || string.IsNullOrEmpty(fLoginInfo.SqlUserPassword))
        {
          return null;
        }

        connectionString = MSSqlConnectionProvider.GetConnectionString(fLoginInfo.ServerName, fLoginInfo.SqlUserName, fLoginInfo.SqlUserPassword, databaseName);
      }

      // SchemaAlreadyExists stops XPO from creating or changing tables in the target database.
      var dataStore = XpoDefault.GetDataLayer(connectionString, AutoCreateOption.SchemaAlreadyExists);
      var unitOfWork = new UnitOfWork(dataStore);

      return new DatabaseUnitOfWork(unitOfWork, databaseName);
    }

    /// <summary>
    /// Commit all data changes of a unit of work. Checks if the unit of work has remaining items to commit and waits
    /// until the unit of work is empty.
    /// </summary>
    /// <param name="unitOfWork">The unit of work to commit the changes from.</param>
    public static void CommitAllChanges(UnitOfWork unitOfWork)
    {
      if (unitOfWork == null)
      {
        return;
      }

      var commitCount = 0;

      // Saving can queue more objects to save, so the loop commits again until nothing is pending
      // or the limit is hit; pending objects past the limit are left unsaved without an error.
      do
      {
        unitOfWork.CommitChanges();

        if (unitOfWork.GetObjectsToSave().Count == 0) break;
      } while (commitCount++ < MAX_COMMIT_COUNT);
    }

    /// <summary>
    /// Create a xpo query 
    /// </summary>
    /// <typeparam name="T">The object type to query</typeparam>
    /// <param name="session">The session to use.</param>
    /// <returns>An xpo query.</returns>
    public static XPQuery<T> CreateXpQuery<T>(Session session)
    {
      // The true argument makes the query run in transaction mode, so it also sees changes not yet
      // committed in the session.
      return new XPQuery<T>(session, true);
    }

    /// <summary>
    /// Returns true if the logged user is a sysadmin
    /// </summary>
    /// <returns></returns>
    public static bool IsSysAdmin()
    {
      // Throws if no connection has been made, because SqlRepository is set only by
      // ConnectToSqlServer or a test.
      return SqlRepository.IsLoginUserSysAdmin();
    }
  }
}
