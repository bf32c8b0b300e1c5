using System.Reflection;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager.DataLayer.Support;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.DataLayerXpo;

namespace Fentavex.TypicalManager.DataLayerXpo
{
    /// <summary>
    /// Holds the XPO data layer of the connected SQL Server database.
    /// </summary>
    internal sealed class XpoConnectorService : IXpoConnectorService
    {
        private string fConnectionString;

        public IDataLayer DataLayerXpo { get; private set; }

        public void SetConnectionString(string connectionString)
        {
            fConnectionString = connectionString;
        }

        public void SetupXpoConnection(AutoCreateOption option)
        {
            CloseDatabaseConnection();
            DataLayerXpo = XpoDefault.GetDataLayer(fConnectionString, option);
        }

        public void CloseDatabaseConnection()
        {
            DataLayerXpo?.Dispose();
            DataLayerXpo = null;
        }

        public bool IsConnectionOpen() => DataLayerXpo != null;

        /// <summary>
        /// A layer of its own over the same database, for work on other threads.
        /// </summary>
        public ThreadSafeDataLayer CreateThreadSafeDataLayer(Assembly[] assemblies)
        {
            return new ThreadSafeDataLayer(fConnectionString, AutoCreateOption.SchemaAlreadyExists);
        }

        /// <summary>
        /// The login also becomes the login of the SQL readers' connections.
        /// </summary>
        public string BuildXpoConnectionString(IDatabaseConnectionLogin login)
        {
            SqlConnectionBuilder.Instance.Login = login;
            return login.IsAuthenticationModeWindows
                ? MSSqlConnectionProvider.GetConnectionString(login.ServerName, login.DatabaseName)
                : MSSqlConnectionProvider.GetConnectionString(login.ServerName, login.SqlUserName, login.SqlUserPassword, login.DatabaseName);
        }
    }
}
