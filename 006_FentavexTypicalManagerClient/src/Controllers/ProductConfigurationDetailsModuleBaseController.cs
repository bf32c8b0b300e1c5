/*
 * Generic base for product configuration controllers whose products are built from modules that
 * hold attributes and selection typicals. It adds an attribute tab and a typical tab after the
 * base tabs. When a tree node is focused, it works out which module the node belongs to and fills
 * both tabs from that module. Derived classes supply GetModules, GetTypicals and GetModule, which
 * connect the generic types to concrete ones. The three extra controllers are checked and stored
 * in the constructor before the attribute event is subscribed, because SubscribeEvents
 * dereferences the stored attribute controller.
 */
using System.Collections.Generic;
using System.Linq;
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
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal abstract partial class ProductConfigurationDetailsModuleBaseController<TProductDetailController, TModule, TTypical> : ProductConfigurationDetailsBaseController<TProductDetailController, TModule>
        where TProductDetailController : IProductDetailTreeBaseController
        where TModule : IModuleBase
        where TTypical : ISelectionTypicalBase
    {
        /// <summary>
        /// Only the three controllers added by this class are null-checked here. The rest go
        /// straight to the base constructor.
        /// </summary>
        protected ProductConfigurationDetailsModuleBaseController(
            IProductConfigurationDetailDependencies dependencies,
            TProductDetailController productDetailTreeController,
            IModulePropertiesController<TModule> propertiesController,
            IAttributePropertiesController attributePropertiesController,
            ITypicalPropertiesController<TTypical> typicalPropertiesController,
            ILibraryDetailModuleController libraryDetailModuleController,
            IFileViewerController fileViewerController,
            IProductConfigurationCompositionService compositionService,
            IProductConfigurationSettings settingsService)
            : base(dependencies, productDetailTreeController, propertiesController, fileViewerController, compositionService, settingsService)
        {
            CheckArgumentNull(attributePropertiesController, nameof(IAttributePropertiesController));
            CheckArgumentNull(typicalPropertiesController, nameof(ITypicalPropertiesController<TTypical>));
            CheckArgumentNull(libraryDetailModuleController, nameof(ILibraryDetailModuleController));

            this.fAttributePropertiesController = attributePropertiesController;
            this.fTypicalPropertiesController = typicalPropertiesController;
            this.fLibraryDetailController = libraryDetailModuleController;
            // Must stay after the field assignments: SubscribeEvents reads
            // fAttributePropertiesController and would fail on an unassigned field.
            SubscribeEvents();
        }

        private void SubscribeEvents()
        {
            // The attribute controller raises this event so that EnableLookUpEllipsis can decide
            // whether the look-up ellipsis is enabled.
            fAttributePropertiesController.EnableLookUpEllipsisEventHandler += new EnableLookUpEllipsisEventHandler(EnableLookUpEllipsis);
        }

        protected override IList<ITabPage> GetPropertiesView(IContextSession contextSession)
        {
            // The base tabs come first, then the attribute tab, then the typical tab. This order
            // is the tab order, and the Captions are later used to select the tabs by name.
            IList<ITabPage> pages = base.GetPropertiesView(contextSession);
            pages.Add(CreatePropertiesTabPage(CreatePropertiesDetailUC<IAttributeBase>(fAttributePropertiesController, contextSession)));
            pages.Add(CreatePropertiesTabPage(CreatePropertiesDetailUC<TTypical>(fTypicalPropertiesController, contextSession)));

            return pages;
        }


        protected override IBaseGridUC CreateLibraryPropertiesUC(IContextSession contextSession)
        {
            return this.fLibraryDetailController.GetModuleDataViewLibrary(contextSession);
        }
        protected override IEnumerable<TModule> GetProperties(IProductStructureBase productStructure)
        {
            // A null structure, a null product or a null result from GetModules all give an empty
            // sequence. Callers of GetProperties never receive null.
            return this.GetModules(productStructure?.Product) ?? Enumerable.Empty<TModule>();
        }

        protected override void OnProductDetailFocusedNodeChanged(IType nodeItem)
        {
            // Nodes that match no branch below keep this empty caption, and it is still passed to
            // SelectTabPage.
            var tabpage = string.Empty;
            // For folders, the tab depends on the folder's entity type. Any of the four typical
            // kinds selects the typical tab, Attribute selects the attribute tab, and other types
            // select no tab. The folder's parent module is refreshed only when it is of this
            // controller's TModule type.
            if (nodeItem is IVisitorFolder folder)
            {
                var entityType = folder.Type;
                switch (entityType)
                {
                    case EntityType.TypicalAuto:
                    case EntityType.TypicalHMI:
                    case EntityType.TypicalLogical:
                    case EntityType.TypicalScada:
                        tabpage = fTypicalPropertiesController.Caption;
                        break;
                    case EntityType.Attribute:
                        tabpage = fAttributePropertiesController.Caption;
                        break;
                    default:
                        break;
                }
                IFentavexBase parent = folder.Parent;
                if (parent is TModule module)
                {
                    RefreshModuleData(module);
                }
            }
            else if (nodeItem is IAttributeBase attribute)
            {
                tabpage = fAttributePropertiesController.Caption;
                // The attribute's Module is cast to TModule, so an attribute whose module is of
                // another kind throws InvalidCastException.
                RefreshModuleData((TModule)attribute.Module);
            }
            else if (nodeItem is TModule theModule)
            {
                RefreshModuleData(theModule);
            }
            else if (nodeItem is TTypical typ)
            {
                // The file viewer is not updated here. Otherwise the refresh would load the
                // module's lowest-sequence typical into the viewer instead of keeping the focused
                // one. The tab name stays empty, and derived classes select the typical tab
                // themselves.
                RefreshModuleData(GetModule(typ), updateFileViewer: false);
            }

            PropertiesView.SelectTabPage(tabpage);
        }

        protected override void LoadProductDetails(ILibraryProduct libraryProduct)
        {
            // Returns early when the product has modules of this kind. The viewer and both grids
            // are cleared only for a product without modules, so stale rows from the previous
            // product are not left behind.
            if (GetModules(libraryProduct.Product).Any())
            {
                return;
            }

            this.FileViewerClearData();
            fAttributePropertiesController.RefreshData(null);
            fTypicalPropertiesController.RefreshData(null);
        }

        protected void RefreshModuleData(TModule module)
        {
            RefreshModuleData(module, updateFileViewer: true);
        }

        protected void RefreshModuleData(TModule module, bool updateFileViewer)
        {
            // Requires a non-null module. Attributes are loaded before the typicals.
            fAttributePropertiesController.RefreshData(module.Attributes);

            // Materialized once, because the list feeds both the grid and the file-viewer ordering
            // below.
            var typicals = GetTypicals(module).ToList();
            // The typical grid is read-only only when the module's owner is a product that is not
            // the root. Root products and owners that are not IProduct stay editable. The flag is
            // set before the grid fields and rows are refreshed.
            this.fTypicalPropertiesController.ReadOnly = module.GetOwner() is IProduct prod && !prod.IsRoot;
            fTypicalPropertiesController.UpdateGridFields(ContextSession);
            fTypicalPropertiesController.RefreshData(typicals);
            if (updateFileViewer)
                this.SetFileViewerTypicalData(typicals.OrderBy(x => x.SequenceNumber).FirstOrDefault());
        }

        protected override void RefreshAttributePropertyView()
        {
            // Refreshes the values in the attribute grid without reloading its rows.
            fAttributePropertiesController.RefreshValues();
        }

        protected override void BeforeUnLinkModule(object sender, System.EventArgs e)
        {
            // Empties the typical grid before a module is unlinked, so it stops listing that
            // module's typicals.
            this.fTypicalPropertiesController.RefreshData(null);
        }
    }
}
