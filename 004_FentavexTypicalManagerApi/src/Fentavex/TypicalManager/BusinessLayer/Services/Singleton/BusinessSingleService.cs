using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayerXpo;

namespace Fentavex.TypicalManager.BusinessLayer.Services.Singleton
{
    /// <summary>
    /// The data service and the database connector of the process, as the API reaches them.
    /// </summary>
    public class BusinessSingleService
    {
        public IDataService Data => ServiceLocator.Resolve<IDataService>();

        public IXpoConnectorService DatabaseConnector => ServiceLocator.Resolve<IXpoConnectorService>();
    }
}
