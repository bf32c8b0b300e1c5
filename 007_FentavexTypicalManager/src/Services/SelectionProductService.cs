/*
 * A product interface service on TypicalServiceBase, built with no arguments.
 */
namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class SelectionProductService : TypicalServiceBase, IProductInterfaceService
    {
        public SelectionProductService()
        {
        }
    }
}
