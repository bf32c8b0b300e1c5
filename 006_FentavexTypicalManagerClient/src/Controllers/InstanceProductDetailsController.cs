/*
 * Drives the product details panel of the instance view. On the left is a tree of folders for the
 * active product, and on the right is one grid per kind of content. ChangeProduct swaps the active
 * product, builds a new tree collection for it and subscribes to its configuration changes.
 * Focusing a tree node maps the node to a View key, fetches the matching collection (only selected
 * items unless view-all mode is on) and binds it to the grid for that key. The grids are built
 * once in the constructor and kept in a dictionary keyed by View. A shared busy flag stops tree
 * refreshes while a product change or a cell refresh is running.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.TreeView;
using Fentavex.TypicalManager.Client.TreeView.Visitors;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.UserControls.ToolTip;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.Controllers.InstanceProductDetails;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Read-only details controller for one product. It owns the tree control, the panel that hosts
    /// it and every detail grid. Other code talks to it through ChangeProduct, the RefreshTree
    /// overloads, RefreshAllValueAsObjectCells and ClearCache, and it reports edits through its
    /// four public events.
    /// </summary>
    internal class InstanceProductDetailsController : BaseController, IInstanceProductDetailsController
    {
        /// <summary>
        /// Field name of the boolean checkbox column. GetDisplayFields adds it to every grid. It is
        /// shown only in view-all mode, and AfterRestoreLayoutSettings and SetDataSource re-apply
        /// its visibility.
        /// </summary>
        private const string SELECTED = "Selected";
        /// <summary>
        /// The three IO column names are resolved only in DoSetCustomData, and only from rows that
        /// are ILinkedIO. Other rows get no value for them.
        /// </summary>
        private const string UNBOUND_COLUMN_IO_LINK = "IoLinkColumn";
        private const string UNBOUND_COLUMN_IO_SYMBOLIC = "IoSymbolicColumn";
        private const string UNBOUND_COLUMN_IO_FUNCTION = "IoFunctionColumn";
        /// <summary>
        /// Name of the unbound configurations column. GetDisplayFields, GridView_CustomRowCellEdit,
        /// DoSetCustomData and the row height calculator all key on this same string, so changing
        /// it means changing it in one place only.
        /// </summary>
        private const string UNBOUND_COLUMN_CONFIGURATION = "ConfigurationColumn";

        /// <summary>
        /// Display field builders, resolved once in the constructor. GetDisplayFields uses them to
        /// define each grid's columns.
        /// </summary>
        private readonly IAttributeDisplayFieldsBuilder              fAttributeDisplayFieldsBuilder;
        private readonly ITypicalElectricalDisplayFieldsBuilder      fTypicalElectricalPropertiesDisplayFieldsBuilder;
        private readonly ITypicalLogicalDisplayFieldsBuilder         fTypicalLogicalPropertiesDisplayFieldsBuilder;
        private readonly ITypicalScadaDisplayFieldsBuilder           fTypicalScadaPropertiesDisplayFieldsBuilder;
        private readonly ITypicalDocumentDisplayFieldsBuilder        fTypicalDocumentPropertiesDisplayFieldsBuilder;
        private readonly IModulePropertiesDisplayFieldsBuilder       fModulePropertiesDisplayFieldsBuilder;
        private readonly IModuleIoDisplayFieldsBuilder               fModuleIoDisplayFieldsBuilder;
        private readonly IProductInterfaceDisplayFieldsBuilder       fProductInterfaceDisplayFieldsBuilder;
        /// <summary>
        /// Sets up the IO grid's handlers, caches repository items (emptied by ClearCache) and is
        /// disposed with the controller.
        /// </summary>
        private readonly IModuleIoPropertiesController               fModuleIoPropertiesController;
        private readonly IToggleValueSetContextMenuExtender          fToggleValueSetContextMenuExtender;
        private readonly IRowHeightCalculator                        fRowHeightCalculator;
        private readonly TypicalManager.Services.IProductInterfaceService           fProductInterfaceService;
        private readonly IProductConfigurationCompositionProvider    fCompositionProvider;

        /// <summary>
        /// Supplies the tree control that GetProductDetailTreeView then wires up.
        /// </summary>
        private readonly IInstanceProductDetailsControllerHelper fInstanceProductDetailsControllerHelper;

        /// <summary>
        /// The tree shown in the panel. Its DataSource is fTreeViewCollection, or null when no
        /// product is active.
        /// </summary>
        private readonly BaseDBTreeListUC fTreeView;
        private readonly ITreeListHelper fTreeListHelper;

        /// <summary>
        /// Created directly rather than resolved. It is not readonly because Dispose sets it to
        /// null.
        /// </summary>
        private IAttributeController fAttributeController;
        private IValueSetViewerController fValueSetController;

        /// <summary>
        /// Maps each View to the grid that shows it. InitializeDetailViews builds it once, with an
        /// entry for every View value except None. SetDataSource and the refresh code look grids up
        /// here.
        /// </summary>
        private Dictionary<View, IBaseGridUC> fProductTreeDetails;

        /// <summary>
        /// Tree data for the active product. ChangeProductDetailsView rebuilds it on every product
        /// change and sets it to null when the product is cleared. OnViewAllModeChanged switches
        /// its view-all state.
        /// </summary>
        private ITreeViewCollection fTreeViewCollection;

        /// <summary>
        /// Busy flag. It is true while ChangeProduct, RefreshTree(bool) or
        /// RefreshAllValueAsObjectCells is running. RefreshTree(bool) returns at once while it is
        /// set, so a configuration change raised during loading does not start a nested refresh.
        /// </summary>
        private bool fChangeProductDetailsViewInProgress;


        /// <summary>
        /// Order matters here. Services are resolved first because GetProductDetailTreeView needs
        /// the helper and the context menu extender. The panel must exist before SetEvents
        /// subscribes to it. InitializeDetailViews needs the builders and the value set controller.
        /// The type is passed on to the product interface display fields.
        /// </summary>
        public InstanceProductDetailsController(ProjectProductType type) : base(GuiView.InstanceView)
        {
            fAttributeController = new AttributeController();
            fValueSetController = Resolve<IValueSetViewerController>();
            fAttributeDisplayFieldsBuilder = Resolve<IAttributeDisplayFieldsBuilder>();
            fTypicalElectricalPropertiesDisplayFieldsBuilder = Resolve<ITypicalElectricalDisplayFieldsBuilder>();
            fTypicalLogicalPropertiesDisplayFieldsBuilder = Resolve<ITypicalLogicalDisplayFieldsBuilder>();
            fTypicalScadaPropertiesDisplayFieldsBuilder = Resolve<ITypicalScadaDisplayFieldsBuilder>();
            fTypicalDocumentPropertiesDisplayFieldsBuilder = Resolve<ITypicalDocumentDisplayFieldsBuilder>();
            fModulePropertiesDisplayFieldsBuilder = Resolve<IModulePropertiesDisplayFieldsBuilder>();
            fModuleIoDisplayFieldsBuilder = Resolve<IModuleIoDisplayFieldsBuilder>();
            fModuleIoPropertiesController = Resolve<IModuleIoPropertiesController>();
            fProductInterfaceDisplayFieldsBuilder = Resolve<IProductInterfaceDisplayFieldsBuilder>();
            fProductInterfaceService = Resolve<TypicalManager.Services.IProductInterfaceService>();
            fToggleValueSetContextMenuExtender = Resolve<IToggleValueSetContextMenuExtender>();
            fCompositionProvider = Resolve<IProductConfigurationCompositionProvider>();
            fRowHeightCalculator = Resolve<IRowHeightCalculator>();
            fInstanceProductDetailsControllerHelper = Resolve<IInstanceProductDetailsControllerHelper>();
            fTreeListHelper = Resolve<ITreeListHelper>();

            FormTag = (int)TmForms.InstanceProductDetailsControl;

            // GetProductDetailTreeView hooks the focus and image handlers before the tree is
            // placed in the panel.
            fTreeView = (BaseDBTreeListUC)GetProductDetailTreeView();
            // Expanded and focused tree state is saved and restored per project.
            // ChangeProductDetailsView calls SaveState and LoadState around binding.
            fTreeListHelper.SetTreeListHelperSaveStateType(fTreeView.DbTreeList, TreeListSaveStateType.PerProject);
            SetTags(fTreeView, Position.Project);

            // The panel hosts the tree and switches between detail grids through
            // ChangeProductTreeDetailView.
            ProductDetailsUC = new ProjectProductDetailsUC(fTreeView)
            {
                Caption = Resources.Caption_ProductDetails
            };
            SetTags(ProductDetailsUC, Position.Project);

            SetEvents();
            // The grids are created after the panel exists, because their handlers refer to
            // ProductDetailsUC.
            InitializeDetailViews(type);
        }

        public ProjectProductDetailsUC ProductDetailsUC { get; }

        /// <summary>
        /// Null until the first ChangeProduct with a product, and again after ChangeProduct(null).
        /// LoadDataSourcesInDetailView does nothing while it is null.
        /// </summary>
        internal IProduct ActiveProduct { get; private set; }

        public event EventHandler                        OnAttributeValueChanged;
        /// <summary>
        /// Raised after a value column edit and after a source interface is set or removed.
        /// </summary>
        public event EventHandler                        LoopMessageEventHandler;
        /// <summary>
        /// Forwards CellValueChanged from any grid, but only for the value column (see
        /// GridView_CellValueChanged).
        /// </summary>
        public event CellValueChangedEventHandler        GridCellValueChanged;
        public event EventHandler                        OnEditValueChanged;

        private void SetEvents()
        {
            ProductDetailsUC.OnViewAllModeChanged += OnViewAllModeChanged;
            ProductDetailsUC.LoadUserControl += DoOnLoadUserControl;
            ProductDetailsUC.AfterRestoreLayoutSettings += AfterRestoreLayoutSettings;
            ProductDetailsUC.SaveLayout += DoSaveLayout;
        }

        /// <summary>
        /// A restored layout can bring back the Selected column. When view-all mode is off and a
        /// folder is focused, this hides the column again on the grid for that folder's view.
        /// Outside view-all mode it does nothing when the focused node is not a folder.
        /// </summary>
        private void AfterRestoreLayoutSettings(object sender, EventArgs e)
        {
            if (ProductDetailsUC.ViewAllMode || !(fTreeView.GetFocusedTreeListObject() is VisitorFolder visitor))
                return;
            var view = GetView(visitor);
            GridHelper.ChangeColumnVisibility(fProductTreeDetails[view].GridView, ProductDetailsUC.ViewAllMode, SELECTED);
        }

        /// <summary>
        /// The focus handler drives loading of the detail grid, and the image handler picks folder
        /// icons. SetBaseDelegates links the tree to the base controller.
        /// </summary>
        private IBaseDBTreeListUC GetProductDetailTreeView()
        {
            IBaseDBTreeListUC result = fInstanceProductDetailsControllerHelper.GetProductDetailTreeView();

            result.TreeListFocusedNodeChanged += OnTreeItemChanged;
            result.OnGetUnboundImage += Tree_OnGetUnboundImage;
            fToggleValueSetContextMenuExtender.ExtendUC(result);

            SetBaseDelegates(result);
            return result;
        }

        internal void ClearCache()
        {
            fModuleIoPropertiesController.ClearRepositoryItemsInCache();
        }

        /// <summary>
        /// The old product's ConfigurationChanged handler is removed first, so later changes to it
        /// no longer refresh this view. The current grid is detached before the progress dialog
        /// opens. The busy flag is set during loading so that RefreshTree calls made meanwhile are
        /// skipped. The finally block clears the flag and closes the dialog even when loading
        /// throws.
        /// </summary>
        internal void ChangeProduct(IProduct product)
        {
            RemoveEvents(ActiveProduct);
            ActiveProduct = product;

            (ActiveProduct as IInstanceProduct)?.ResetConfiguration();

            // Passing null takes the previous product's grid out of the panel, so stale rows are
            // not shown while loading.
            ProductDetailsUC.ChangeProductTreeDetailView(null);

            DialogProgress.ShowForm(WaitAction.LoadingDataFromServer);
            try
            {
                fChangeProductDetailsViewInProgress = true;
                if (product == null)
                {
                    ChangeProductDetailsView();
                }
                else
                {
                    ChangeProductDetailsView(product);
                }

                // Subscribes only after loading, so configuration changes raised while building
                // the tree do not trigger a refresh.
                SetProductEvents(product);
            }
            finally
            {
                fChangeProductDetailsViewInProgress = false;
                DialogProgress.CloseForm();
            }
        }

        /// <summary>
        /// Only instance products raise ConfigurationChanged. The handler is removed before it is
        /// added, so calling this twice for the same product leaves one subscription rather than
        /// two.
        /// </summary>
        private void SetProductEvents(IProduct product)
        {
            if (!(product is IInstanceProduct instanceProduct))
                return;

            RemoveEvents(product);

            instanceProduct.ConfigurationChanged += InstanceProduct_ConfigurationChanged;
        }

        private void RemoveEvents(IProduct product)
        {
            if (!(product is IInstanceProduct instanceProduct))
                return;

            instanceProduct.ConfigurationChanged -= InstanceProduct_ConfigurationChanged;
        }

        /// <summary>
        /// A configuration change can alter what each row shows in the configurations column. So
        /// the tree and the current grid are reloaded, and the change is reported as an attribute
        /// value change.
        /// </summary>
        private void InstanceProduct_ConfigurationChanged(object sender, EventArgs e)
        {
            RefreshTree(true);
            OnAttributeValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Clears the panel for the no-product case. The tree state is saved only when something
        /// was bound, so the previous product's layout is stored before the tree is unbound.
        /// </summary>
        private void ChangeProductDetailsView()
        {
            ProductDetailsUC.ID = string.Empty;
            ProductDetailsUC.Description = string.Empty;
            fTreeViewCollection = null;

            if (fTreeView.DbTreeList.DataSource != null)
            {
                fTreeListHelper.SaveState();
                fTreeView.DbTreeList.DataSource = null;
            }

            // Every grid is unbound, not just the visible one, so no grid keeps rows of the
            // previous product.
            foreach (var detailView in fProductTreeDetails)
            {
                detailView.Value.GridView.GridControl.DataSource = null;
            }
        }

        /// <summary>
        /// Builds a new tree collection for the product and binds it. The first binding after an
        /// empty tree restores the saved tree state with LoadState. Later bindings use Reload,
        /// which keeps the existing tree in place.
        /// </summary>
        private void ChangeProductDetailsView(IProduct product)
        {
            ProductDetailsUC.ID = product.Id;
            ProductDetailsUC.Description = product.Description;

            fTreeViewCollection = TreeViewFactory.GetTreeViewCollection(TreeViewTypes.Product, product);
            // The collection's view-all state must match the panel before binding, or the tree
            // would first show only selected nodes.
            if (ProductDetailsUC.ViewAllMode)
            {
                TreeViewFactory.SetViewAllModeInProductTreeViewCollection(fTreeViewCollection, true);
            }

            if (fTreeView.DbTreeList.DataSource == null)
            {
                fTreeView.DbTreeList.DataSource = fTreeViewCollection;
                if (ProductDetailsUC.ViewAllMode)
                {
                    // Otherwise the datasource in detailed view would be set to null
                    fTreeView.RefreshData();
                }
                fTreeListHelper.LoadState();
            }
            else
            {
                fTreeView.Reload(fTreeViewCollection);
                if (ProductDetailsUC.ViewAllMode)
                {
                    // Otherwise the datasource in detailed view would be set to null
                    fTreeView.RefreshData();
                }
            }

            // Ensures a node is focused after loading. The tree may have restored a focused node,
            // or it may have none.
            if (fTreeView.DbTreeList.FocusedNode == null)
            {
                fTreeView.SetFocusOnFirstNode();
            }
        }

        /// <summary>
        /// Every View except None gets its own grid. ValueSet uses the value set controller's own
        /// view instead of a plain BaseGridUC. Only the Attributes grid is created with
        /// drag-and-drop cutting mode.
        /// </summary>
        private void InitializeDetailViews(ProjectProductType type)
        {
            fProductTreeDetails = new Dictionary<View, IBaseGridUC>()
            {
                { View.ProductInterfaces,      new BaseGridUC(GuiView.ProductView) },
                { View.ProductInterfaceAttributes,      new BaseGridUC(GuiView.ProductView) },
                { View.Attributes,             new BaseGridUC(GuiView.ProductView, DragDropMode.Cutting, Position.Project) },
                { View.ValueSet,               fValueSetController.GetValueSetAttributeValuesView() },
                { View.IO,                     new BaseGridUC(GuiView.ProductView) },
                { View.Electrical,             new BaseGridUC(GuiView.ProductView) },
                { View.Document,               new BaseGridUC(GuiView.ProductView) },
                { View.Logical,                new BaseGridUC(GuiView.ProductView) },
                { View.Scada,                  new BaseGridUC(GuiView.ProductView) },
                { View.DocumentTypicals,       new BaseGridUC(GuiView.ProductView) },
                { View.LogicalTypicals,        new BaseGridUC(GuiView.ProductView) },
                { View.ScadaTypicals,          new BaseGridUC(GuiView.ProductView) },
                { View.ElectricalTypicals,     new BaseGridUC(GuiView.ProductView) },
            };

            foreach (KeyValuePair<View, IBaseGridUC> value in fProductTreeDetails)
            {
                SetTagsAndEvents(value, type);
            }
        }

        /// <summary>
        /// Adds handlers that depend on the view, then handlers common to all grids, then the
        /// columns. Fields are always built with viewAllMode true and readOnly true. The Selected
        /// and configurations columns therefore exist in every grid, and SetDataSource later only
        /// toggles whether they are visible.
        /// </summary>
        private void SetTagsAndEvents(KeyValuePair<View, IBaseGridUC> value, ProjectProductType type)
        {
            SetTags(value.Value, Position.Project);

            switch (value.Key)
            {
                case View.Attributes:
                    {
                        // Attribute value changes from the attribute controller are passed on as
                        // this controller's OnAttributeValueChanged. Edits in the grid are passed
                        // on as OnEditValueChanged.
                        fAttributeController.SetAttributeViewDelegates(value.Value);
                        fProductTreeDetails[value.Key].GridController.OnEditValueChanged += EditValueChanged;
                        fAttributeController.OnAttributeValueChanged += (sender, e) =>
                        {
                            OnAttributeValueChanged?.Invoke(sender, e);
                        };
                        break;
                    }
                case View.ProductInterfaces:
                    {
                        // The product interface grid handles the source button column, greys out
                        // cells and locks editors based on the row's source interface.
                        fProductTreeDetails[value.Key].GridController.DoButtonEditOnClickEvent += OnButtonEditOnClickEvent;
                        fProductTreeDetails[value.Key].RowCellSetStyleEvent += DoSetRowCellStyle;
                        fProductTreeDetails[value.Key].BeforeShowingGridEditor += DoBeforeShowingGridEditor;
                        break;
                    }
                case View.ProductInterfaceAttributes:
                    {
                        fProductTreeDetails[value.Key].BeforeShowingGridEditor += DoBeforeShowingGridEditor;
                        // The interface attribute grid shows every cell as text, with a relation
                        // icon where one applies, and gets tooltips.
                        fProductTreeDetails[value.Key].GridController.OnGetXpoCellValueType += DoGetCellValueType;
                        var toolTipUc = new GuiToolTipPresenter();
                        toolTipUc.ExtendUserControl(fProductTreeDetails[value.Key], true);
                        break;
                    }
                case View.IO:
                    {
                        // IO grid setup is delegated to the IO properties controller, which
                        // expects a concrete BaseGridUC.
                        fModuleIoPropertiesController.SetModuleIoDelegates(fProductTreeDetails[value.Key] as BaseGridUC);
                        break;
                    }
                case View.ElectricalTypicals:
                    {
                        fProductTreeDetails[value.Key].RowCellSetStyleEvent += DoSetRowCellStyle;
                        fProductTreeDetails[value.Key].BeforeShowingGridEditor += DoBeforeShowingGridEditor;
                        break;
                    }
            }

            fProductTreeDetails[value.Key].GridController.DoCustomUnboundColumnData += DoSetCustomData;
            fProductTreeDetails[value.Key].GridView.CustomRowCellEdit += GridView_CustomRowCellEdit;
            // Row height depends on the active product's configuration and on the configurations
            // column, whose token content can span more than one line.
            fProductTreeDetails[value.Key].GridView.CalcRowHeight += (sender, args) => fRowHeightCalculator.CalculateRowHeight(sender, args, (ActiveProduct as IProduct)?.ProductConfiguration, UNBOUND_COLUMN_CONFIGURATION);
            fProductTreeDetails[value.Key].GridController.OnLookUpBeforePopup += GridController_OnLookUpBeforePopup;

            fProductTreeDetails[value.Key].GridView.CellValueChanged += GridView_CellValueChanged;
            SetBaseDelegates(value.Value);

            // Column sets come from the builder that matches the view. GetDisplayFields returns an
            // empty list for views it does not know.
            List<GridField> displayFields = GetDisplayFields(value.Key, viewAllMode: true, readOnly: true, TmFunction, type);
            value.Value.GridController.Configure(null, displayFields, false);

            // Detail grids are for display and selection only, so the copy, create and delete
            // buttons and dropping are all turned off.
            value.Value.ShowCopyingButton = false;
            value.Value.ShowCreateNewButton = false;
            value.Value.ShowDeletingButton = false;
            value.Value.AllowDrop = false;
        }

        /// <summary>
        /// Narrows a value lookup to the items the attribute allows. It acts only for the
        /// ValueAsObject column with an attribute row, and only when the editor's list is an
        /// EntityCollection of lookup items. For example, with 5 items in the list and 2 allowed,
        /// the dropdown shows those 2 and is sized to 2 rows.
        /// </summary>
        private void GridController_OnLookUpBeforePopup(object sender, EventArgs e)
        {
            if (!(sender is LookUpEdit edit) || !((edit.Parent as GridControl)?.MainView is DevExpress.XtraGrid.Views.Grid.GridView gridView))
                return;
            if (gridView.FocusedColumn.FieldName != nameof(IAttributeBase.ValueAsObject) || !(gridView.GetFocusedRow() is IAttributeBase attributeBase))
                return;

            // The related attribute, when present, decides which items are allowed, instead of the
            // row's own attribute.
            IAttributeBase attributeRelation = attributeBase.AttributeRelationValueAttribute ?? attributeBase;
            if (!(attributeRelation is IAttributeLookUp attributeLookUp))
                return;

            IEnumerable<ILookUpListItem> allowedItems = (edit.Properties.DataSource as EntityCollection<ILookUpListItem>)?.Where(x => attributeLookUp.AllowedLookUpListItems.Contains(x));
            if (allowedItems == null)
                return;

            edit.Properties.DataSource = allowedItems;
            // Count runs the Where filter once to size the dropdown. The filter runs again when
            // the editor reads its data.
            edit.Properties.DropDownRows = allowedItems.Count();
        }

        /// <summary>
        /// Matches the column by its caption text rather than its field name, so only the column
        /// headed with the value caption raises these two events.
        /// </summary>
        private void GridView_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (e.Column.Caption != Resources.Gridheader_Value)
                return;

            GridCellValueChanged?.Invoke(this, e);
            LoopMessageEventHandler?.Invoke(this, EventArgs.Empty);
        }

        private void EditValueChanged(object sender, EventArgs e)
        {
            OnEditValueChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Fills the token editor of the configurations column for each row with that row's product
        /// configurations. Each dictionary entry becomes one token, with the entry's value passed
        /// first and its key second. Rows that lead to no product configuration keep the editor
        /// unchanged.
        /// </summary>
        private void GridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (!(e.Column.FieldName == UNBOUND_COLUMN_CONFIGURATION) || !(e.RepositoryItem is RepositoryItemTokenEdit repositoryItemTokenEdit))
                return;

            var selectedObject = ((DevExpress.XtraGrid.Views.Base.BaseView)sender).GetRow(e.RowHandle);

            IProductConfiguration pc = GetProductConfiguration(selectedObject);
            if (pc == null)
                return;

            Dictionary<string, string> dictionary = fCompositionProvider.GetConfigurationsPerProductDictionary(pc);

            // Batches the clear and the adds into one update. The finally block ends the update
            // even if adding a token throws.
            repositoryItemTokenEdit.Tokens.BeginUpdate();
            try
            {
                // The token list is cleared before refilling, so tokens from an earlier row do not
                // remain.
                repositoryItemTokenEdit.Tokens.Clear();
                foreach (var token in dictionary)
                {
                    repositoryItemTokenEdit.Tokens.AddToken(token.Value, token.Key);
                }

                e.RepositoryItem = repositoryItemTokenEdit;
            }
            finally
            {
                repositoryItemTokenEdit.Tokens.EndUpdate();
            }
        }

        /// <summary>
        /// Every interface attribute cell is edited as a text box of type string. Rows with a
        /// relation also get the relation icon on the far side of the cell.
        /// </summary>
        internal GridField DoGetCellValueType(IFentavexBase fentavexBase, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            var gridField = new GridField();
            if (fentavexBase is ISelectionProductInterfaceAttribute selectionProductInterfaceAttribute && selectionProductInterfaceAttribute.HasRelation)
            {
                gridField.ContextImage = Resources.HasRelation;
                gridField.ContextImageAlignment = ContextImageAlignment.Far;
            }
            gridField.DisplayType = GridFieldDisplayFieldType.Textbox;
            gridField.FieldType = typeof(string);
            return gridField;
        }

        /// <summary>
        /// Sets each cell's editor to read-only based on its row. Inherit depends on the
        /// attribute's IsEditable. FunctionMatch and TagId, matched without regard to case, are
        /// locked whenever the interface has a source interface. NewTemplate is checked separately
        /// against the focused column and follows IsNewTemplateEditable.
        /// </summary>
        internal void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            if (!(sender is DevExpress.XtraGrid.Views.Grid.GridView view))
                return;

            if (string.Equals(e.Column.FieldName, nameof(ISelectionProductInterfaceAttribute.Inherit)))
            {
                if (view.GetRow(e.RowHandle) is ISelectionProductInterfaceAttribute selectionProductInterfaceAttribute)
                {
                    e.ReadOnly = !selectionProductInterfaceAttribute.IsEditable;
                }
            }
            else if (string.Equals(e.Column.FieldName, nameof(ISelectionProductInterface.FunctionMatch), StringComparison.InvariantCultureIgnoreCase)
                || string.Equals(e.Column.FieldName, nameof(ISelectionProductInterface.TagId), StringComparison.InvariantCultureIgnoreCase))
            {
                if (view.GetRow(e.RowHandle) is ISelectionProductInterface selectionProductInterface)
                {
                    e.ReadOnly = selectionProductInterface.SourceSelectionProductInterface != null ? true : false;
                }
            }

            if (string.Equals(view.FocusedColumn.FieldName, nameof(ISelectionTypicalElectrical.NewTemplate)))
            {
                if (view.GetRow(e.RowHandle) is ISelectionTypicalElectrical typicalElectric)
                {
                    e.ReadOnly = !typicalElectric.IsNewTemplateEditable;
                }
            }
        }

        /// <summary>
        /// Greys out cells that DoBeforeShowingGridEditor locks. FunctionMatch and TagId with a
        /// source interface are greyed except in the focused row, where they keep their normal
        /// look. NewTemplate is greyed when it is not editable and explicitly reset to the default
        /// color otherwise.
        /// </summary>
        internal void DoSetRowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (!(sender is DevExpress.XtraGrid.Views.Grid.GridView view))
                return;

            switch (e.Column.FieldName)
            {
                case nameof(ISelectionProductInterface.FunctionMatch):
                case nameof(ISelectionProductInterface.TagId):
                    if (!(view.GetRow(e.RowHandle) is ISelectionProductInterface productInterface))
                        return;
                    if (productInterface.SourceSelectionProductInterface != null && view.FocusedRowHandle != e.RowHandle)
                        e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
                    break;

                case nameof(ISelectionTypicalElectrical.NewTemplate):
                    e.Appearance.BackColor = view.GetRow(e.RowHandle) is ISelectionTypicalElectrical selectedElectricalTypical && !selectedElectricalTypical.IsNewTemplateEditable ? GuiSupport.Appearance.ItemDisabledColor : GuiSupport.Appearance.ItemDefaultColor;
                    break;
            }
        }
        
        /// <summary>
        /// Each focus change reloads the detail grid in the panel's current mode.
        /// </summary>
        private void OnTreeItemChanged(object sender, IType nodeItem)
        {
            LoadDataSourcesInDetailView(ProductDetailsUC.ViewAllMode, nodeItem);
        }

        /// <summary>
        /// Folders directly under the product map through GetProductView. Nested folders map by
        /// type to the typical, attribute or interface attribute views. For example, a
        /// ProductAttribute folder maps to Attributes at either level. Unknown types give None.
        /// </summary>
        private View GetView(IVisitorFolder visitorFolder)
        {
            if (visitorFolder.Parent is IProduct)
                return GetProductView(visitorFolder);
            switch (visitorFolder.Type)
            {
                case EntityType.DocumentTypical:              return View.DocumentTypicals;
                case EntityType.LogicalTypical:               return View.LogicalTypicals;
                case EntityType.TypicalScada:                 return View.ScadaTypicals;
                case EntityType.ElectricalTypical:            return View.ElectricalTypicals;
                case EntityType.ProductAttribute:                    return View.Attributes;
                case EntityType.ProductInterfaceFieldSelection:   return View.ProductInterfaceAttributes;
                default:                                            return View.None;
            }
        }

        private View GetProductView(IVisitorFolder visitorFolder)
        {
            switch (visitorFolder.Type)
            {
                case EntityType.InterfaceSelection:     return View.ProductInterfaces;
                case EntityType.ProductAttribute:            return View.Attributes;
                case EntityType.ProductAttributeValueList:             return View.ValueSet;
                case EntityType.Iomodule:                   return View.IO;
                case EntityType.ElectricalModule:           return View.Electrical;
                case EntityType.DocumentModule:             return View.Document;
                case EntityType.LogicalModule:              return View.Logical;
                case EntityType.ScadaModule:                return View.Scada;
                default:                                    return View.None;
            }
        }

        /// <summary>
        /// Maps a non-folder node to its view by its type. The first matching case wins when an
        /// object implements more than one of these interfaces.
        /// </summary>
        private View GetView(IFentavexBase fentavexBase)
        {
            switch (fentavexBase)
            {
                case IModuleDocument _:     return View.Document;
                case IModuleLogical _:      return View.Logical;
                case IModuleScada _:        return View.Scada;
                case IModuleElectrical _:   return View.Electrical;
                case ISelectionProductInterface _:  return View.ProductInterfaces;
                case IModuleIo _:           return View.IO;
                default:                    return View.None;
            }
        }
        
        /// <summary>
        /// Switches the tree collection's view-all state and refreshes the tree. It then makes the
        /// tree selection the focused node alone, so selection and focus agree, and reloads the
        /// grid in the new mode.
        /// </summary>
        private void OnViewAllModeChanged(object sender, BooleanValueChangedEventArgs e)
        {
            TreeViewFactory.SetViewAllModeInProductTreeViewCollection(fTreeViewCollection, e.NewValue);

            fTreeView.RefreshData(true);
            IType selectedRow = fTreeView.GetFocusedTreeListObject() as IType;

            if (selectedRow != null)
            {
                fTreeView.DbTreeList.Selection.Clear();
                fTreeView.DbTreeList.Selection.Add(fTreeView.GetFocusedTreeListNode());
            }

            LoadDataSourcesInDetailView(e.NewValue, selectedRow);
        }

        /// <summary>
        /// For a folder, the grid shows children of the folder's parent. For example, an Electrical
        /// folder under the product gives the Electrical view with the product as selectedObject.
        /// Any other node is itself the selected object. Nothing loads without a focused node or an
        /// active product.
        /// </summary>
        private void LoadDataSourcesInDetailView(bool viewAllMode, IType selectedRow)
        {
            if (selectedRow is null || ActiveProduct == null)
                return;

            View view;
            IFentavexBase selectedObject;
            if (selectedRow is VisitorFolder visitorFolder)
            {
                view = GetView(visitorFolder);
                selectedObject = visitorFolder.Parent;
            }
            else
            {
                selectedObject = selectedRow as IFentavexBase;
                view = GetView(selectedObject);
            }

            bool onlySelected = !viewAllMode;

            if (!onlySelected) // Necessary for calc Configuration in AttributeView
            {
                if (ActiveProduct is IInstanceProduct instanceProduct)
                {
                    // Calculates only when the configuration is not ready yet, so repeated focus
                    // changes in view-all mode do not recalculate it.
                    if (!instanceProduct.Configuration.IsConfigurationReadyToUse())
                        instanceProduct.Configuration.CalculateActiveConfiguration();
                }
            }

            object tempDataSource = GetDataSourceForDetailView(view, onlySelected, selectedObject, out bool hasSpareIo);

            // Null comes from the value set branch, which updates the panel itself, or from a
            // getter whose selected object has the wrong type. In both cases the grid binding is
            // left as it is.
            if (tempDataSource == null)
                return;

            SetDataSource(viewAllMode, view, tempDataSource, hasSpareIo);
        }

        /// <summary>
        /// Binds the data, shows the grid in the panel and sets the visibility of the two view-all
        /// columns. With view-all on, Selected goes to position 0 and configurations to position 1.
        /// An IO grid with spare IOs always hides Selected and skips the configurations column. The
        /// finally block ends the update, early return included.
        /// </summary>
        private void SetDataSource(bool viewAllMode, View view, object data, bool hasSpareIo)
        {
            var detailView = fProductTreeDetails[view];
            try
            {
                detailView.BeginUpdate();
                detailView.GridView.GridControl.DataSource = data;
                ProductDetailsUC.ChangeProductTreeDetailView(detailView as BaseGridUC);

                if (view == View.IO && hasSpareIo)
                {
                    GridHelper.ChangeColumnVisibility(detailView.GridView, false, fieldName: SELECTED);
                    return;
                }

                GridHelper.ChangeColumnVisibility(detailView.GridView, viewAllMode, fieldName: SELECTED);
                GridHelper.ChangeColumnVisibility(detailView.GridView, viewAllMode, fieldName: UNBOUND_COLUMN_CONFIGURATION);

                if (viewAllMode)
                {
                    GridHelper.ChangeColumnVisibleIndex(detailView.GridView, 0, fieldName: SELECTED);
                    GridHelper.ChangeColumnVisibleIndex(detailView.GridView, 1, fieldName: UNBOUND_COLUMN_CONFIGURATION);
                }
            }
            finally
            {
                detailView.EndUpdate();
            }
        }

        /// <summary>
        /// hasSpare is true only for the IO view when at least one IO is spare. Views with no case,
        /// such as None, throw NotSupportedException.
        /// </summary>
        private object GetDataSourceForDetailView(View view, bool onlySelected, IFentavexBase selectedObject, out bool hasSpare)
        {
            hasSpare = false;

            switch (view)
            {
                case View.ProductInterfaces:
                    return GetDataForProductInterfaces(onlySelected);
                case View.ProductInterfaceAttributes:
                    return GetProductInterfaceAttributes(onlySelected, selectedObject);
                case View.Attributes:
                    return GetAttributes(onlySelected, selectedObject);
                case View.ValueSet:
                    {
                        // The value set grid has its own refresh that takes the active product.
                        // The panel is switched here, and null tells the caller not to bind
                        // anything.
                        fValueSetController.RefreshValueSetAttributeValuesView(fProductTreeDetails[view] as IValueSetAttributeValuesUC, ActiveProduct);
                        ProductDetailsUC.ChangeProductTreeDetailView(fProductTreeDetails[view] as BaseGridUC);
                        return null;
                    }
                case View.IO:
                    {
                        var moduleIos = GetModuleIos(onlySelected);
                        // Any enumerates the IOs once to detect spares. With onlySelected, the
                        // Where filter runs again when the grid reads its rows.
                        hasSpare = moduleIos.Any(x => x.IsSpare);
                        return moduleIos;
                    }
                case View.Document:
                case View.Logical:
                case View.Scada:
                case View.Electrical:
                    // For these four views the module lists are read from the active product, and
                    // hasSpare stays false.
                    return GetDataSourceForModuleDetailView(view, onlySelected, out hasSpare);

                case View.DocumentTypicals:
                case View.LogicalTypicals:
                case View.ScadaTypicals:
                case View.ElectricalTypicals:
                    return GetDataSourceForTypicalDetailView(view, onlySelected, selectedObject);

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Interfaces always come from the active product, not from the focused node. In selected
        /// mode this returns a filtered sequence, not the product's collection.
        /// </summary>
        private object GetDataForProductInterfaces(bool onlySelected)
        {
            return !onlySelected ? ActiveProduct.SelectionProductInterfaces : ActiveProduct.SelectionProductInterfaces.Where(x => x.Selected);
        }

        /// <summary>
        /// Same pattern as the other getters below: all items of the selected object, or only those
        /// with Selected set. A selected object of any other type gives null in both modes.
        /// </summary>
        private IEnumerable<ISelectionProductInterfaceAttribute> GetProductInterfaceAttributes(bool onlySelected, IFentavexBase selectedObject)
        {
            return !onlySelected ? (selectedObject as ISelectionProductInterface)?.SelectionProductInterfaceAttributes : (selectedObject is ISelectionProductInterface proiface ? proiface.SelectionProductInterfaceAttributes.Where(x => x.Selected) : null);
        }

        private IEnumerable<IAttributeBase> GetAttributes(bool onlySelected, IFentavexBase selectedObject)
        {
            return !onlySelected ? (selectedObject as IModuleBase)?.Attributes : (selectedObject is IModuleBase module ? module.Attributes.Where(x => x.Selected) : null);
        }

        private IEnumerable<IModuleIo> GetModuleIos(bool onlySelected)
        {
            return onlySelected ? ActiveProduct.ModuleIos.Where(x => x.Selected) : ActiveProduct.ModuleIos;
        }

        /// <summary>
        /// Returns the product's own collection in view-all mode and a Selected filter otherwise.
        /// Views outside the IO and four module cases throw.
        /// </summary>
        private object GetDataSourceForModuleDetailView(View view, bool onlySelected, out bool hasSpare)
        {
            hasSpare = false;
            switch (view)
            {
                case View.IO:
                    var moduleIos = onlySelected ? ActiveProduct.ModuleIos.Where(x => x.Selected) : ActiveProduct.ModuleIos;
                    hasSpare = moduleIos.Any(x => x.IsSpare);
                    return moduleIos;

                case View.Electrical:
                    return onlySelected ? ActiveProduct.ModuleElectricals.Where(x => x.Selected) : ActiveProduct.ModuleElectricals;

                case View.Document:
                    return onlySelected ? ActiveProduct.ModuleDocuments.Where(x => x.Selected) : ActiveProduct.ModuleDocuments;

                case View.Logical:
                    return onlySelected ? ActiveProduct.ModuleLogicals.Where(x => x.Selected) : ActiveProduct.ModuleLogicals;

                case View.Scada:
                    return onlySelected ? ActiveProduct.ModuleScadas.Where(x => x.Selected) : ActiveProduct.ModuleScadas;

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Typical views read from the focused module, not from the product, and hand off to the
        /// getter for that module type.
        /// </summary>
        private object GetDataSourceForTypicalDetailView(View view, bool onlySelected, IFentavexBase selectedObject)
        {
            switch (view)
            {
                case View.DocumentTypicals:
                    return GetDocumentTypicals(onlySelected, selectedObject);

                case View.LogicalTypicals:
                    return GetLogicalTypicals(onlySelected, selectedObject);

                case View.ScadaTypicals:
                    return GetScadaTypicals(onlySelected, selectedObject);

                case View.ElectricalTypicals:
                    return GetElectricalTypicals(onlySelected, selectedObject);

                default:
                    throw new NotSupportedException();
            }
        }

        private IEnumerable<ISelectionTypicalDocument> GetDocumentTypicals(bool onlySelected, IFentavexBase selectedObject)
        {
            return !onlySelected ? (selectedObject as IModuleDocument)?.SelectionTypicalDocuments : (selectedObject is IModuleDocument document ? document.SelectionTypicalDocuments.Where(x => x.Selected) : null);
        }

        private IEnumerable<ISelectionTypicalLogical> GetLogicalTypicals(bool onlySelected, IFentavexBase selectedObject)
        {
            return !onlySelected ? (selectedObject as IModuleLogical)?.SelectionTypicalLogicals : (selectedObject is IModuleLogical logical ? logical.SelectionTypicalLogicals.Where(x => x.Selected) : null);
        }

        private IEnumerable<ISelectionTypicalScada> GetScadaTypicals(bool onlySelected, IFentavexBase selectedObject)
        {
            return !onlySelected ? (selectedObject as IModuleScada)?.SelectionTypicalScadas : (selectedObject is IModuleScada scada ? scada.SelectionTypicalScadas.Where(x => x.Selected) : null);
        }

        private IEnumerable<ISelectionTypicalElectrical> GetElectricalTypicals(bool onlySelected, IFentavexBase selectedObject)
        {
            // A null from here, for example when the selected object is not an electrical module,
            // leaves the grid as it was.
            return !onlySelected ? (selectedObject as IModuleElectrical)?.SelectionTypicalElectricals : (selectedObject is IModuleElectrical electrical ? electrical.SelectionTypicalElectricals.Where(x => x.Selected) : null);
        }

        /// <summary>The template types of one kind in the current session, for the typical views' template-type columns.</summary>
        private IEnumerable<T> FormatCollection<T>() where T : ITemplateTypeBase
            => Resolve<TypicalManager.Services.ITemplateTypeManager<T>>().GetTemplateTypes(BusinessServices.Data.CurrentSession);

        /// <summary>
        /// readOnly and function are used only by the builders that accept them. Interface
        /// attributes are always built read-only, and attributes use fixed flags. None returns an
        /// empty list before the view-all columns are added.
        /// </summary>
        private List<GridField> GetDisplayFields(View view, bool viewAllMode, bool readOnly, TmFunctions function, ProjectProductType type)
        {
            List<GridField> displayFields;

            switch (view)
            {
                case View.ProductInterfaces:
                    displayFields = fProductInterfaceDisplayFieldsBuilder.GetDisplayFieldsProductInterfaceProperties(readOnly, type);
                    break;
                case View.ProductInterfaceAttributes:
                    displayFields = fProductInterfaceDisplayFieldsBuilder.GetDisplayFieldsAttributeProductInterfaceProperties(isReadOnlyView: true, isDescriptionDefaultShown: false);
                    break;
                case View.IO:
                    displayFields = fModuleIoDisplayFieldsBuilder.GetDisplayFieldsIoModuleProperties(readOnly, function);
                    break;
                case View.Document:
                    displayFields = fModulePropertiesDisplayFieldsBuilder.GetDisplayFieldsDocument(readOnly);
                    break;
                case View.Logical:
                    displayFields = fModulePropertiesDisplayFieldsBuilder.GetDisplayFieldsLogical(readOnly);
                    break;
                case View.Scada:
                    displayFields = fModulePropertiesDisplayFieldsBuilder.GetDisplayFieldsScada(readOnly);
                    break;
                case View.Electrical:
                    displayFields = fModulePropertiesDisplayFieldsBuilder.GetDisplayFieldsElectrical(readOnly);
                    break;
                case View.DocumentTypicals:
                    displayFields = fTypicalDocumentPropertiesDisplayFieldsBuilder.GetDisplayFields(readOnly, FormatCollection<IDocumentType>());
                    break;
                case View.LogicalTypicals:
                    displayFields = fTypicalLogicalPropertiesDisplayFieldsBuilder.GetDisplayFields(readOnly, FormatCollection<ITemplateTypeLogical>());
                    break;
                case View.ScadaTypicals:
                    displayFields = fTypicalScadaPropertiesDisplayFieldsBuilder.GetDisplayFields(readOnly, FormatCollection<ITemplateTypeScada>());
                    break;
                case View.ElectricalTypicals:
                    displayFields = fTypicalElectricalPropertiesDisplayFieldsBuilder.GetDisplayFields(readOnly, FormatCollection<ITemplateTypeElectrical>());
                    break;
                case View.Attributes:
                    displayFields = fAttributeDisplayFieldsBuilder.GetDisplayFieldsAttributeWithValues(false, true, false);
                    break;
                default:
                    return new List<GridField>();
            }

            if (viewAllMode)
            {
                // The Selected checkbox column cannot be removed from the layout by the user.
                displayFields.Add(new GridField(typeof(bool), SELECTED, Resources.Gridheader_Selected, true)
                {
                    AllowRemove = false
                });

                // Unbound column with no sorting. DoSetCustomData supplies its value and
                // GridView_CustomRowCellEdit supplies its token editor.
                displayFields.Add(new GridField(typeof(UnboundColumnType),
                                                UNBOUND_COLUMN_CONFIGURATION,
                                                Resources.GridHeaderConfigurations,
                                                true,
                                                sortOrder: ColumnSortOrder.None,
                                                displayFieldType: GridFieldDisplayFieldType.TokenEdit));
            }

            return displayFields;
        }

        /// <summary>
        /// Refreshes both the tree and the current grid.
        /// </summary>
        internal void RefreshTree()
        {
            RefreshTree(true);
        }

        /// <summary>
        /// Skipped while another load or refresh is running, or before the tree is loaded. Edit
        /// mode, focused row and focused node are read before RefreshData can change them. The
        /// focus handler is unhooked so that restoring the node does not load the grid a second
        /// time. The finally block hooks it again and clears the busy flag, even on the early
        /// return.
        /// </summary>
        internal void RefreshTree(bool refreshDetailView)
        {
            if (fChangeProductDetailsViewInProgress || !fTreeView.IsLoaded)
                return;

            bool isActiveTreeDetailsInEditMode = ProductDetailsUC.IsActiveTreeDetailsInEditMode;
            int focusedRowHandle = ProductDetailsUC.GetFocusedRowHandle;
            IType selectedRow = fTreeView.GetFocusedTreeListObject() as IType;

            try
            {
                fChangeProductDetailsViewInProgress = true;
                fTreeView.TreeListFocusedNodeChanged -= OnTreeItemChanged;

                RefreshTree(selectedRow);
                if (!refreshDetailView)
                    return;

                RefreshDetails(selectedRow, focusedRowHandle, isActiveTreeDetailsInEditMode);
            }
            finally
            {
                fTreeView.TreeListFocusedNodeChanged += OnTreeItemChanged;
                fChangeProductDetailsViewInProgress = false;
            }
        }

        /// <summary>
        /// Reloads the tree nodes and focuses the node that was focused before, based on the object
        /// the node holds.
        /// </summary>
        private void RefreshTree(object selectedRow)
        {
            fTreeView.RefreshData(true);
            fTreeView.SetFocusedNode(selectedRow);
        }

        /// <summary>
        /// Reloads the grid, then restores the focused row by its handle and edit mode, but only if
        /// the grid was being edited before the refresh.
        /// </summary>
        private void RefreshDetails(IType selectedRow, int focusedRowHandle, bool isActiveTreeDetailsInEditMode)
        {
            LoadDataSourcesInDetailView(ProductDetailsUC.ViewAllMode, selectedRow);
            if (isActiveTreeDetailsInEditMode)
            {
                ProductDetailsUC.SelectRow(focusedRowHandle);
                ProductDetailsUC.SetEditMode();
            }
        }

        /// <summary>
        /// Chooses the icon by folder type, with a generic key for other folders. Nodes that are
        /// not folders keep whatever image key they already had.
        /// </summary>
        private void Tree_OnGetUnboundImage(object sender, UnboundImageEventArgs e)
        {
            if (!(sender is BaseDBTreeListUC tree) || !(e.NodeData is VisitorFolder visitor))
                return;

            // For Project View:
            switch (visitor.Type)
            {
                case EntityType.InterfaceSelection: e.ImageKey = "Selection Product Interface"; break;
                case EntityType.ProductInterfaceFieldSelection: e.ImageKey = "Selection Product Interface Attribute"; break;
                case EntityType.ProductAttribute: e.ImageKey = "Attribute"; break;
                case EntityType.DocumentModule: e.ImageKey = "Document module"; break;
                case EntityType.ElectricalModule: e.ImageKey = "Electrical module"; break;
                case EntityType.LogicalModule: e.ImageKey = "Logical module"; break;
                case EntityType.ScadaModule: e.ImageKey = "Scada module"; break;
                case EntityType.Iomodule: e.ImageKey = "Module I/O"; break;
                case EntityType.ProductAttributeValueList: e.ImageKey = "Value set"; break;
                case EntityType.ElectricalTypical: e.ImageKey = "Selection Typical Electrical"; ; break;
                case EntityType.LogicalTypical: e.ImageKey = "Selection Typical Logical"; ; break;
                case EntityType.TypicalScada: e.ImageKey = "Selection Typical Scada"; ; break;
                case EntityType.DocumentTypical: e.ImageKey = "Selection Typical Document"; ; break;
                default:
                    {
                        e.ImageKey = "VisitorFolder";
                        break;
                    }
            }
        }

        /// <summary>
        /// Refreshes the attribute grid's value cells and resets the instance configuration. The
        /// busy flag is set meanwhile, so a configuration change raised here skips the tree
        /// refresh. After the flag is cleared, the tree alone is refreshed and the grid is left as
        /// it is.
        /// </summary>
        internal void RefreshAllValueAsObjectCells()
        {
            try
            {
                fChangeProductDetailsViewInProgress = true;

                fAttributeController.RefreshAllValueAsObjectCells(fProductTreeDetails[View.Attributes]);

                if (ActiveProduct is IInstanceProduct instanceProduct)
                {
                    instanceProduct.ResetConfiguration();
                }
            }
            finally
            {
                fChangeProductDetailsViewInProgress = false;
            }

             RefreshTree(refreshDetailView: false);
        }

        /// <summary>
        /// Handles the buttons of the source column in the product interface grid. Plus opens a
        /// dialog to pick a source interface, and Delete clears the source. Any other button kind
        /// changes nothing. The focused row is cast directly to ISelectionProductInterface.
        /// </summary>
        private void OnButtonEditOnClickEvent(object sender, ButtonPressedEventArgs e)
        {
            if (!(sender is ButtonEdit buttonEdit))
                return;
            if (!(buttonEdit.Parent is GridControl gridControl))
                return;
            if (!(gridControl.FocusedView is DevExpress.XtraGrid.Views.Grid.GridView gridView))
                return;
            if (gridView.FocusedColumn.FieldName != "Unbound_SOURCE")
                return;

            ISelectionProductInterface selectionProductInterface = (ISelectionProductInterface)gridView.GetRow(gridView.FocusedRowHandle);

            switch (e.Button.Kind)
            {
                case ButtonPredefines.Plus:
                    ShowSelectSourceProductInterfaceProjectDialog(selectionProductInterface);
                    break;

                case ButtonPredefines.Delete:
                    fProductInterfaceService.SetSourceSelectionProductInterface(selectionProductInterface, null);
                    break;
            }

            // Saving, refreshing the row and raising the loop event happen after every button
            // press, including when the dialog was cancelled.
            DoSaveAll();

            gridView.RefreshRow(gridView.FocusedRowHandle);

            LoopMessageEventHandler?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The progress dialog covers the form's loading and closes when the form is shown. The
        /// finally block closes it again, so it also closes if construction or Initialize throws.
        /// The source is changed only when the dialog returns OK.
        /// </summary>
        private void ShowSelectSourceProductInterfaceProjectDialog(ISelectionProductInterface selectionProductInterface)
        {
            ShowProgressForm(WaitAction.LoadingDataFromServer);
            try
            {
                using (ProductInterfaceSelectionForm form = new ProductInterfaceSelectionForm(TmForms.SelectSourceProductInterfaceProject))
                {
                    form.Initialize(selectionProductInterface);
                    form.Shown += delegate { CloseProgressForm(); };
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        fProductInterfaceService.SetSourceSelectionProductInterface(selectionProductInterface, form.SelectedProductInterface);
                    }
                }
            }
            finally
            {
                CloseProgressForm();
            }
        }

        /// <summary>
        /// Only answers requests to read values; requests to set values are ignored. For the source
        /// column it builds the text by repeated formatting. With structure S1, tag T1, product P1,
        /// name N and function F it gives "S1 | T1 | P1 | N | F". With an empty tag it gives "S1 |
        /// P1 | N | F".
        /// </summary>
        internal void DoSetCustomData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            if (!e.IsGetData)
                return;

            switch (e.Column.FieldName)
            {
                // This literal must match "Unbound_SOURCE", which
                // the button handler checks.
                case "Unbound_SOURCE":
                    {
                        ISelectionProductInterface productInterface = null;

                        switch (e.Row)
                        {
                            // An interface row shows its own source only when one is set. An
                            // attribute row shows the interface that owns its source attribute.
                            case ISelectionProductInterface selectionProductInterface when selectionProductInterface.SourceSelectionProductInterface != null:
                                productInterface = selectionProductInterface.SourceSelectionProductInterface;
                                break;

                            case ISelectionProductInterfaceAttribute selectionProductInterfaceAttribute:
                                productInterface = selectionProductInterfaceAttribute.Source?.SelectionProductInterface;
                                break;
                        }

                        if (productInterface == null)
                        {
                            e.Value = null;
                            return;
                        }

                        var pattern = "{0} | {1}";

                        // Each step fills the first slot and puts a new "{0} | {1}" in the second,
                        // leaving two open slots for the next step.
                        pattern = string.Format(pattern, productInterface.Product.ProductStructureBase.StructureId, "{0} | {1}");
                        if (!string.IsNullOrEmpty(productInterface.Product.ProductStructureBase.Tag.Id))
                        {
                            pattern = string.Format(pattern, productInterface.Product.ProductStructureBase.Tag.Id, "{0} | {1}");
                        }

                        pattern = string.Format(pattern, productInterface.Product.Id, "{0} | {1}");
                        pattern = string.Format(pattern, productInterface.Name, productInterface.Function);

                        e.Value = pattern;
                        return;
                    }

                case UNBOUND_COLUMN_IO_LINK:
                    {
                        if (!(e.Row is ILinkedIO linkedIo))
                            return;

                        // The linked IO's module IO may be null, and then the cell shows no value.
                        e.Value = linkedIo.ModuleIo?.Name;
                        return;
                    }

                case UNBOUND_COLUMN_IO_FUNCTION:
                    {
                        if (!(e.Row is ILinkedIO linkedIo))
                            return;

                        e.Value = linkedIo.ModuleIo?.Function;
                        return;
                    }

                case UNBOUND_COLUMN_IO_SYMBOLIC:
                    {
                        if (!(e.Row is ILinkedIO linkedIo))
                            return;

                        e.Value = linkedIo.ModuleIo?.IoSymbolic?.Name;
                        return;
                    }

                case UNBOUND_COLUMN_CONFIGURATION:
                        // Rows with no product configuration, or rows that are not IFentavexBase,
                        // get no value. Otherwise the provider returns the row's configurations
                        // for its product.
                        IProductConfiguration pc = GetProductConfiguration(e.Row);
                        if (pc == null || !(e.Row is IFentavexBase fentavexBase))
                            return;

                        e.Value = fCompositionProvider.GetConfigurationsPerProduct(pc, fentavexBase);

                    break;
            }
        }

        /// <summary>
        /// Walks up from a row to its product's configuration. Typicals go through their module and
        /// interface attributes through their interface, both by recursion. Attributes use
        /// ParentProduct. Unknown rows give null.
        /// </summary>
        private IProductConfiguration GetProductConfiguration(object selectedObject)
        {
            switch (selectedObject)
            {
                case IAttributeBase attributeBase:
                    return attributeBase.ParentProduct()?.ProductConfiguration;
                
                case ISelectionProductInterface selectionProductInterface:
                    return selectionProductInterface.Product?.ProductConfiguration;

                case ISelectionProductInterfaceAttribute selectionProductInterfaceAttribute:
                    return GetProductConfiguration(selectionProductInterfaceAttribute.SelectionProductInterface);

                case IModuleElectrical electrical:
                    return electrical.Product?.ProductConfiguration;

                case IModuleDocument document:
                    return document.Product?.ProductConfiguration;

                case IModuleIo io:
                    return io.Product?.ProductConfiguration;

                case IModuleLogical logical:
                    return logical.Product?.ProductConfiguration;

                case IModuleScada scada:
                    return scada.Product?.ProductConfiguration;

                case ISelectionTypicalElectrical typicalElectric:
                    return GetProductConfiguration(typicalElectric.ModuleElectrical);

                case ISelectionTypicalDocument typicalDocument:
                    return GetProductConfiguration(typicalDocument.ModuleDocument);

                case ISelectionTypicalLogical typicalLogical:
                    return GetProductConfiguration(typicalLogical.ModuleLogical);

                case ISelectionTypicalScada typicalScada:
                    return GetProductConfiguration(typicalScada.ModuleScada);

                default:
                    return null;
            }
        }

        /// <summary>
        /// Shows a wait cursor together with the progress dialog. CloseProgressForm undoes both.
        /// </summary>
        private void ShowProgressForm(WaitAction action)
        {
            Cursor.Current = Cursors.WaitCursor;
            DialogProgress.ShowForm(action);
        }

        private void CloseProgressForm()
        {
            Cursor.Current = Cursors.Default;
            DialogProgress.CloseForm();
        }

        /// <summary>
        /// Empties the IO repository cache and detaches from the active product's event. It then
        /// disposes the controllers and every detail grid. The dictionary is set to null, so grid
        /// lookups after disposal fail.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                ClearCache();

                RemoveEvents(ActiveProduct);

                fAttributeController?.Dispose();
                fAttributeController = null;

                fValueSetController?.Dispose();
                fValueSetController = null;

                fModuleIoPropertiesController?.Dispose();

                foreach (var uc in fProductTreeDetails)
                {
                    uc.Value.Dispose();
                }
                fProductTreeDetails = null;
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// This controller loads data only through ChangeProduct and the RefreshTree overloads, so
        /// calling ReloadData throws.
        /// </summary>
        protected internal override void ReloadData()
        {
            throw new NotSupportedException();
        }

    /// <summary>
    /// Keys for the detail grids. None means no grid, and is returned for folder or object types
    /// that have no view.
    /// </summary>
    public enum View
    {
      None,
      Attributes,
      IO,
      ValueSet,
      Document,
      Logical,
      Scada,
      Electrical,
      DocumentTypicals,
      LogicalTypicals,
      ScadaTypicals,
      ElectricalTypicals,
      ProductInterfaces,
      ProductInterfaceAttributes,
    }
    }
}
