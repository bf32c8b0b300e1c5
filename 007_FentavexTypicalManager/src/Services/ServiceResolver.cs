/*
 * Private static lookup that resolves the attribute repository from the service locator on every
 * access.
 */
namespace Fentavex.TypicalManager.Services
{
    public static class ServiceResolver
    {
        private static IAttributeRepository AttributeRepository
        {
            get
            {
                return ServiceLocator.Resolve<IAttributeRepository>();
            }
        }
    }
}
