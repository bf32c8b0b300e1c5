/*
 * Builds and wires the detail panels of a product-configuration screen: a library-properties grid,
 * a product-details tree, a tabbed properties view and a viewer, which Initialize lays out in two
 * columns. LoadProductDetails then stores the library product and, in a fixed order, reloads the
 * tree and the properties grid. Events from the tree controller and its tree control become
 * configuration-setting changes, relayed events, node refreshes and unlink checks. Drag-and-drop
 * and Link requests resolve an owner and a sequence number before handing the sources to the
 * linker or the product link controller. Subclasses supply the function, the property rows, the
 * library grid and optional hooks.
 */
namespace Fentavex.TypicalManager.Client.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraTreeList;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.Components.Treelist;
    using Fentavex.TypicalManager.Client.Events;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Client.Utils;
    using Fentavex.TypicalManager.Common.UI;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;
    using Fentavex.TypicalManager.Common.UI.Interfaces;
    using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
    using Fentavex.TypicalManager.Common.UI.Events;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
    using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
    using Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;
    using Fentavex.TypicalManager.Client.UserControls.ProductConfigurationDetails;
    using Fentavex.TypicalManager.Services;
    using TabPage = Fentavex.TypicalManager.Client.UserControls.TabViewUC.TabPage;

    /// <summary>
    /// TProductDetailController supplies the details tree control and the events handled below.
    /// TEntity is the row type shown by the properties controller and returned by GetProperties.
    /// </summary>
    internal abstract class ProductConfigurationDetailsBaseController<TProductDetailController, TEntity> : BaseController,
        IProductConfigurationDetailsBaseController
        where TProductDetailController : IProductDetailTreeBaseController
        where TEntity : IFentavexBase
    {
        /// <summary>
        /// The base is fixed to GuiView.ProductStructure. SetEvents runs here, once per instance
        /// and before Initialize, so tree-controller handlers that touch ProductDetailsView only
        /// work once Initialize has created that view.
        /// </summary>
        protected ProductConfigurationDetailsBaseController(IProductConfigurationDetailDependencies dependencies,
            TProductDetailController productDetailTreeController, IPropertiesController<TEntity> propertiesController,
            IFileViewerController fileViewerController,
            IProductConfigurationCompositionService compositionService,
            IProductConfigurationSettings settingsService)
            : base(GuiView.ProductStructure)
        {
            // The name handed to ThrowIfNull is the interface name, not the parameter name.
            this.ProductDetailTreeController = productDetailTreeController.ThrowIfNull(nameof(IProductDetailTreeBaseController));
            this.fPropertiesController = propertiesController.ThrowIfNull(nameof(IPropertiesController<TEntity>));
            this.FileViewerController = fileViewerController.ThrowIfNull(nameof(IFileViewerController));
            this.CompositionService = compositionService.ThrowIfNull(nameof(IProductConfigurationCompositionService));
            this.fConfigurationSettingsService = settingsService.ThrowIfNull(nameof(IProductConfigurationSettings));
            // Dependencies is stored as given and read on every access by ProductLinkController
            // and LibraryProductDataService.
            this.Dependencies = dependencies;
            this.SetEvents();
        }

        /// <summary>
        /// ConfigurationRemoved is raised with the removed item as sender, while
        /// ConfigurationsRemoved is raised with this controller as sender.
        /// </summary>
        public event ConfigurationRemovedEventHandler ConfigurationRemoved;
        public event ConfigurationsRemovedEventHandler ConfigurationsRemoved;

        /// <summary>
        /// Both of these events pass on the tree controller's sender and arguments unchanged.
        /// </summary>
        public event ShowAttributeRelationsEventHandler OnShowAttributeRelations;
        public event SelectedItemsChangedEventHandler<IFentavexBase> OnShowInConfigurationMap;

        private readonly IPropertiesController<TEntity> fPropertiesController;
        private readonly IProductConfigurationSettings fConfigurationSettingsService;
        /// <summary>
        /// Null means no gray-out filter. SetSelectedProductConfigurationElements sets it and
        /// ProductDetailsView_GrayOutRecord reads it.
        /// </summary>
        private IEnumerable<IProductConfigurationElement> fSelectedProductConfigurationElements;

        protected TProductDetailController ProductDetailTreeController { get; }
        protected IFileViewerController FileViewerController { get; }
        protected IProductConfigurationCompositionService CompositionService { get; }
        protected IProductConfigurationDetailDependencies Dependencies { get; }
        /// <summary>
        /// ContextSession is set by Initialize and LibraryProduct by LoadProductDetails. The three
        /// views stay null until Initialize creates them.
        /// </summary>
        protected IContextSession ContextSession { get; private set; }
        protected ILibraryProduct LibraryProduct { get; private set; }
        protected IBaseGridUC LibraryPropertiesUC { get; private set; }
        protected IBaseDBTreeListUC ProductDetailsView { get; private set; }
        protected ITabViewUC PropertiesView { get; private set; }

        string IProductConfigurationDetailsBaseController.Caption => this.fPropertiesController.Caption;

        private IProductLinkController ProductLinkController => this.Dependencies.ProductLinkController;
        protected ILibraryProductDataService LibraryProductDataService => this.Dependencies.LibraryProductDataService;

        /// <summary>
        /// Null until a library product has been loaded; AddOrRemoveConfigurationSetting and the
        /// gray-out check read it through this property.
        /// </summary>
        protected IProductConfiguration ProductConfiguration => this.LibraryProduct?.ProductConfiguration;

        /// <summary>
        /// Subscribes to the tree controller's relation, removal, default-off and configuration-map
        /// events. The configuration-map event is forwarded through a lambda rather than a named
        /// method.
        /// </summary>
        private void SetEvents()
        {
            this.ProductDetailTreeController.OnShowAttributeRelations += this.ProductDetailTreeControllerOnShowAttributeRelations;
            this.ProductDetailTreeController.ConfigurationsRemoved += this.ProductDetailTreeControllerConfigurationsRemoved;

            this.ProductDetailTreeController.OnDefaultOffModulesChanged += this.ProductDetailTreeControllerOnDefaultOffModulesChanged;
            this.ProductDetailTreeController.OnDefaultOffTypicalsChanged += this.ProductDetailTreeControllerOnDefaultOffTypicalsChanged;
            this.ProductDetailTreeController.OnDefaultOffAttributesChanged += this.ProductDetailTreeControllerOnDefaultOffAttributesChanged;

            this.ProductDetailTreeController.OnShowInConfigurationMap += (sender, e) =>
            {
                this.OnShowInConfigurationMap?.Invoke(sender, e);
            };
        }

        /// <summary>
        /// The three stored views are returned as they are, so they are null before Initialize. The
        /// viewer goes through InitViewerUC again on every call, which re-applies its name, caption
        /// and tags.
        /// </summary>
        IBaseUC[] IProductConfigurationDetailsBaseController.GetDetails()
        {
            return new IBaseUC[]
            {
                this.LibraryPropertiesUC,
                this.ProductDetailsView,
                this.PropertiesView,
                this.InitViewerUC()
            };
        }
        
        /// <summary>
        /// Each view is created only while its property is still null, so a repeated Initialize
        /// reuses the existing controls and does not subscribe their handlers again. The viewer is
        /// the exception and is rebuilt through InitViewerUC on every call.
        /// </summary>
        ViewInfoDto IProductConfigurationDetailsBaseController.Initialize(IContextSession contextSession)
        {
            this.ContextSession = contextSession;
            // The subclass's ControllerFunction is copied into TmFunction before any view is
            // built.
            this.TmFunction = this.ControllerFunction;

            if (this.LibraryPropertiesUC == null)
            {
                this.LibraryPropertiesUC = this.InitLibraryPropertiesUC(contextSession);
                this.SetTags(this.LibraryPropertiesUC);
            }

            if (this.ProductDetailsView == null)
            {
                this.ProductDetailsView = this.InitProductDetailsUC(contextSession);
                this.SetTags(this.ProductDetailsView);
            }

            if (this.PropertiesView == null)
            {
                this.PropertiesView = this.InitPropertiesUC(contextSession);
                this.SetTags(this.PropertiesView);
            }

            var viewerUC = this.InitViewerUC();

            // Column one holds the details tree with the properties view and then the viewer
            // stacked below it. Column two holds only the library properties grid.
            return new ViewInfoBuilder()
                .AddNewColumn(this.ProductDetailsView)
                .AddBelow(this.PropertiesView)
                .AddBelow(viewerUC)
                    .AddNewColumn(this.LibraryPropertiesUC)
                .Build();
        }

        /// <summary>
        /// Wraps the tab pages from GetPropertiesView in one tab view and gives it the localized
        /// Properties text as both name and caption.
        /// </summary>
        private ITabViewUC InitPropertiesUC(IContextSession contextSession)
        {
            var tabPages = this.GetPropertiesView(contextSession);
            var tabViewUC = UserControlBuilder.BuildTabViewUC(tabPages);
            tabViewUC.Name = TextId.Caption_Properties.Text();
            tabViewUC.Caption = TextId.Caption_Properties.Text();

            return tabViewUC;
        }

        /// <summary>
        /// The name is always the Viewer text. The caption is the value-set grid header for the
        /// attributes function and the file-viewer caption for every other function.
        /// </summary>
        private IBaseUC InitViewerUC()
        {
            var viewerUC = this.GetViewerUC();
            viewerUC.Name = TextId.Caption_Viewer.Text();
            viewerUC.Caption = this.ControllerFunction == TmFunctions.Library_Product_Configuration_Attributes
                ? TextId.Gridheader_ValueSet.Text()
                : TextId.Caption_FileViewer.Text();

            this.SetTags(viewerUC);
            return viewerUC;
        }

        /// <summary>
        /// Overridable source of the viewer control; by default it is the file viewer from
        /// FileViewerController.
        /// </summary>
        protected virtual IBaseUC GetViewerUC()
        {
            return this.FileViewerController.GetFileViewer();
        }

        /// <summary>
        /// By default there is a single tab holding the main properties grid. An override can
        /// return more pages.
        /// </summary>
        protected virtual IList<ITabPage> GetPropertiesView(IContextSession contextSession)
        {
            return new List<ITabPage>
            {
                this.CreatePropertiesTabPage(this.CreatePropertiesDetailUC(this.fPropertiesController, contextSession))
            };
        }

        /// <summary>
        /// The tab takes its name from the control's caption, so the caption has to be set before
        /// this call, as CreatePropertiesDetailUC does.
        /// </summary>
        protected ITabPage CreatePropertiesTabPage(IBaseUC userControl)
        {
            ITabPage tabPage = new TabPage
            {
                Name = userControl.Caption,
                Control = userControl
            };

            this.SetTags(tabPage.Control);
            return tabPage;
        }

        /// <summary>
        /// LibraryProduct is stored first because ProductConfiguration, GetProperties() and the
        /// link handlers read it. PreLoadData runs before the tree reload, and the grid fields are
        /// switched before the properties are refreshed. libraryProduct must not be null, since
        /// IsRoot is read directly.
        /// </summary>
        void IProductConfigurationDetailsBaseController.LoadProductDetails(ILibraryProduct libraryProduct)
        {
            this.LibraryProduct = libraryProduct;
            this.PreLoadData(libraryProduct);
            this.ProductDetailTreeController.ReloadProductDetails(libraryProduct);
            this.UpdateGridFields(libraryProduct.IsRoot);
            this.fPropertiesController.RefreshData(this.GetProperties(libraryProduct));
            // This calls the protected virtual overload, not this explicit interface method, so
            // there is no recursion.
            this.LoadProductDetails(libraryProduct); 
        }


        /// <summary>
        /// The properties grid is editable only for a root library product; for a non-root product
        /// ReadOnly becomes true.
        /// </summary>
        protected virtual void UpdateGridFields(bool isLibraryProductRoot)
        {
            this.fPropertiesController.ReadOnly = !isLibraryProductRoot;
            this.fPropertiesController.UpdateGridFields(this.ContextSession);
        }
        
        /// <summary>
        /// Shows the lookup ellipsis only when the attribute is root and its relation value
        /// attribute is an IAttributeLookUp; in every other case the ellipsis is turned off.
        /// </summary>
        protected void EnableLookUpEllipsis(object sender, EnableLookUpEllipsisEventArgs e)
        {
            e.IsEllipsisEnabled = e.Attribute.IsRoot && e.Attribute.AttributeRelationValueAttribute is IAttributeLookUp;
        }

        protected virtual void LoadProductDetails(ILibraryProduct libraryProduct)
        {
            // Do nothing
        }

        protected virtual void PreLoadData(ILibraryProduct libraryProduct)
        {
            // Do nothing
        }

        public abstract TmFunctions ControllerFunction { get; }

        /// <summary>
        /// Returns the TEntity rows shown for a product structure. The parameterless overload below
        /// passes the current LibraryProduct.
        /// </summary>
        protected abstract IEnumerable<TEntity> GetProperties(IProductStructureBase productStructure);

        protected abstract IBaseGridUC CreateLibraryPropertiesUC(IContextSession contextSession);

        protected abstract void RefreshAttributePropertyView();

        /// <summary>
        /// Uses LibraryProduct as it is at the time of the call, which is null before any product
        /// has been loaded.
        /// </summary>
        protected IEnumerable<TEntity> GetProperties()
        {
            return this.GetProperties(this.LibraryProduct);
        }

        /// <summary>
        /// The tree controller is asked for its control with a null first argument, and the name,
        /// caption and docking are set on every call. Handlers are attached only when the control
        /// differs from the ProductDetailsView already held, so the same control never gets them
        /// twice.
        /// </summary>
        protected virtual IBaseDBTreeListUC InitProductDetailsUC(IContextSession contextSession)
        {
            var productDetailsUC = this.ProductDetailTreeController.GetProductDetailsUC(null, contextSession);
            productDetailsUC.Name = TextId.Caption_ProductDetails.Text();
            productDetailsUC.Caption = TextId.Caption_ProductDetails.Text();
            productDetailsUC.Dock = DockStyle.Fill;

            if (productDetailsUC == this.ProductDetailsView)
            {
                return this.ProductDetailsView;
            }

            productDetailsUC.TreeListFocusedNodeChanged += this.ProductDetailsView_FocusedNodeChanged;
            productDetailsUC.GrayOutRecord += this.ProductDetailsView_GrayOutRecord;

            productDetailsUC.TreeController.ConfigurationRemoved += this.ProductDetailTreeListUCTokenRemoved;
            productDetailsUC.TreeController.OnCustomTokenBackGroundColor += this.TreeController_OnCustomTokenBackGroundColor;

            // These named handlers serve drag-and-drop inside the tree, where a real target and
            // insert position are known.
            this.ProductDetailTreeController.OnAcceptSources += this.OnAcceptSources;
            this.ProductDetailTreeController.OnLinkSources += this.OnLinkSources;

            this.ProductDetailTreeController.BeforeUnlink += this.BeforeUnLinkModule;
            return productDetailsUC;
        }

        /// <summary>
        /// Any token whose text parses as a ProductConfigurationSettingType, by member name or by
        /// number as Enum.TryParse allows, gets the item-related colour. All other tokens keep
        /// their colour.
        /// </summary>
        private void TreeController_OnCustomTokenBackGroundColor(object sender, TokenEditorCustomBackGroundEventArgs e)
        {
            if (Enum.TryParse<ProductConfigurationSettingType>(e.Value.ToString(), out var tokenValue))
            {
                e.TokenColor = GuiSupport.Appearance.ItemRelatedColor;
            }
        }
        
        /// <summary>
        /// The refresh sits between SaveTreeListState and LoadTreeListState, so the saved tree
        /// state is restored after listeners have removed the configurations.
        /// </summary>
        private void ProductDetailTreeControllerConfigurationsRemoved(object sender, ItemsEventArgs<IFentavexBase> e)
        {
            this.ProductDetailsView.SaveTreeListState();
            this.ConfigurationsRemoved?.Invoke(this, e);
            this.ProductDetailsView.RefreshData();
            this.ProductDetailsView.LoadTreeListState();
        }

        /// <summary>
        /// An IModuleBase maps to AttributeModulesDefaultOff and an ISelectionProductInterface to
        /// SelectionProductInterfaceDefaultOff. Any other item is skipped, and the tree is
        /// refreshed once after the loop.
        /// </summary>
        private void ProductDetailTreeControllerOnDefaultOffModulesChanged(object sender, DefaultOffChangedEventArgs e)
        {
            foreach (var item in e.Items)
            {
                ProductConfigurationSettingType configSettingType;
                switch (item)
                {
                    case IModuleBase _:
                        configSettingType = ProductConfigurationSettingType.AttributeModulesDefaultOff;
                        break;
                    case ISelectionProductInterface _:
                        configSettingType = ProductConfigurationSettingType.SelectionProductInterfaceDefaultOff;
                        break;
                    default:
                        continue;
                }

                // IsSelected true applies the setting and false removes it.
                this.AddOrRemoveConfigurationSetting(e.IsSelected, item, configSettingType);
            }

            this.ProductDetailsView.RefreshData();
        }

        /// <summary>
        /// An IModuleBase maps to TypicalModulesDefaultOff and an ISelectionTypicalBase to
        /// TypicalsDefaultOff. Other items are skipped.
        /// </summary>
        private void ProductDetailTreeControllerOnDefaultOffTypicalsChanged(object sender, DefaultOffChangedEventArgs e)
        {
            foreach (var item in e.Items)
            {
                ProductConfigurationSettingType configSettingType;
                switch (item)
                {
                    case IModuleBase _:
                        configSettingType = ProductConfigurationSettingType.TypicalModulesDefaultOff;
                        break;
                    case ISelectionTypicalBase _:
                        configSettingType = ProductConfigurationSettingType.TypicalsDefaultOff;
                        break;
                    default:
                        continue;
                }

                this.AddOrRemoveConfigurationSetting(e.IsSelected, item, configSettingType);
            }

            this.ProductDetailsView.RefreshData();
        }

        /// <summary>
        /// The cases are tested in order and the first match wins. An item that is both IModuleBase
        /// and IAttributeBase therefore gets AttributeModulesDefaultOff.
        /// </summary>
        private void ProductDetailTreeControllerOnDefaultOffAttributesChanged(object sender, DefaultOffChangedEventArgs e)
        {
            foreach (var item in e.Items)
            {
                ProductConfigurationSettingType configSettingType;
                switch (item)
                {
                    case IModuleBase _:
                        configSettingType = ProductConfigurationSettingType.AttributeModulesDefaultOff;
                        break;
                    case IAttributeBase _:
                        configSettingType = ProductConfigurationSettingType.AttributesDefaultOff;
                        break;
                    case ISelectionProductInterface _:
                        configSettingType = ProductConfigurationSettingType.SelectionProductInterfaceDefaultOff;
                        break;
                    case ISelectionProductInterfaceAttribute _:
                        configSettingType = ProductConfigurationSettingType.SelectionProductInterfaceAttributesDefaultOff;
                        break;
                    default:
                        continue;

                }

                this.AddOrRemoveConfigurationSetting(e.IsSelected, item, configSettingType);
            }

            this.ProductDetailsView.RefreshData();
        }

        /// <summary>
        /// Either branch works on the currently loaded ProductConfiguration.
        /// </summary>
        private void AddOrRemoveConfigurationSetting(bool shouldAddSetting, IFentavexBase fentavexBase, ProductConfigurationSettingType productConfigurationSettingType)
        {
            if (shouldAddSetting)
            {
                this.fConfigurationSettingsService.ApplySetting(this.ProductConfiguration, fentavexBase, productConfigurationSettingType);
            }
            else
            {
                this.fConfigurationSettingsService.RemoveSetting(this.ProductConfiguration, fentavexBase, productConfigurationSettingType);
            }
        }

        protected void ProductDetailTreeListUCTokenRemoved(TokenEdit tokenEdit, ConfigurationEditConfigurationRemovedEventArgs e)
        {
            // The handler acts only when the token editor sits directly in a FentavexTreeList. The
            // affected item is taken from the focused node, not from the token itself.
            if (!(tokenEdit?.Parent is FentavexTreeList fentavexTreeList))
            {
                return;
            }

            if (!(fentavexTreeList.GetDataRecordByNode(fentavexTreeList.FocusedNode) is IFentavexBase itemRemoved))
            {
                return;
            }

            // A token text that parses to a setting other than None removes that setting from the
            // focused item; for example, a token reading TypicalsDefaultOff removes
            // TypicalsDefaultOff. Any other token is treated as a configuration and its removal
            // goes out through ConfigurationRemoved.
            var productConfigurationSettingType = this.GetProductConfigurationSettingType(e.Token.Value.ToString());
            if (productConfigurationSettingType != ProductConfigurationSettingType.None)
            {
                this.fConfigurationSettingsService.RemoveSetting(this.LibraryProduct.ProductConfiguration, itemRemoved, productConfigurationSettingType);
                this.ProductDetailsView.RefreshData(true);
            }
            else
            {
                // As in the bulk-removal handler, the refresh is bracketed by saving and restoring
                // the tree state.
                this.ProductDetailsView.SaveTreeListState();
                this.ConfigurationRemoved?.Invoke(itemRemoved, e);
                this.ProductDetailsView.RefreshData();
                this.ProductDetailsView.LoadTreeListState();
            }
        }

        /// <summary>
        /// When parsing fails, TryParse leaves the enum's default value in the out variable, and
        /// that value is returned.
        /// </summary>
        private ProductConfigurationSettingType GetProductConfigurationSettingType(string tokenValue)
        {
            Enum.TryParse(tokenValue, out ProductConfigurationSettingType productConfigurationSettingType);
            return productConfigurationSettingType;
        }


        /// <summary>
        /// The caption is copied from the properties controller, so CreatePropertiesTabPage can
        /// name the tab after it. The validate handler lets edits made in the grid update the
        /// details tree.
        /// </summary>
        protected IBaseGridUC CreatePropertiesDetailUC<T>(IPropertiesController<T> propertiesController, IContextSession contextSession)
            where T : IFentavexBase
        {
            IBaseGridUC propertyDetailUC = propertiesController.GetPropertiesUC(contextSession);
            propertyDetailUC.Caption = propertiesController.Caption;
            propertyDetailUC.Dock = DockStyle.Fill;

            propertyDetailUC.AfterCellValueValidate += this.PropertiesDetailUC_AfterCellValueValidate;
            return propertyDetailUC;
        }

        /// <summary>
        /// After a cell validates, the focused row is refreshed in the tree only when it is a
        /// module, a selection product interface or an attribute. A sender that is not an
        /// IBaseGridUC is ignored.
        /// </summary>
        protected void PropertiesDetailUC_AfterCellValueValidate(object sender, AfterValidateEventArgs e)
        {
            var propertyUC = sender as IBaseGridUC;

            if (propertyUC == null)
            {
                return;
            }

            IFentavexBase itemRecord = propertyUC.GetFocusedRecord<IFentavexBase>();

            if (itemRecord is IModuleBase
                || itemRecord is ISelectionProductInterface
                || itemRecord is IAttributeBase)
            {
                this.ProductDetailsView.RefreshNode(itemRecord);
            }
        }

        /// <summary>
        /// The grid comes from the subclass and gets the localized Library Detail text as both name
        /// and caption.
        /// </summary>
        private IBaseGridUC InitLibraryPropertiesUC(IContextSession contextSession)
        {
            var propertyDetailUC = this.CreateLibraryPropertiesUC(contextSession);
            propertyDetailUC.Name = TextId.Caption_LibraryDetail.Text();
            propertyDetailUC.Caption = TextId.Caption_LibraryDetail.Text();
            propertyDetailUC.Dock = DockStyle.Fill;
            return propertyDetailUC;
        }


        private void ProductDetailTreeControllerOnShowAttributeRelations(object sender, ItemsEventArgs<IFentavexBase> e)
        {
            this.OnShowAttributeRelations?.Invoke(sender, e);
        }

        /// <summary>
        /// Order of checks: a value-set placeholder is swapped for the product's value set, then
        /// the subclass veto runs, then the linker checks each item. Items the linker rejects only
        /// for use in the configuration map are collected instead of cancelling at once.
        /// </summary>
        protected void TreeListUcCheckUnlinkPermitted(object sender, CheckUnlinkPermittedEventArgs e)
        {
            // Only the first placeholder is replaced.
            var valueSetPlaceHolder = e.Items.OfType<IValueSetPlaceHolder>().FirstOrDefault();
            if (valueSetPlaceHolder != null)
            {
                this.ReplaceValueSetPlaceHolderByValueSet(e, valueSetPlaceHolder);
            }

            // Runs after the swap, so AllowUnlinkItems sees the real value set and not the
            // placeholder.
            if (!this.AllowUnlinkItems(e.Items.OfType<IFentavexBase>()))
            {
                e.Cancel = true;
                return;
            }

            var itemsUsedInConfigurationMap = new List<IFentavexBase>();
            var linkedItems = e.Items.OfType<ILinked>();
            foreach (var linkedItem in linkedItems)
            {
                if (linkedItem is IValueSet)
                {
                    continue;
                }

                // The check compares FailMessage as set by this call. Any other failure cancels
                // with that message, and so does a configuration-map failure on an item that is
                // not IFentavexBase.
                if (!BusinessServices.Linker.CheckUnLinkPermitted(linkedItem.GetOwner(), linkedItem))
                {
                    if (BusinessServices.Linker.FailMessage == TextId.Is_Used_In_Configuration.Text()
                        && linkedItem is IFentavexBase productItem)
                    {
                        itemsUsedInConfigurationMap.Add(productItem);
                    }
                    else
                    {
                        e.Cancel = true;
                        e.Message = BusinessServices.Linker.FailMessage;
                        return;
                    }
                }
            }

            if (itemsUsedInConfigurationMap.Any())
            {
                // With the default CanRemoveFromConfigurationMap, which returns false, any item
                // used in the configuration map cancels the unlink. If every item is allowed, the
                // unlink proceeds and the message becomes a confirmation question.
                if (itemsUsedInConfigurationMap.Any(productItem => !CanRemoveFromConfigurationMap(productItem)))
                {
                    e.Cancel = true;
                    e.Message = TextId.Is_Used_In_Configuration.Text();
                    return;
                }

                e.Message = TextId.Delete_Items_Used_In_Configuration_Question.Text();
            }

        }

        protected virtual bool AllowUnlinkItems(IEnumerable<IFentavexBase> items)
        {
            return true;
        }

        protected virtual bool CanRemoveFromConfigurationMap(IFentavexBase fentavexBase)
        {
            return false;
        }

        /// <summary>
        /// The placeholder is always removed, and the product's value set is added only when one
        /// exists. Without one the placeholder simply drops out of the items.
        /// </summary>
        private void ReplaceValueSetPlaceHolderByValueSet(CheckUnlinkPermittedEventArgs e, IValueSetPlaceHolder valueSetPlaceHolder)
        {
            e.Items.Remove(valueSetPlaceHolder);

            if (this.LibraryProduct.Product.ValueSet != null)
            {
                e.Items.Add(this.LibraryProduct.Product.ValueSet);
            }
        }

        protected virtual void BeforeUnLinkModule(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A focused selection typical is shown in the file viewer. Every focused node, typical or
        /// not, then reaches OnProductDetailFocusedNodeChanged.
        /// </summary>
        private void ProductDetailsView_FocusedNodeChanged(object sender, IType nodeItem)
        {
            if (nodeItem is ISelectionTypicalBase selectionTypical)
            {
                this.SetFileViewerTypicalData(selectionTypical);
            }

            this.OnProductDetailFocusedNodeChanged(nodeItem);

        }

        protected virtual void OnProductDetailFocusedNodeChanged(IType nodeItem)
        {
        }

        protected virtual void SetFileViewerTypicalData(ISelectionTypicalBase selectionTypical)
        {
            this.FileViewerController.ShowTypicalData(selectionTypical);
        }

        protected void FileViewerClearData()
        {
            this.FileViewerController.ClearData();
        }


        /// <summary>
        /// Stores the elements and redraws the tree so the gray-out handler runs again. Passing
        /// null turns the gray-out off.
        /// </summary>
        void IProductConfigurationDetailsBaseController.SetSelectedProductConfigurationElements(IProductConfiguration productConfiguration, IEnumerable<IProductConfigurationElement> productConfigurationElements)
        {
            this.fSelectedProductConfigurationElements = productConfigurationElements;
            this.ProductDetailsView.RefreshTree();
        }

        void IProductConfigurationDetailsBaseController.RefreshProductDetailsData()
        {
            this.ProductDetailsView?.RefreshData();
        }

        /// <summary>
        /// For a selection typical, its parent module is refreshed as well, so the module row shows
        /// the change.
        /// </summary>
        void IProductConfigurationDetailsBaseController.RefreshSelectionConfigurationItems(IEnumerable<IFentavexBase> sources)
        {
            foreach (var item in sources)
            {
                this.ProductDetailsView.RefreshNode(item);

                if (item is ISelectionTypicalBase itemSelectionTypical)
                {
                    this.ProductDetailsView.RefreshNode(itemSelectionTypical.GetParentModule());

                }
            }
        }

        void IProductConfigurationDetailsBaseController.RefreshAllConfigurationItems()
        {
            this.ProductDetailsView.RefreshData();
        }

        void IProductConfigurationDetailsBaseController.RefreshAttributePropertyView()
        {
            this.RefreshAttributePropertyView();
        }

        /// <summary>
        /// Gray-out is decided only when a selection is set, the item is IFentavexBase and a
        /// configuration is loaded. Otherwise GrayOutItem is left as it arrived.
        /// </summary>
        private void ProductDetailsView_GrayOutRecord(object sender, GrayOutTreeListItemEventArgs<IType> e)
        {
            if (this.fSelectedProductConfigurationElements != null
                && e.Item is IFentavexBase fentavexBase
                && this.ProductConfiguration != null)
            {
                e.GrayOutItem = !this.CompositionService.IsItemInElements(this.ProductConfiguration, fentavexBase, this.fSelectedProductConfigurationElements);
            }
        }

        /// <summary>
        /// A target that is not ILinked becomes null, and OnAcceptSources then uses the product
        /// itself. Non-ILinked sources are dropped.
        /// </summary>
        bool IProductConfigurationDetailsBaseController.Accept(object sender, AcceptObjectsEventArgs e)
        {
            return this.OnAcceptSources((e.Target as ILinked), e.XpoSources.OfType<ILinked>().ToList(), DragInsertPosition.None);
        }

        /// <summary>
        /// Refused when there is no sources list, no product, or the product is not root. A null
        /// target means the product, and no owner resolved from it means refusal.
        /// </summary>
        protected virtual bool OnAcceptSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
        {
            if (sources == null ||this.LibraryProduct == null ||!this.LibraryProduct.IsRoot)
            {
                return false;
            }

            ILinked correctTarget = target ?? this.LibraryProduct.Product;
            var owner = GetCorrectOwnerForLink(correctTarget, sources);

            if (owner == null)
            {
                return false;
            }

            return BusinessServices.Linker.Accepts(owner, sources);
        }

        /// <summary>
        /// The target is always null here, so the owner is resolved from the product and the
        /// sequence number is found by appending.
        /// </summary>
        void IProductConfigurationDetailsBaseController.Link(object sender, SetLinkEventArgs e)
        {
            e.LinkedItems = this.OnLinkSources(null, e.XpoSources.OfType<ILinked>().ToList(), DragInsertPosition.None);
        }

        /// <summary>
        /// Refusals return an empty list, never null. When the first source already belongs to the
        /// owner, the linker relinks it at the new sequence number; otherwise the product link
        /// controller links the sources to the product.
        /// </summary>
        private IList<ILinked> OnLinkSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
        {
            if (sources == null || this.LibraryProduct == null || !this.LibraryProduct.IsRoot)
            {
                return new List<ILinked>();
            }

            ILinked correctTarget = target ?? this.LibraryProduct.Product;
            var owner = GetCorrectOwnerForLink(correctTarget, sources);

            if (owner == null)
            {
                return new List<ILinked>();
            }

            var sequenceNumber = this.GetCorrectSequenceNumberForLink(target, sources, dragInsertPosition);

            var isExistingItem = this.IsExistingItem(owner, sources);

            if (isExistingItem)
            {
                return BusinessServices.Linker.Link(owner, sources, sequenceNumber);
            }

            return this.ProductLinkController.LinkNewSourcesToProduct(this.LibraryProduct.Product, owner, sources, sequenceNumber);
        }

        /// <summary>
        /// Only the first source is compared, and First() throws on an empty list.
        /// </summary>
        private bool IsExistingItem(ILinkedOwner target, List<ILinked> sources)
        {
            return sources.First().GetOwner() == target;
        }
        

        /// <summary>
        /// A target of the same kind as the sources, which has an owner, makes the sources its
        /// siblings under that owner. Otherwise a target that is itself an ILinkedOwner receives
        /// them. Any other target gives null.
        /// </summary>
        private static ILinkedOwner GetCorrectOwnerForLink(ILinked target, List<ILinked> sources)
        {
            if (IsOwnerSourceTypeSame(target, sources) && target.GetOwner() != null)
            {
                return target.GetOwner();
            }

            if (target is ILinkedOwner owner)
            {
                return owner;
            }

            return null;
        }

        /// <summary>
        /// For a same-kind target, the sources are placed at the target's position, one later for
        /// After. Example: target sequence 4 gives 5 for After and 4 for Before or None. Otherwise
        /// they are appended: existing sequences 1, 3 and 7 give 8. If GetProperties() yields no
        /// ILinked items, they are placed at 1.
        /// </summary>
        private int GetCorrectSequenceNumberForLink(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
        {
            if (IsOwnerSourceTypeSame(target, sources))
            {
                var numberMove = dragInsertPosition == DragInsertPosition.After ? 1 : 0;
                return target.SequenceNumber + numberMove;
            }

            // The appended position comes from the loaded product's properties, whatever owner was
            // resolved.
            var properties = this.GetProperties().OfType<ILinked>();
            return properties.Select(x => x.SequenceNumber + 1).DefaultIfEmpty(1).Max();
        }

        /// <summary>
        /// Only the first source is examined. Sources match when the runtime types are identical or
        /// form one of two pairs: an attribute target with an attribute source, or a selection
        /// product interface target with a product interface source. A null owner or a null or
        /// empty list gives false.
        /// </summary>
        private static bool IsOwnerSourceTypeSame(ILinked owner, List<ILinked> sources)
        {
            if (owner == null || sources == null || sources.None())
            {
                return false;
            }

            var source = sources[0];
            if (owner.GetType() == source.GetType())
            {
                return true;
            }

            switch (owner)
            {
                case IAttributeBase _ when source is IAttributeBase:
                case ISelectionProductInterface _ when source is IProductInterface:
                    return true;
            }

            return false;
        }
        
        
    }
}
