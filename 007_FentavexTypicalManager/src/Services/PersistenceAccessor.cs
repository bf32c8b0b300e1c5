/*
 * Static shortcuts to the service locator's product catalog and the current context's XPO unit of
 * work.
 */
namespace Fentavex.TypicalManager.Services
{
    public static class PersistenceAccessor
    {
        static IProductCatalog ProductCatalog => ServiceLocator.Get<IProductCatalog>();

        static DevExpress.Xpo.Session CurrentSession => ContextAccessor<ServiceHub>.Current.DataService.UnitOfWork;
    }
}
