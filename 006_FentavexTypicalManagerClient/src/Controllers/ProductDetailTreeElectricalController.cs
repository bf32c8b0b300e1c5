/*
 * Electrical page of the product detail tree, which plugs the electrical-specific tree view into
 * the shared base controller and changes none of its behavior.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;

namespace Fentavex.TypicalManager.Client.Controllers;

internal class ProductDetailTreeElectricalController : ProductDetailTreeBaseController,
    IProductDetailTreeElectricalController
{
    public ProductDetailTreeElectricalController(IProductDetailDisplayFieldsBuilder displayFieldsBuilder,
        IProductConfigurationCompositionProvider compositionProvider,
        ITreeViewProductDetailsElectrical treeViewProductDetails,
        IProductConfigurationDetailContextMenuExtender detailContextMenuExtender,
        IRowHeightCalculator rowHeightCalculator)
        : base(displayFieldsBuilder,
            compositionProvider,
            treeViewProductDetails,
            detailContextMenuExtender,
            rowHeightCalculator)
    {
    }

    /// <summary>
    /// The base controller hands Electrical to the context menu extender when it creates the tree
    /// control, so this value selects the electrical page's menu extension.
    /// </summary>
    protected override ProductConfigurationType GetPageType()
    {
        return ProductConfigurationType.Electrical;
    }
}
