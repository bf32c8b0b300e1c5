/*
 * Creates databases, and opens or closes the one XPO session that the business layer works
 * through.
 */
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Microsoft.SqlServer.Management.Smo;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer
{
  public static partial class DataAccessFactoryDatabases
  {
    /// <summary>
    /// The session opened by CreateXpoConnectionAndSession; null after DisconnectFromSql.
    /// </summary>
    public static UnitOfWork UnitOfWork { get; private set; }

    public static void CreateDatabase(IDatabaseConnectionLogin loginInfo)
    {
      new Database(SqlServer, loginInfo.DatabaseName).Create();
    }

    public static void CreateXpoConnectionAndSession(IDatabaseConnectionLogin loginInfo)
    {
      // Windows logins use the integrated-security connection string; all other logins pass the
      // SQL user name and password.
      var connectionString = loginInfo.IsAuthenticationModeWindows
        ? MSSqlConnectionProvider.GetConnectionString(loginInfo.ServerName, loginInfo.DatabaseName)
        : MSSqlConnectionProvider.GetConnectionString(loginInfo.ServerName, loginInfo.SqlUserName, loginInfo.SqlUserPassword, loginInfo.DatabaseName);
      // The old session is disposed before the new one is assigned, so only one session is open at
      // a time.
      DisconnectFromSql();
      // SchemaAlreadyExists stops XPO from creating tables, so the database must already hold its
      // schema.
      UnitOfWork = new UnitOfWork(XpoDefault.GetDataLayer(connectionString, AutoCreateOption.SchemaAlreadyExists));
    }

    public static void DisconnectFromSql()
    {
      // This can be called with no session open.
      UnitOfWork?.Dispose();
      UnitOfWork = null;
    }
  }
}
