/*
 * Adapts the generic module-based product configuration details controller to SCADA modules. It
 * supplies the three hooks the base relies on: SCADA modules from a product, selection typicals
 * from a module, and the owning module from a typical. The hooks that take a possibly null
 * argument return null for it. When a SCADA typical is focused, this class brings the typical tab
 * forward after the base has handled the node. It also preloads SCADA data for a library product
 * into the session.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class ProductConfigurationDetailsScadaController : ProductConfigurationDetailsModuleBaseController<
        IProductDetailTreeScadaController, IModuleScada, ISelectionTypicalScada>, IProductConfigurationDetailsScadaController
    {
        public ProductConfigurationDetailsScadaController(IProductConfigurationDetailDependencies dependencies, IProductDetailTreeScadaController productDetailTreeController, IModuleScadaPropertiesController propertiesController, IAttributePropertiesController attributePropertiesController, ITypicalScadaPropertiesController typicalPropertiesController, ILibraryDetailScadaModuleController libraryDetailModuleController, IFileViewerController fileViewerController, IProductConfigurationCompositionService compositionService, IProductConfigurationSettings settingsService) : 
            base(dependencies, productDetailTreeController, propertiesController, attributePropertiesController, typicalPropertiesController, libraryDetailModuleController, fileViewerController, compositionService, settingsService)
        {
            // Keeps the SCADA-typed typical controller so its Caption is available in the focus
            // handler. The base class holds the same object as fTypicalPropertiesController.
            this.fTypicalScadaPropertiesController = typicalPropertiesController;
        }
        public override TmFunctions ControllerFunction { get { return TmFunctions.Library_Product_Configuration_Scada; } }

        protected override IEnumerable<IModuleScada> GetModules(IProduct product)
        {
            // A null product yields null. The base GetProperties replaces that with an empty
            // sequence.
            if (product == null) return null;
            return product.ModuleScadas;
        }

        protected override IEnumerable<ISelectionTypicalScada> GetTypicals(IModuleScada module)
        {
            // Guards against a null module by returning null. RefreshModuleData would then fail on
            // ToList, but it reads module.Attributes first, so it never passes null here.
            if (module == null) return null;
            return module.SelectionTypicalScadas;
        }

        protected override IModuleScada GetModule(ISelectionTypicalScada typical)
        {
            // A null typical gives a null module.
            if (typical == null) return null;
            return typical.ModuleScada;
        }

        protected override void OnProductDetailFocusedNodeChanged(Interface.BusinessLayer.Basic.IType nodeItem)
        {
            // The base refreshes the typical's module without touching the file viewer and selects
            // no tab for typicals. The check below then selects the SCADA typical tab.
            base.OnProductDetailFocusedNodeChanged(nodeItem);

            if (nodeItem is ISelectionTypicalScada)
                PropertiesView.SelectTabPage(fTypicalScadaPropertiesController.Caption);
        }

        protected override void PreLoadData(ILibraryProduct libraryProduct)
        {
            // Loads the SCADA data for the library product into the current context session.
            LibraryProductDataService.PreloadScada(libraryProduct, ContextSession);
        }
    }
}
