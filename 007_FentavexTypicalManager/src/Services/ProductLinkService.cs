/*
 * Implements both product link interfaces in one object built with no arguments.
 */
namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class ProductLinkService : IProductLinkService, IProductItemLinker
    {
        public ProductLinkService()
        {
        }
    }
}
