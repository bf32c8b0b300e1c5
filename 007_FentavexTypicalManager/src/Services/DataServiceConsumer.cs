/*
 * Wraps a data service passed in at construction, checked through ArgumentGuard.CastAs, and
 * exposes it only through a private property for this class's own use.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
    internal sealed class DataServiceConsumer : ILibraryProductService2
    {
        private readonly IDataService _dataService;

        public DataServiceConsumer(IDataService dataService)
        {
            ArgumentGuard.CastAs<IDataService>(dataService, ResourceStrings.GetMessage(31285));
            _dataService = dataService;
        }

        private IDataService DataService => _dataService;
    }
}
