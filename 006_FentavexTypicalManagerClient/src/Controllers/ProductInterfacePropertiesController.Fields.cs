/*
 * Exposes the product interface service, which only construction can set.
 */
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class ProductInterfacePropertiesController
    {
        private IProductInterfaceService ProductInterfaceService { get; }
    }
}
