/*
 * Groups a product link controller and a library product data service for product configuration
 * detail views, checking both for null at construction.
 */
namespace Fentavex.TypicalManager.Client.Controllers
{
    using Fentavex.TypicalManager.Client.Business;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;

    internal partial class ProductConfigurationDetailDependencies : ClientControllerContext, IProductConfigurationDetailDependencies
    {
        public ProductConfigurationDetailDependencies(
              IProductLinkController productLinkController
            , ILibraryProductDataService libraryProductDataService)
        {
            // Either null argument throws before any property is set, so both properties are
            // non-null once the object exists.
            _ = productLinkController.ThrowIfNull(nameof(IProductLinkController));
            _ = libraryProductDataService.ThrowIfNull(nameof(ILibraryProductDataService));

            this.ProductLinkController = productLinkController;
            this.LibraryProductDataService = libraryProductDataService;
        }

        public IProductLinkController ProductLinkController { get; }
    }
}
