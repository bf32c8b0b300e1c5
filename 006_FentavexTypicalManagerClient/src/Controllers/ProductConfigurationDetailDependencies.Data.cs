/*
 * Exposes the library product data service, which is set only during construction.
 */
namespace Fentavex.TypicalManager.Client.Controllers
{
    using Fentavex.TypicalManager.Client.Interfaces;

    internal partial class ProductConfigurationDetailDependencies
    {
        public ILibraryProductDataService LibraryProductDataService { get; }
    }
}
