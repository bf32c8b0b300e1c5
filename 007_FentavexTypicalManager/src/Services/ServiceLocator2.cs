/*
 * Resolves the data-layer session and the data service on first use and caches each in a field.
 * ServiceHub forwards to this class, so both share these instances.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
    public sealed class ServiceLocator2 : ContextAccessor<ServiceLocator2>
    {
        private IDataLayerSession _dataLayerSession;
        private IDataService _dataService;

        private ServiceLocator2()
        {
        }

        /// <summary>
        /// Resolves only while the field is null, so the session is created once per
        /// ServiceLocator2 instance unless Resolve returns null.
        /// </summary>
        public IDataLayerSession DataLayerSession
            => _dataLayerSession ?? (_dataLayerSession = ServiceLocator.Resolve<IDataLayerSession>());

        public IDataService DataService
        {
            get => _dataService ?? (_dataService = ServiceLocator.Resolve<IDataService>());
        }
    }
}
