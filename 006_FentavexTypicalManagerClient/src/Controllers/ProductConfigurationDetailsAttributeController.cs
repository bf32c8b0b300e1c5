/*
 * Adapts the product configuration details screen to attributes. It builds a library attribute
 * grid, a value-set viewer and an attribute properties panel around the inherited product detail
 * tree. Events from those child controllers and from the tree are passed on through this
 * controller's own events. When a selection list changes, the session's lookup lists are synced,
 * allowed values are updated and all views are refreshed while a progress dialog is shown. The
 * context session is stored only when the library grid is created, and the interface-level refresh
 * does nothing until then.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;
using Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;
using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class ProductConfigurationDetailsAttributeController : ProductConfigurationDetailsBaseController<IProductDetailTreeAttributesController, IAttributeBase>, IProductConfigurationDetailsAttributeController
    {
        public ProductConfigurationDetailsAttributeController(IProductConfigurationDetailDependencies dependencies,
            IProductDetailTreeAttributesController productDetailTreeController,
            IAttributePropertiesController propertiesController,
            ILibraryDetailAttributesController libraryDetailAttributesController,
            IFileViewerController fileViewerController,
            IProductConfigurationCompositionService compositionService,
            IProductConfigurationSettings settingsService,
            IValueSetViewerController valueSetViewerController,
            IProductConfigurationSessionHelper productConfigurationSessionHelper,
            Lazy<ISelectionListValuesHelper> selectionListValuesHelper) 
            : base(dependencies, productDetailTreeController, propertiesController, fileViewerController, compositionService, settingsService)
        {
            fLibraryDetailsAttributeController = libraryDetailAttributesController.ThrowIfNull(nameof(ILibraryDetailAttributesController));
            fValueSetViewerController = valueSetViewerController.ThrowIfNull(nameof(IValueSetViewerController));
            ProductConfigurationSessionHelper = productConfigurationSessionHelper.ThrowIfNull(nameof(IProductConfigurationSessionHelper));
            fSelectionListValuesHelper = selectionListValuesHelper.ThrowIfNull(nameof(ISelectionListValuesHelper));
            fAttributePropertiesController= propertiesController;
            // Subscribing comes last because the handlers it attaches read the fields assigned
            // above. ProductDetailTreeController comes from the base constructor, which has
            // already run.
            SubscribeEvents();
        }

        private readonly ILibraryDetailAttributesController fLibraryDetailsAttributeController;
        private readonly IValueSetViewerController fValueSetViewerController;
        /// <summary>
        /// Lazy, so the helper is only created the first time a delete check on selection list
        /// items needs it.
        /// </summary>
        private readonly Lazy<ISelectionListValuesHelper> fSelectionListValuesHelper;
        private readonly IAttributePropertiesController fAttributePropertiesController;
        /// <summary>
        /// Stays null until GetViewerUC runs; every value-set refresh passes this instance, whether
        /// or not it has been created yet.
        /// </summary>
        private IValueSetAttributeValuesUC fValueSetAttributeValuesUC;
        /// <summary>
        /// Set in CreateLibraryPropertiesUC, and its presence is the whole test in
        /// IsUserControlLoaded.
        /// </summary>
        private IContextSession fContextSession;

        private IProductConfigurationSessionHelper ProductConfigurationSessionHelper { get; }

        #region Events

        public event EventHandler LibraryAttributePropertyChanged;
        public event EventHandler AfterReorderTreeListNodes;
        public event CheckCanRemoveFromConfigurationEventHandler CanRemoveElementFromConfiguration;
        public event ItemsEventHandler<IType> BeforeDeleteNodes;
        /// <summary>
        /// Raised with the library controller's own sender and CancelEventArgs, so a subscriber
        /// that sets Cancel answers the library controller directly.
        /// </summary>
        public event CancelEventHandler CanManageSelectionLists;
        #endregion

        public override TmFunctions ControllerFunction => TmFunctions.Library_Product_Configuration_Attributes;

        private void SubscribeEvents()
        {
            ProductDetailTreeController.OnValueSetUnlinked +=
                ProductDetailTreeControllerOnValueSetUnlinked;
            fLibraryDetailsAttributeController.OnCanDeleteItemsEventHandler +=
                AttributeFormControllerCanDeleteItems;
            fLibraryDetailsAttributeController.OnSelectionListUpdated += SelectionListUpdated;
            fLibraryDetailsAttributeController.CanManageSelectionLists += LibraryDetailsCanManageSelectionLists;
            fAttributePropertiesController.EnableLookUpEllipsisEventHandler += this.EnableLookUpEllipsisEventHandler;
        }

        private void LibraryDetailsCanManageSelectionLists(object sender, CancelEventArgs e)
        {
            CanManageSelectionLists?.Invoke(sender, e);
        }

        private void EnableLookUpEllipsisEventHandler(object sender, EnableLookUpEllipsisEventArgs e)
        {
            // A null LibraryProduct or a non-root one gives false, so the lookup ellipsis is
            // enabled only for a loaded root product.
            e.IsEllipsisEnabled = this.LibraryProduct?.IsRoot == true;
        }

        private void SelectionListUpdated(object sender, EventArgs e)
        {
            // The finally block closes the progress dialog even when the sync or a refresh throws.
            try
            {
                DialogProgress.ShowForm(WaitAction.Initialize);
                // The session's lookup lists are synced first, so the allowed values and the
                // refreshed views below read the updated lists.
                ProductConfigurationSessionHelper.SyncLookupItemListsInSession(ContextSession);
                UpdateAllowedValues();
                RefreshViews();
            }
            finally
            {
                DialogProgress.CloseForm();
            }
        }

        private void AttributeFormControllerCanDeleteItems(object sender, CanDeleteItemsEventArgs e)
        {
            // The helper writes its decision into the event args, which the library controller
            // then reads back.
            fSelectionListValuesHelper.Value.CanDeleteSelectionListItems(e, ContextSession);
        }

        private void ProductDetailTreeControllerOnValueSetUnlinked(object sender, EventArgs e)
        {
            // Uses the overload without a value set, unlike the other refresh calls, which pass
            // the current product's value set.
            fValueSetViewerController.RefreshValueSetAttributeValuesView(fValueSetAttributeValuesUC);
        }

        #region Overrides

        protected override IBaseGridUC CreateLibraryPropertiesUC(IContextSession contextSession)
        {
            // Storing the session here is what lets the explicit RefreshViews below run.
            fContextSession = contextSession;
            var retVal = fLibraryDetailsAttributeController.CreateAttributeDataViewLibrary(contextSession);
            fLibraryDetailsAttributeController.ShowButtons(true);
            // Any change to the attribute collection in the library grid triggers a full view
            // refresh.
            fLibraryDetailsAttributeController.OnAttributeInCollectionChanged += (sender, e) =>
            {
                RefreshViews();
            };
            return retVal;
        }

        protected override bool OnAcceptSources(ILinked target,
            List<ILinked> sources,
            DevExpress.XtraTreeList.DragInsertPosition dragInsertPosition)
        {
            // Drops onto a product node are refused, and so are drops with no target node unless
            // the insert position is None; for example, a null target with position Before is
            // rejected, while a null target with None goes to the base check.
            if (target is IProduct || (target is null && dragInsertPosition != DevExpress.XtraTreeList.DragInsertPosition.None))
                return false;

            return base.OnAcceptSources(target, sources, dragInsertPosition);
        }
        #endregion


        /// <summary>
        /// Explicit interface entry point, so callers of the interface get a guarded refresh; the
        /// protected RefreshViews below has no such guard.
        /// </summary>
        void IProductConfigurationDetailsAttributeController.RefreshViews()
        {
            if (!IsUserControlLoaded())
            {
                return;
            }
            this.RefreshViews();
        }


        private void UpdateAllowedValues()
        {
            fAttributePropertiesController.UpdateUnsavedAllowedValues();
        }
        
        /// <summary>
        /// Refresh order is the tree data, then the value-set viewer with the current product's
        /// value set (null when no product is loaded), then listeners of
        /// LibraryAttributePropertyChanged, and last the properties panel values.
        /// </summary>
        protected void RefreshViews()
        {
            ProductDetailsView.RefreshData();
            fValueSetViewerController.RefreshValueSetAttributeValuesView(fValueSetAttributeValuesUC,
                LibraryProduct?.Product?.ValueSet);
            LibraryAttributePropertyChanged?.Invoke(this, EventArgs.Empty);
            
            fAttributePropertiesController.RefreshValues();
        }
       

        private bool IsUserControlLoaded()
        {
            return fContextSession is not null;
        }
        
        #region Overrides

        protected override IBaseUC GetViewerUC()
        {
            fValueSetAttributeValuesUC = fValueSetViewerController.GetValueSetAttributeValuesView();
            return fValueSetAttributeValuesUC;
        }

        protected override void LoadProductDetails(ILibraryProduct libraryProduct)
        {
            // The base load runs first, and the lines below read the LibraryProduct property
            // rather than the parameter.
            base.LoadProductDetails(libraryProduct);
            fValueSetViewerController.RefreshValueSetAttributeValuesView(fValueSetAttributeValuesUC, libraryProduct?.Product?.ValueSet);
            // Both the context buttons and the regular buttons of the library grid are enabled
            // only when the library product is the root.
            fLibraryDetailsAttributeController.EnableContextButtons(LibraryProduct.IsRoot);
            fLibraryDetailsAttributeController.EnableButtons(LibraryProduct.IsRoot);
        }

        protected override IBaseDBTreeListUC InitProductDetailsUC(IContextSession contextSession)
        {
            var retVal = base.InitProductDetailsUC(contextSession);
            // The base creates the tree control; this override only attaches the
            // attribute-specific handlers to it.
            retVal.OnAfterTreeSetCellValue += TreeListUc_OnAfterTreeSetCellValue;
            retVal.CheckUnlinkPermitted += TreeListUcCheckUnlinkPermitted;
            retVal.AfterReorderTreeListNodes += TreeListUcAfterReorderTreeListNodes;
            // Deletion of tree nodes is announced through BeforeDeleteNodes before it happens, and
            // registered with the trash afterwards.
            retVal.BeforeNodesDeleted += (sender, args) =>
            {
                BeforeDeleteNodes?.Invoke(sender, args);
            };
            retVal.AfterNodesDeleted += ProductDetailTreeListUC_AfterNodesDeleted;
            
            return retVal;
        }

        /// <summary>
        /// Intentionally empty: attribute grids keep their fields whatever the root flag is.
        /// </summary>
        protected override void UpdateGridFields(bool isLibraryProductRoot)
        {
        }

        protected override bool CanRemoveFromConfigurationMap(IFentavexBase fentavexBase)
        {
            // CanRemove starts as false, so with no subscriber the element is never removable; a
            // subscriber must set it to allow removal.
            var args = new CheckCanRemoveFromConfigurationEventArgs(fentavexBase, false);
            CanRemoveElementFromConfiguration?.Invoke(this, args);
            return args.CanRemove;
        }

        private void TreeListUcAfterReorderTreeListNodes(object sender, EventArgs e)
        {
            AfterReorderTreeListNodes?.Invoke(sender, e);
        }

        private void TreeListUc_OnAfterTreeSetCellValue(object sender, AfterTreeSetCellValueEventArgs e)
        {
            // Only edits to value-set placeholder nodes affect the value-set viewer and the
            // properties panel; edits to other nodes are ignored here.
            if (e.FentavexNode is not IValueSetPlaceHolder)
            {
                return;
            }
            fValueSetViewerController.RefreshValueSetAttributeValuesView(fValueSetAttributeValuesUC, LibraryProduct?.Product?.ValueSet);
            RefreshAttributePropertyView();
        }

        private void ProductDetailTreeListUC_AfterNodesDeleted(object sender, ItemsEventArgs<IType> e)
        {
            // Only deleted items that are IFentavexBase are registered as moving to trash; other
            // types are skipped.
            foreach (var fentavexBase in e.Items.OfType<IFentavexBase>())
            {
                CompositionService.RegisterEntityMovingToTrash(ProductConfiguration, fentavexBase);
            }
        }

        protected override IEnumerable<IAttributeBase> GetProperties(IProductStructureBase productStructure)
        {
            if (productStructure is null)
            {
                return null;
            }
            // Structures that are not IProductRelatable, or that have no product, yield null, the
            // same as a null structure.
            return (productStructure as IProductRelatable)?.Product?.Attributes;
        }

        protected override void RefreshAttributePropertyView()
        {
            fAttributePropertiesController.RefreshValues();
        }

        protected override bool AllowUnlinkItems(IEnumerable<IFentavexBase> items)
        {
            // Materialized once so the items are enumerated a single time for both the attribute
            // filter and the base call.
            var list = items.ToList();
            var selectedAttribs = list.OfType<IAttributeBase>().ToList();

            // If any attributes are selected, only those attributes are checked by the properties
            // controller and other items are not considered; for example, two attributes plus one
            // other node sends just the two attributes. With no attributes selected, the base
            // decides on the full list.
            return selectedAttribs.Any()
                ? fAttributePropertiesController.DoAllowDelete(selectedAttribs, true)
                : base.AllowUnlinkItems(list);
        }

        #endregion
    }
}
