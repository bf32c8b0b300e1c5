/*
 * Product interface page of the product detail tree, which plugs the product-interface-specific
 * tree view into the shared base controller and changes none of its behavior.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;

namespace Fentavex.TypicalManager.Client.Controllers;

internal class ProductDetailTreeProductInterfaceController : ProductDetailTreeBaseController,
    IProductDetailTreeProductInterfaceController
{
    public ProductDetailTreeProductInterfaceController(IProductDetailDisplayFieldsBuilder displayFieldsBuilder,
        IProductConfigurationCompositionProvider compositionProvider,
        ITreeViewProductDetailsProductInterface treeViewProductDetailsProductInterface,
        IProductConfigurationDetailContextMenuExtender detailContextMenuExtender,
        IRowHeightCalculator rowHeightCalculator)
        : base(displayFieldsBuilder,
            compositionProvider,
            treeViewProductDetailsProductInterface,
            detailContextMenuExtender,
            rowHeightCalculator)
    {
    }

    /// <summary>
    /// The base controller hands ProductInterface to the context menu extender when it creates the
    /// tree control, so this value selects the product interface page's context menu extension.
    /// </summary>
    protected override ProductConfigurationType GetPageType()
    {
        return ProductConfigurationType.ProductInterface;
    }
}
