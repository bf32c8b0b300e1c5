/*
 * Runs the electrical flavour of the product configuration detail screen, where modules are module
 * electricals and typicals are selection typical electricals. On top of the base tabs it adds a
 * typical configuration tab, built by a separate configuration controller. That tab is shown,
 * refreshed and selected only while a selection typical electrical node is focused, and hidden
 * otherwise. Typicals whose library info marks them as derived from a typical get the file
 * viewer's not-supported view instead of the base file display.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Controllers.Properties.TypicalConfiguration;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class ProductConfigurationDetailsElectricalController :
        ProductConfigurationDetailsModuleBaseController<IProductDetailTreeElectricalController, IModuleElectrical, ISelectionTypicalElectrical>,
        IProductConfigurationDetailsElectricalController
    {
        /// <summary>
        /// The configuration controller is not handed to the base; it is kept here to build the
        /// extra tab and refresh it on focus changes, and a null one throws ArgumentNullException.
        /// </summary>
        public ProductConfigurationDetailsElectricalController(IProductConfigurationDetailDependencies dependencies,
            IProductDetailTreeElectricalController productDetailTreeController,
            IModuleElectricalPropertiesController electricalPropertiesController,
            IAttributePropertiesController attributePropertiesController,
            ITypicalElectricalPropertiesController typicalPropertiesController,
            ITypicalElectricalConfigurationController typicalConfigurationController,
            ILibraryDetailElectricalModuleController libraryDetailElectricalController,
            IFileViewerController fileViewerController,
            IProductConfigurationCompositionService compositionService,
            IProductConfigurationSettings settingsService)
            : base(dependencies, productDetailTreeController, electricalPropertiesController,
                  attributePropertiesController, typicalPropertiesController,
                  libraryDetailElectricalController, fileViewerController, compositionService, settingsService)
        {

            fTypicalConfigurationController = typicalConfigurationController ??
                                              throw new ArgumentNullException("ITypicalElectricalConfigurationController");
        }

        public override TmFunctions ControllerFunction => TmFunctions.Library_Product_Configuration_Electrical;

        /// <summary>
        /// The configuration tab is appended after the base's tabs. Its caption is copied from the
        /// controller so that later visibility and selection calls by caption find it.
        /// </summary>
        protected override IList<ITabPage> GetPropertiesView(IContextSession contextSession)
        {
            var list = base.GetPropertiesView(contextSession);

            list.Add(CreatePropertiesTabPage(CreateTypicalConfigurationDetailUC()));

            return list;
        }


        private IBaseUC CreateTypicalConfigurationDetailUC()
        {
            var typicalConfigurationDetailUC = fTypicalConfigurationController.GetConfigurationUC();
            typicalConfigurationDetailUC.Caption = fTypicalConfigurationController.Caption;
            typicalConfigurationDetailUC.Dock = DockStyle.Fill;

            return typicalConfigurationDetailUC;
        }


        protected override IEnumerable<IModuleElectrical> GetModules(IProduct product)
        {
            if (product == null)
            {
                return null;
            }

            return product.ModuleElectricals;
        }

        /// <summary>
        /// Unlike the other two overrides there is no null guard here, so the module must not be
        /// null.
        /// </summary>
        protected override IEnumerable<ISelectionTypicalElectrical> GetTypicals(IModuleElectrical module)
        {
            return module.SelectionTypicalElectricals;
        }

        protected override IModuleElectrical GetModule(ISelectionTypicalElectrical typical)
        {
            if (typical == null)
            {
                return null;
            }

            return typical.ModuleElectrical;
        }

        /// <summary>
        /// For a selection typical electrical node, the configuration tab is refreshed with that
        /// typical and its module's data is refreshed too. The tab is then made visible and
        /// selected. For any other node the tab is hidden and the selection is left as the base set
        /// it.
        /// </summary>
        protected override void OnProductDetailFocusedNodeChanged(IType nodeItem)
        {
            base.OnProductDetailFocusedNodeChanged(nodeItem);

            var visible = false;

            if (nodeItem is ISelectionTypicalElectrical selectionTypicalElectrical)
            {
                fTypicalConfigurationController.RefreshData(selectionTypicalElectrical);
                visible = true;
                RefreshModuleData(selectionTypicalElectrical.ModuleElectrical, false);
            }

            PropertiesView.SetTabPageVisibility(fTypicalConfigurationController.Caption, visible);

            if (visible)
            {
                PropertiesView.SelectTabPage(fTypicalConfigurationController.Caption);
            }
        }

        protected override void PreLoadData(ILibraryProduct libraryProduct)
        {
            LibraryProductDataService.LoadDataFromModuleElectrical(libraryProduct, ContextSession);
        }


        /// <summary>
        /// A null typical makes the null-conditional comparison false, so null goes to the base
        /// implementation; only an explicit DerivedFromTypical of true gets the not-supported view.
        /// </summary>
        protected override void SetFileViewerTypicalData(ISelectionTypicalBase selectionTypical)
        {
            if (selectionTypical?.GetLibraryInfoData().DerivedFromTypical == true)
            {
                FileViewerController.ShowNotSupported();
            }
            else
            {
                base.SetFileViewerTypicalData(selectionTypical);
            }
        }
    }

}
