/*
 * Adapts the generic module-based product configuration details controller to logical modules. The
 * base controller does the work and calls the three hooks here: logical modules from a product,
 * selection typicals from a module, and the owning module from a typical. This class adds two
 * things of its own. When a logical typical is focused, it switches to the typical tab after the
 * base has handled the node. It also preloads logical data for a library product into the session.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class ProductConfigurationDetailsLogicalController :
        ProductConfigurationDetailsModuleBaseController<IProductDetailTreeLogicalController, IModuleLogical, ISelectionTypicalLogical>, IProductConfigurationDetailsLogicalController
    {
        public ProductConfigurationDetailsLogicalController(IProductConfigurationDetailDependencies dependencies, IProductDetailTreeLogicalController productDetailTreeController, IModuleLogicalPropertiesController logicalPropertiesController, IAttributePropertiesController attributePropertiesController, ITypicalLogicalPropertiesController typicalPropertiesController, ILibraryDetailLogicalModuleController libraryDetailLogicalController, IFileViewerController fileViewerController, IProductConfigurationCompositionService compositionService, IProductConfigurationSettings settingsService) : base(dependencies, productDetailTreeController, logicalPropertiesController, attributePropertiesController, typicalPropertiesController, libraryDetailLogicalController, fileViewerController, compositionService, settingsService)
        {
            // Keeps its own reference to the typical controller with the logical type so its
            // Caption can be read on focus changes. The base class stores the same object as
            // fTypicalPropertiesController.
            this.fTypicalLogicalPropertiesController = typicalPropertiesController;
        }

        public override TmFunctions ControllerFunction { get { return TmFunctions.Library_Product_Configuration_Logical; } }

        protected override IEnumerable<IModuleLogical> GetModules(IProduct product)
        {
            // A null product yields null, not an empty sequence. The base GetProperties turns that
            // null into Enumerable.Empty through its ?? fallback.
            if (product == null) return null;
            return product.ModuleLogicals;
        }

        protected override IEnumerable<ISelectionTypicalLogical> GetTypicals(IModuleLogical module)
        {
            // The module is dereferenced without a check. The base RefreshModuleData calls this
            // only after it has read module.Attributes, so the module is already non-null there.
            return module.SelectionTypicalLogicals;
        }

        protected override IModuleLogical GetModule(ISelectionTypicalLogical typical)
        {
            if (typical == null) return null;
            return typical.ModuleLogical;
        }

        protected override void OnProductDetailFocusedNodeChanged(IType nodeItem)
        {
            // The base runs first. For a typical node it refreshes the module's grids, leaves the
            // file viewer as it is and selects no typical tab. The check below then brings the
            // typical tab forward.
            base.OnProductDetailFocusedNodeChanged(nodeItem);

            if (nodeItem is ISelectionTypicalLogical)
                PropertiesView.SelectTabPage(fTypicalLogicalPropertiesController.Caption);
        }

        protected override void PreLoadData(ILibraryProduct libraryProduct)
        {
            // Loads the logical data for the library product into the current context session.
            LibraryProductDataService.PreloadLogical(libraryProduct, ContextSession);
        }
    }
}
