/*
 * Runs the IO flavour of the product configuration detail screen, which has modules but no
 * typicals, so it builds on the plainer base controller. The properties area is replaced by two
 * tabs: module IO properties and attributes. The library pane lists the module IOs supplied by the
 * IO provider. Each focus change in the detail tree reloads the attribute grid from the focused
 * module IO, or from the module IO owning the focused folder, and may switch to the attributes
 * tab. The file viewer area always shows the not-supported view.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class ProductConfigurationDetailsIoController :
        ProductConfigurationDetailsBaseController<IProductDetailTreeIoController, IModuleIo>, IProductConfigurationDetailsIoController
    {
        /// <summary>
        /// The base receives only the module IO properties controller and the shared services. The
        /// attribute controller, IO provider and library detail controller are kept here; any null
        /// one throws ArgumentNullException.
        /// </summary>
        public ProductConfigurationDetailsIoController(IProductConfigurationDetailDependencies dependencies,
            IProductDetailTreeIoController productDetailTreeController,
            IModuleIoPropertiesController moduleIoPropertiesController,
            IAttributePropertiesController attributePropertiesController,
            IFileViewerController fileViewerController,
            IProductConfigurationCompositionService compositionService,
            IProductConfigurationSettings settingsService,
            IModuleIoProvider ioService,
            ILibraryDetailIoModuleController libraryDetailIoController)
            : base(dependencies, productDetailTreeController, moduleIoPropertiesController, fileViewerController, compositionService, settingsService)
        {
            fModuleIoPropertiesController = moduleIoPropertiesController ??
                                            throw new ArgumentNullException("IModuleIoPropertiesController");

            fAttributePropertiesController = attributePropertiesController ??
                                             throw new ArgumentNullException("IAttributePropertiesController");

            fIoService = ioService ??
                         throw new ArgumentNullException("IModuleIoProvider");

            fLibraryDetailIoController = libraryDetailIoController ??
                                         throw new ArgumentNullException("ILibraryDetailIoModuleController");

            // Must follow the assignments above, because subscribing dereferences the attribute
            // controller.
            SubscribeEvents();
        }


        private void SubscribeEvents()
        {
            // Hooks EnableLookUpEllipsis to the attribute controller's event of the same purpose.
            fAttributePropertiesController.EnableLookUpEllipsisEventHandler += EnableLookUpEllipsis;
        }


        public override TmFunctions ControllerFunction => TmFunctions.Library_Product_Configuration_Io;

        /// <summary>
        /// The library pane is a data view built from the module IOs the provider returns for this
        /// session.
        /// </summary>
        protected override IBaseGridUC CreateLibraryPropertiesUC(IContextSession contextSession)
        {
            var allFieldBusModuleIos = fIoService.GetModuleIos(contextSession, true);
            return fLibraryDetailIoController.GetIoLibraryDataView(allFieldBusModuleIos);
        }


        /// <summary>
        /// Replaces the base tab list without calling it: exactly two tabs, module IO properties
        /// first, then attributes.
        /// </summary>
        protected override IList<ITabPage> GetPropertiesView(IContextSession contextSession)
        {
            return new List<ITabPage>
            {
                CreatePropertiesTabPage(CreatePropertiesDetailUC(fModuleIoPropertiesController, contextSession, ControllerFunction)),
                CreatePropertiesTabPage(CreatePropertiesDetailUC<IAttributeBase>(fAttributePropertiesController, contextSession))
            };
        }

        /// <summary>
        /// Null when either the structure or its product is missing.
        /// </summary>
        protected override IEnumerable<IModuleIo> GetProperties(IProductStructureBase productStructure)
        {
            if (productStructure == null)
            {
                return null;
            }

            return productStructure.Product?.ModuleIos;
        }

        protected override void RefreshAttributePropertyView()
        {
            fAttributePropertiesController.RefreshAllValueAsObjectCells();
        }

        /// <summary>
        /// The attribute list starts empty, so nodes that are neither a folder nor a module IO
        /// clear the attribute grid. Example: an attribute folder under a module IO loads the
        /// parent's attributes and selects the attributes tab by caption. A module IO node loads
        /// its attributes, but its caption stays empty. A folder whose parent is not a module IO
        /// falls back to the empty list.
        /// </summary>
        protected override void OnProductDetailFocusedNodeChanged(IType nodeItem)
        {
            base.OnProductDetailFocusedNodeChanged(nodeItem);

            var caption = string.Empty;
            IEnumerable<IAttributeBase> attributes = new List<IAttributeBase>();

            switch (nodeItem)
            {
                case IVisitorFolder visitorFolder:
                    caption = visitorFolder.Type == EntityType.Attribute ? fAttributePropertiesController.Caption : string.Empty;
                    attributes = (visitorFolder.Parent as IModuleIo)?.Attributes ?? new List<IAttributeBase>();
                    break;
                case IModuleIo io:
                    attributes = io.Attributes;
                    break;
            }

            fAttributePropertiesController.RefreshData(attributes);
            PropertiesView.SelectTabPage(caption);
        }

        /// <summary>
        /// Each created properties control gets this controller's AfterCellValueValidate handler,
        /// so edits made in that grid reach it.
        /// </summary>
        private IBaseGridUC CreatePropertiesDetailUC(IModuleIoPropertiesController moduleIoPropertiesController, IContextSession contextSession, TmFunctions tmFunction)
        {
            var uc = moduleIoPropertiesController.GetPropertiesUC(contextSession, tmFunction);
            uc.Caption = moduleIoPropertiesController.Caption;
            uc.Dock = System.Windows.Forms.DockStyle.Fill;
            uc.AfterCellValueValidate += PropertiesDetailUC_AfterCellValueValidate;

            return uc;
        }

        protected override void PreLoadData(ILibraryProduct libraryProduct)
        {
            LibraryProductDataService.LoadDataFromModuleIo(libraryProduct, ContextSession);
        }


        /// <summary>
        /// IO modules have no file to display, so the viewer slot always holds the not-supported
        /// control.
        /// </summary>
        protected override IBaseUC GetViewerUC()
        {
            return FileViewerController.GetFileViewerNotSupported();
        }
    }
}
