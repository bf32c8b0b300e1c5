/*
 * A product catalog service on TypicalServiceBase, built with no arguments.
 */
namespace Fentavex.TypicalManager.Services
{
    internal sealed class LibraryProductService : TypicalServiceBase, IProductCatalog
    {
        public LibraryProductService()
        {
        }
    }
}
