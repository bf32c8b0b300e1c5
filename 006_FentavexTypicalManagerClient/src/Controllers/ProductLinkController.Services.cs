namespace Fentavex.TypicalManager.Client.Controllers;

using Fentavex.TypicalManager.Services;

public partial class ProductLinkController
{
    /// <summary>
    /// Makes the link rows of the modules and product interfaces that the user validates before they are linked.
    /// </summary>
    private IProductLinkService LinkToProductService { get; }
}
