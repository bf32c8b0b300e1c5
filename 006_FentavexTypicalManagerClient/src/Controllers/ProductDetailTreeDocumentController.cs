/*
 * Document page of the product detail tree, which plugs the document-specific tree view into the
 * shared base controller and otherwise keeps its behavior.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;

namespace Fentavex.TypicalManager.Client.Controllers;

internal class ProductDetailTreeDocumentController : ProductDetailTreeBaseController,
    IProductDetailTreeDocumentController
{
    public ProductDetailTreeDocumentController(IProductDetailDisplayFieldsBuilder displayFieldsBuilder,
        IProductConfigurationCompositionProvider compositionProvider,
        ITreeViewProductDetailsDocument treeViewProductDetails,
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
    /// The base controller hands Document to the context menu extender when it creates the tree
    /// control, so this value selects the document page's menu extension.
    /// </summary>
    protected override ProductConfigurationType GetPageType()
    {
        return ProductConfigurationType.Document;
    }
}
