using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Interfaces;

namespace Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;

/// <summary>
/// Helper Interface to group all ProductConfigurationDetails depnedencies
/// </summary>
public interface IProductConfigurationDetailDependencies
{
    /// <summary>
    /// Holds only the product link controller.
    /// </summary>
    IProductLinkController ProductLinkController { get; }

    ILibraryProductDataService LibraryProductDataService { get; }
}
