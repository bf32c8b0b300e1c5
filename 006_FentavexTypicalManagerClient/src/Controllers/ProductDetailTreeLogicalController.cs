/*
 * Logical page of the product detail tree, which plugs the logical-specific tree view into the
 * shared base controller and changes none of its behavior.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;

namespace Fentavex.TypicalManager.Client.Controllers;

internal class ProductDetailTreeLogicalController : ProductDetailTreeBaseController,
    IProductDetailTreeLogicalController
{
    public ProductDetailTreeLogicalController(IProductDetailDisplayFieldsBuilder displayFieldsBuilder,
        IProductConfigurationCompositionProvider compositionProvider,
        ITreeViewProductDetailsLogical treeViewProductDetails,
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
    /// The base controller hands Logical to the context menu extender when it creates the tree
    /// control, so this value selects the logical page's menu extension.
    /// </summary>
    protected override ProductConfigurationType GetPageType()
    {
        return ProductConfigurationType.Logical;
    }
}
