/*
 * Drives the product configuration details view for product interfaces instead of modules. The
 * library panel lists the product interfaces in the session, and the rows come from the product's
 * selection product interfaces. Only two property tabs are shown: one for the interface and one
 * for its attributes. A handler on the tree controller's OnTreeItemChanged event reloads the
 * attribute tab with the attributes of the selected interface, whichever kind of node was chosen.
 * The file viewer shows its not-supported control.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class ProductConfigurationDetailsProductInterfaceController :
        ProductConfigurationDetailsBaseController<IProductDetailTreeProductInterfaceController, ISelectionProductInterface>, IProductConfigurationDetailsProductInterfaceController
    {
        /// <summary>
        /// Each collaborator is set once in the constructor after its null check and is get-only
        /// afterwards.
        /// </summary>
        private IProductInterfaceService ProductInterfaceService { get; }
        private ILibraryDetailProductInterfaceController LibraryDetailProductInterfaceController { get; }
        private IProductInterfacePropertiesController ProductInterfacePropertiesController { get; }
        private IProductInterfaceAttributePropertiesController ProductInterfaceAttributePropertiesController { get; }
        private IAttributePropertiesController AttributePropertiesController { get; }

        public ProductConfigurationDetailsProductInterfaceController(IProductConfigurationDetailDependencies dependencies, IProductDetailTreeProductInterfaceController productDetailTreeProductInterfaceController, IProductInterfacePropertiesController productInterfacePropertiesController, IProductInterfaceAttributePropertiesController productInterfaceAttributePropertiesController, IAttributePropertiesController attributePropertiesController, IFileViewerController fileViewerController, IProductConfigurationCompositionService compositionService, IProductConfigurationSettings settingsService, IProductInterfaceService productInterfaceService, ILibraryDetailProductInterfaceController libraryDetailProductInterfaceController) : 
            base(dependencies, productDetailTreeProductInterfaceController, productInterfacePropertiesController, fileViewerController, compositionService, settingsService)
        {
            // productInterfacePropertiesController has already been passed to the base constructor
            // when it is checked here.
            CheckArgumentNull(productInterfaceService, nameof(IProductInterfaceService));
            CheckArgumentNull(libraryDetailProductInterfaceController, nameof(ILibraryDetailProductInterfaceController));
            CheckArgumentNull(productInterfacePropertiesController, nameof(IProductInterfacePropertiesController));
            CheckArgumentNull(productInterfaceAttributePropertiesController, nameof(IProductInterfaceAttributePropertiesController));
            CheckArgumentNull(attributePropertiesController, nameof(IAttributePropertiesController));

            ProductInterfaceService = productInterfaceService;
            this.LibraryDetailProductInterfaceController = libraryDetailProductInterfaceController;
            this.ProductInterfacePropertiesController = productInterfacePropertiesController;
            this.ProductInterfaceAttributePropertiesController = productInterfaceAttributePropertiesController;
            this.AttributePropertiesController = attributePropertiesController;
            // Subscribes to tree item changes. This is what keeps the attribute tab in step with
            // the selected node.
            productDetailTreeProductInterfaceController.OnTreeItemChanged += ProductDetailTreeProduct_OnTreeItemChanged;
        }
        public override TmFunctions ControllerFunction { get { return TmFunctions.Library_Product_Configuration_ProductInterface; } }

        protected override IBaseGridUC CreateLibraryPropertiesUC(IContextSession contextSession)
        {
            // Builds the library grid from the product interfaces the service returns for the
            // session.
            IEnumerable<ProductInterface> productInterfaces = this.ProductInterfaceService.GetProductInterfacesInSession(contextSession, true);
            return this.LibraryDetailProductInterfaceController.GetProductInterfaceLibraryDataView(productInterfaces);
        }

        protected override IList<ITabPage> GetPropertiesView(IContextSession contextSession)
        {
            // Does not call the base implementation, so the view holds exactly these two tabs in
            // this order: interface properties, then interface attributes.
            ITabPage productInterface = CreatePropertiesTabPage(CreatePropertiesDetailUC(this.ProductInterfacePropertiesController, contextSession));
            ITabPage productInterfaceAttribute = CreatePropertiesTabPage(CreatePropertiesDetailUC(this.ProductInterfaceAttributePropertiesController, contextSession));

            return new List<ITabPage>() { productInterface, productInterfaceAttribute };
        }

        protected override IEnumerable<ISelectionProductInterface> GetProperties(IProductStructureBase productStructure)
        {
            // productStructure and its Product are dereferenced without null checks.
            return productStructure.Product.SelectionProductInterfaces;
        }

        protected override void RefreshAttributePropertyView()
        {
            // Refreshes the value-as-object cells of the attribute controller.
            this.AttributePropertiesController.RefreshAllValueAsObjectCells();
        }

        protected override Common.UI.Interfaces.UserControls.IBaseDBTreeListUC InitProductDetailsUC(IContextSession contextSession)
        {
            // Only delegates to the base implementation.
            return base.InitProductDetailsUC(contextSession);
        }

        private void ProductDetailTreeProduct_OnTreeItemChanged(object sender, IType nodeItem)
        {
            // The grid is fetched by the tab's Caption before the node is resolved.
            IBaseGridUC attributeProperties = GetProductInterfaceAttributeProperties_Tab_BaseGrid();
            ISelectionProductInterface siSelected = GetSelectionProductInterface(nodeItem);
            // Nodes that resolve to no interface leave the attribute grid showing its previous
            // rows.
            if (siSelected == null) return;
            attributeProperties.GridController.Reload(siSelected.SelectionProductInterfaceAttributes);
        }

        private IBaseGridUC GetProductInterfaceAttributeProperties_Tab_BaseGrid()
        {
            // The tab is found by the same Caption used to build it in GetPropertiesView.
            return (this.PropertiesView.GetTabPageByName(this.ProductInterfaceAttributePropertiesController.Caption).Control as IBaseGridUC);
        }

        private ISelectionProductInterface GetSelectionProductInterface(IType nodeItem)
        {
            // A folder maps to its parent through a hard cast, so a folder whose parent is not a
            // selection product interface throws. An interface maps to itself, an interface
            // attribute to its owning interface, and anything else to null.
            if (nodeItem is VisitorFolder folder) return (ISelectionProductInterface)folder.Parent;
            else if (nodeItem is ISelectionProductInterface si) return si;
            else if (nodeItem is ISelectionProductInterfaceAttribute sia) return sia.SelectionProductInterface;
            else return null;
        }

        protected override void PreLoadData(ILibraryProduct libraryProduct)
        {
            // Loads the product-interface data for the library product into the current context
            // session.
            LibraryProductDataService.PreloadProductInterface(libraryProduct, ContextSession);
        }

        #region FileViewer
        protected override Common.UI.Interfaces.UserControls.IBaseUC GetViewerUC()
        {
            // Product interfaces have no file view, so the viewer area shows the not-supported
            // control.
            return this.FileViewerController.GetFileViewerNotSupported();
        }
        #endregion
    }
}
