/*
 * Declares the XPO connection service: building a connection string from a login, setting that
 * string, setting the connection up with an AutoCreateOption, checking or closing it, and creating
 * thread-safe data layers over given assemblies.
 */
using DevExpress.Xpo;
using System.Reflection;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;
using DevExpress.Xpo.DB;

namespace Fentavex.TypicalManager.Interface.DataLayerXpo
{
	public interface IXpoConnectorService
	{
		IDataLayer DataLayerXpo { get; }

		void SetConnectionString(string connectionString);

		void SetupXpoConnection(AutoCreateOption option);

		void CloseDatabaseConnection();

		bool IsConnectionOpen();

		ThreadSafeDataLayer CreateThreadSafeDataLayer(Assembly[] assemblies);

        string BuildXpoConnectionString(IDatabaseConnectionLogin login);
    }
}
