using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
	/// <summary>
	/// The data service's main unit of work, as the client's older controllers reach it.
	/// </summary>
	public sealed class ConnectionManager
	{
		public static ConnectionManager Default { get; } = new ConnectionManager();

		public UnitOfWork UnitOfWork => ServiceLocator.Get<IDataService>().UnitOfWork;
	}
}
