/*
 * Lazily fetches the root-derived provider from the service hub's data service on first read, then
 * returns the cached static instance.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    public static partial class RootProviderLocator
    {
        private static IRootDerivedProvider _rootDerivedProvider;
        private static IRootDerivedProvider RootDerivedProvider => _rootDerivedProvider ?? (_rootDerivedProvider = ContextAccessor<ServiceHub>.Instance.DataService.RootDerivedProvider);
    }
}
