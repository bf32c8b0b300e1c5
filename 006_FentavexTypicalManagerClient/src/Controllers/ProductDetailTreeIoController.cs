/*
 * I/O page of the product detail tree, which plugs the I/O-specific tree view into the shared base
 * controller and changes none of its behavior.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;

namespace Fentavex.TypicalManager.Client.Controllers;

internal class ProductDetailTreeIoController : ProductDetailTreeBaseController, IProductDetailTreeIoController
{
    public ProductDetailTreeIoController(IProductDetailDisplayFieldsBuilder displayFieldsBuilder,
        IProductConfigurationCompositionProvider compositionProvider,
        ITreeViewProductDetailsIo treeViewProductDetails,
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
    /// The base controller hands Io to the context menu extender when it creates the tree control,
    /// so this value selects the I/O page's context menu extension.
    /// </summary>
    protected override ProductConfigurationType GetPageType()
    {
        return ProductConfigurationType.Io;
    }
}
