/*
 * Drives the project-structure screen: it builds a tree list of the active project's project
 * products, wires its editing, drawing, drag-drop, tag id and import/export events to handlers
 * here, and keeps a product-details panel and an optional product configuration window in step
 * with the focused node. BuildForm must run first, because it creates the tree user control, the
 * tree data collection and the details controller that almost every handler dereferences. The flag
 * fDetailTreeLocked is shared state: while it is set, focus changes do not load the details panel.
 * Configuration columns are rebuilt whenever the number of configuration elements changes. User
 * settings persist the last import/export mode and whether the configuration window should reopen.
 */
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Controllers
{
    #region Imports

    using Language = Fentavex.TypicalManager.Client.Properties.Resources;

    using DevExpress.Data;
    using DevExpress.Diagram.Core;
    using DevExpress.Diagram.Core.Native.Search;
    using DevExpress.Utils;
    using DevExpress.Utils.Diagnostics;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using DevExpress.XtraTreeList.Data;
    using DevExpress.XtraTreeList.Nodes;
    using Ninject;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Windows.Forms;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
    using Fentavex.TypicalManager.Client;
    using Fentavex.TypicalManager.Client.Business;
    using Fentavex.TypicalManager.Client.Components.Treelist;
    using Fentavex.TypicalManager.Client.Components.FentavexCheckEdit;
    using Fentavex.TypicalManager.Client.Controllers.ImportExportOld;
    using Fentavex.TypicalManager.Client.Controllers.MenuControl;
    using Fentavex.TypicalManager.Client.Events;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Client.Interfaces.ColumnHeaderButton;
    using Fentavex.TypicalManager.Client.Interfaces.Utils;
    using Fentavex.TypicalManager.Client.Properties;
    using Fentavex.TypicalManager.Client.TreeView;
    using Fentavex.TypicalManager.Client.UserControls;
    using Fentavex.TypicalManager.Client.UserControls.ContextMenu.ProductConfigurationContextMenuExtender;
    using Fentavex.TypicalManager.Client.Utils;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Common.UI.Enums;
    using Fentavex.TypicalManager.Common.UI.Events;
    using Fentavex.TypicalManager.Common.UI.Extensions;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;
    using Fentavex.TypicalManager.Common.UI.Interfaces;
    using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
    using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
    using Fentavex.TypicalManager.Interface.Enum;
    using Fentavex.TypicalManager.Interface.Utils.Dto;
    using Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;
    using Service = Fentavex.TypicalManager.Interface.BusinessLayer.Service;
    using TextBox = System.Windows.Forms.TextBox;
    using Panel = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Panel;
    using BeforeFocusedNodeChangedEventArgs = Fentavex.TypicalManager.Common.UI.Events.BeforeFocusedNodeChangedEventArgs;
    using CellValueChangedEventArgs = DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs;
    using CustomColumnDisplayTextEventArgs = DevExpress.XtraTreeList.CustomColumnDisplayTextEventArgs;
    using CustomDisplayTextEventArgs = DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs;
    using RowClickEventArgs = DevExpress.XtraTreeList.RowClickEventArgs;
    using FentavexOid = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.FentavexOid;

    #endregion

    /// <summary>
    /// Presenter for the project structure tree, built on the generic structure controller for
    /// ProjectProduct; BuildForm is its entry point, and the event handlers wired in SetDelegates
    /// do the rest of the work.
    /// </summary>
    class ProjectStructureController : BaseStructureController<ProjectProduct>, IFormPresenter
    {
        /// <summary>
        /// Selects which import/export controller OnImport creates. Its integer values are stored
        /// in the user setting "ImportExportProjectStructure_LastSelected", so renumbering them
        /// changes what stored settings mean; Unknown (0) is ignored by
        /// SetLastChosenImportExportType.
        /// </summary>
        enum ImportExportType
        {
            Unknown = 0,
            ByTagId = 1,
            ByStructureId = 2,
            ByRefId = 3,
            ByExternalRefId = 4
        }

        #region Fields

        /// <summary>
        /// Product lookup control for the Product column; GetMainDisplayFields creates it on every
        /// column build, and Dispose releases the last one.
        /// </summary>
        private GridLookupUC fProductIdGridLookupUC;
        /// <summary>
        /// The tree user control, created once by CreateProjectStructureUC; handlers assume it
        /// exists, so none of them may run before BuildForm.
        /// </summary>
        private ProjectStructureUC fProjectStructureUC;
        /// <summary>
        /// Details controller for the focused product; it is created inside
        /// CreateProjectStructureUC, which is why SetUpProjectStructureView can only read
        /// ProductDetailsUC after that call.
        /// </summary>
        private InstanceProductDetailsController fInstanceProductDetails;
        /// <summary>
        /// Data collection behind the tree; GetProjectStructureTreeViewCollection replaces it after
        /// relinking or unlinking, and BuildForm's finally block casts it to
        /// TreeViewProjectStructure.
        /// </summary>
        private ITreeViewCollection fProjectStructure;
        /// <summary>
        /// Null while no configuration window is open; ShowProductConfiguration creates it, and the
        /// Closed handler disposes it and sets it back to null, which is why other handlers use
        /// null-conditional calls.
        /// </summary>
        private IProductConfigurationBaseController<IProjectProduct> fProductConfigurationController;
        /// <summary>
        /// The project product whose configuration the window currently shows; the
        /// ConfigurationSaved handler reads this field when the event fires, so it always refreshes
        /// the current product rather than the first one.
        /// </summary>
        private IProjectProduct fConfiguredProjectProduct;
        private IProject fProject;
        /// <summary>
        /// New project products created when a product was linked into a row; RefreshProductIdCell
        /// fills it, DoDrawNodeCell paints these rows with the new-item colour, and Escape handling
        /// can clear it.
        /// </summary>
        private IList<ProjectProduct> fAddedProjectProducts;
        /// <summary>
        /// Starts as ByTagId and is replaced from the user setting when the tree control is
        /// created.
        /// </summary>
        private ImportExportType fLastChosenImportExportType = ImportExportType.ByTagId;
        /// <summary>
        /// Set by RefreshProductIdCell when the focused node shows fewer tree nodes than the
        /// product has children; DoSaveAll consumes and resets it.
        /// </summary>
        private bool fReloadFocusedNodeBeforeSave;

        private ITreeListColumnLoadConfigExtender fColumnLoadConfigExtender;
        /// <summary>
        /// Created on first access, so the click handler is subscribed only once even though many
        /// buttons are added through it.
        /// </summary>
        private ITreeListColumnLoadConfigExtender ColumnLoadConfigExtender => fColumnLoadConfigExtender ??= CreateLoadConfigExtender();

        private ITreeListColumnConfigStatusExtender fColumnConfigStatusExtender;
        /// <summary>
        /// Created lazily like the load-config extender; its button is added once to the
        /// configuration status column.
        /// </summary>
        private ITreeListColumnConfigStatusExtender ColumnConfigStatusExtender => fColumnConfigStatusExtender ??= CreateConfigStatusExtender();

        /// <summary>
        /// These four captions serve as menu texts and also as the keys GetImportExportType
        /// compares clicked captions against, so both uses must read the same strings.
        /// </summary>
        private readonly string fCaptionByTagId;
        private readonly string fCaptionByRefId;
        private readonly string fCaptionByStructureId;
        private readonly string fCaptionByExternalRefId;
        /// <summary>
        /// Header text for the TagCode column, used both for the plain string field and for the
        /// lookup field.
        /// </summary>
        private readonly string fGridHeaderProductTagCode;

        /// <summary>
        /// While true, ChangeProductInProductDetails returns at once; BuildForm and
        /// ForceLoadAllNodes set it so that focus changes caused by building or expanding the tree
        /// do not load product details.
        /// </summary>
        private bool fDetailTreeLocked;

        /// <summary>
        /// Last stored configuration count; UpdateConfigurationColumns compares it with the
        /// helper's current count, and GetMainDisplayFields overwrites it with the number of
        /// configuration grid fields.
        /// </summary>
        private int fMaxConfigurations;

        private readonly IProjectConfigurationHelper fProjectConfigurationHelper;
        private readonly IProjectStructureDisplayFieldsBuilder fProjectStructureDisplayFieldsBuilder;
        private readonly IProjectProductGridLookUpUcBuilder fProjectProductGridLookUpUcBuilder;
        private readonly IConfigurationStructureHelper fConfigurationHelper;
        /// <summary>
        /// Lazy services are resolved only when .Value is first read.
        /// </summary>
        private readonly Lazy<ITreeListHelper> fTreeListHelper;
        private readonly Lazy<Service.ProductStructure.IProductLibraryService> fLibraryProductService;
        private readonly Lazy<IAttributeMonitorPresenter> fAttributeMonitorPresenter;
        private readonly Lazy<IProjectProductTagIdGenerator> fProjectProductTagIdGenerator;
        #endregion

        #region Constructors

        /// <summary>
        /// Only loads captions and resolves dependencies through the service locator; no user
        /// interface exists until BuildForm runs.
        /// </summary>
        public ProjectStructureController()
        {
            fCaptionByTagId = Language.CurrentLanguageValue("Caption_ImportExport_ByTagId");
            fCaptionByRefId = Language.CurrentLanguageValue("Caption_ImportExport_ByRefId");
            fCaptionByStructureId = Language.CurrentLanguageValue("Caption_ImportExport_ByStructureId");
            fCaptionByExternalRefId = Language.CurrentLanguageValue("Caption_ImportExport_ByExternalRefId");
            fGridHeaderProductTagCode = Language.CurrentLanguageValue("Gridheader_TagCode");
            fProjectConfigurationHelper = ServiceLocator.Get<IProjectConfigurationHelper>();
            fProjectStructureDisplayFieldsBuilder = ServiceLocator.Get<IProjectStructureDisplayFieldsBuilder>();
            fProjectProductGridLookUpUcBuilder = ServiceLocator.Get<IProjectProductGridLookUpUcBuilder>();
            fLibraryProductService = ServiceLocator.Get<Lazy<Service.ProductStructure.IProductLibraryService>>();
            fTreeListHelper = ServiceLocator.Get<Lazy<ITreeListHelper>>();
            fAttributeMonitorPresenter = ServiceLocator.Get<Lazy<IAttributeMonitorPresenter>>();
            fProjectProductTagIdGenerator = ServiceLocator.Get<Lazy<IProjectProductTagIdGenerator>>();
            fConfigurationHelper = ServiceLocator.Get<IConfigurationStructureHelper>();
        }

        #endregion

        #region #IFormPresenter Members

        /// <summary>
        /// Builds the view inside a performance timer. The detail lock is held during setup and
        /// released in finally, so an exception still unlocks the details panel and stops both
        /// timers.
        /// </summary>
        public void BuildForm()
        {
            var performanceTimer = new FentavexPerformanceTimer(LogCategory.OpenProductStructureTree, "PRJ-STR-OPEN");
            try
            {
                performanceTimer.Start();
                fDetailTreeLocked = true;
                SetUpProjectStructureView();
            }
            finally
            {
                fDetailTreeLocked = false;
                (fProjectStructure as TreeViewProjectStructure).Timer.Stop();
                performanceTimer.End();
            }
        }

        #endregion

        /// <summary>
        /// Resolves the load-config header button extender and routes its clicks to a
        /// recalculation.
        /// </summary>
        private ITreeListColumnLoadConfigExtender CreateLoadConfigExtender()
        {
            var columnHeaderButton = ServiceLocator.Get<ITreeListColumnLoadConfigExtender>();
            columnHeaderButton.OnButtonClick += OnColumnLoadConfigButtonClick;
            return columnHeaderButton;
        }

        /// <summary>
        /// Resolves the configuration status header button extender; its clicks also trigger a
        /// recalculation.
        /// </summary>
        private ITreeListColumnConfigStatusExtender CreateConfigStatusExtender()
        {
            var columnHeaderButton = ServiceLocator.Get<ITreeListColumnConfigStatusExtender>();
            columnHeaderButton.OnButtonClick += OnColumnConfigStatusButtonClick;
            return columnHeaderButton;
        }

        /// <summary>
        /// Clicking the status header button recalculates configurations and redraws the tree.
        /// </summary>
        private void OnColumnConfigStatusButtonClick(object sender, EventArgs e)
        {
            CalculateAndRefresh();
        }

        /// <summary>
        /// Clicking a configuration column header button does the same recalculation as the status
        /// button.
        /// </summary>
        private void OnColumnLoadConfigButtonClick(object sender, EventArgs e)
        {
            CalculateAndRefresh();
        }

        /// <summary>
        /// TryCalculate updates the helper's IsCalculated state, and the refresh that follows makes
        /// DoDrawNodeCell and BeforeShowingEditor use it: configuration cells switch from the minus
        /// placeholder to real values and editability, and the status column gets its images.
        /// </summary>
        private void CalculateAndRefresh()
        {
            fConfigurationHelper.TryCalculate();
            fProjectStructureUC.RefreshData();
        }

        /// <summary>
        /// This method will make sure that request form received Control will be activated
        /// and reloaded with new data necessary for its construction.
        /// </summary>
        private void SetUpProjectStructureView()
        {
            // The project must be read first, because the tree collection and the display fields
            // are both built from it; the collection must exist before the control, whose
            // Configure consumes it.
            fProject = BusinessServices.ProjectService.ActiveProject;
            GetProjectStructureTreeViewCollection();
            CreateProjectStructureUC();
            
            // Must follow CreateProjectStructureUC, which is where the details controller holding
            // ProductDetailsUC is created.
            DoViewChanged(fProjectStructureUC, fInstanceProductDetails.ProductDetailsUC);
            
            //Wird benötigt das der Tab des SiloConfigurator schon visible ist wenn das Attribute Monitor angezeigt wird
            fInstanceProductDetails.ProductDetailsUC.BeginInvoke(new MethodInvoker(fAttributeMonitorPresenter.Value.ShowForm));
            
            // Forced, because GetMainDisplayFields has just stored the current configuration
            // count, so without force the rebuild would be skipped; this is also the first call
            // that adds the per-column header buttons.
            UpdateConfigurationColumns(true);
            // Reopens the configuration window for the focused product if the user setting says
            // one was open.
            OpenConfigMap();
        }

        private void CreateProjectStructureUC()
        {
            // Also rebuilds the product lookup and stores the configuration count, so fProject
            // must already be set.
            var displayFields = GetMainDisplayFields();
            var settings = new NewLevelTreeSettings
            {
                ImportExportButtonOption = NewLevelTreeSettings.ImportExportButton.MultipleImportExport,
                ShowSelectOptions = false,
                AllowCopy = true,
                NewNodeButtonCaption = Language.CurrentLanguageValue("Button_Row"),
                NewChildNodeButtonCaption = Language.CurrentLanguageValue("Button_SubRow"),
                ShowImportExportDropDownArrow = true
            };
            // The order of these additions is the order of the import/export menu entries;
            // GetImportExportType later matches clicks by these captions.
            settings.ImportExportPossibilities.Add(fCaptionByTagId);
            settings.ImportExportPossibilities.Add(fCaptionByStructureId);
            settings.ImportExportPossibilities.Add(fCaptionByRefId);
            settings.ImportExportPossibilities.Add(fCaptionByExternalRefId);

            // The control has to exist before the context menu extender can extend it.
            fProjectStructureUC = new ProjectStructureUC(settings, fAttributeMonitorPresenter);
            AddConfigurationToContextMenu();

            try
            {
                // Paired with EndUpdate in finally, so the control leaves update mode even if
                // configuration fails.
                fProjectStructureUC.BeginUpdate();
                SetTags(fProjectStructureUC);

                // Creates the columns from the display fields; everything below that looks up a
                // column by field name depends on this call.
                fProjectStructureUC.Configure(fProjectStructure, displayFields, null);
                
                // The status column exists only after Configure; the helper does nothing if it is
                // missing.
                SetConfigurationStatusColumnFilterMode();
                ColumnConfigStatusExtender.AddButton(fProjectStructureUC.DbTreeList, fProjectStructure, "Configuration status");
                
                // Must run after Configure, because it looks up the StructureId column by name.
                SetDelegates(fProjectStructureUC);

                // Drag and drop is limited to top nodes, and a node is refreshed whenever it gets
                // focus.
                fProjectStructureUC.DragDropTopNodesOnly = true;
                fProjectStructureUC.RefreshNodeWhenFocused = true;

                // Create all InstanceProduct objects one time to improve performance
                fInstanceProductDetails = new InstanceProductDetailsController(ProjectProductType.ProjectProduct);
                fInstanceProductDetails.LoopMessageEventHandler += (sender, args) => { fAttributeMonitorPresenter.Value.ShowForm(); };
                fInstanceProductDetails.GridCellValueChanged += InstanceProductDetailsGridCellValueChanged;
                fInstanceProductDetails.OnEditValueChanged += InstanceProductDetailsEditValueChanged;

                // Reads the saved import/export mode and sets the button caption, so the control
                // must exist; the chosen value is also written back to the user setting.
                SetLastChosenImportExportTypeFromUserSettings();
            }
            finally
            {
                fProjectStructureUC.EndUpdate();
            }
        }

        /// <summary>
        /// Adds one load-config header button per configuration grid field, identified by the
        /// field's name.
        /// </summary>
        private void AddConfigurationColumnButtons()
        {
            var gridFields = fProjectConfigurationHelper.GetConfigurationGridFields(fProject.ProjectProducts);
            foreach (var gridField in gridFields)
            {
                ColumnLoadConfigExtender.AddButton(fProjectStructureUC.DbTreeList, fProjectStructure, gridField.Name);
            }
        }

        /// <summary>
        /// After a cell in the details grid changes, redraws the focused tree node so its
        /// configuration columns show the new value; if the focused record is not a ProjectProduct,
        /// nothing happens.
        /// </summary>
        private void InstanceProductDetailsGridCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (fProjectStructureUC.GetFocusedRecord() is not ProjectProduct projectProduct)
            {
                return;
            }

            fProjectStructureUC.RefreshNode(projectProduct);
        }

        /// <summary>
        /// Handles only check edits raising ChangingEventArgs: the new value is written directly to
        /// the attribute under the focused details grid row, then the focused tree node is redrawn,
        /// so the tree reflects the change before the editor commits it.
        /// </summary>
        private void InstanceProductDetailsEditValueChanged(object sender, EventArgs e)
        {
            if (sender is not FentavexCheckEdit || e is not ChangingEventArgs args)
            {
                return;
            }

            var attributeBase = GetAttributeBase(sender);
            
            if (attributeBase == null)
            {
                return;
            }

            attributeBase.ValueAsObject = args.NewValue;
            fProjectStructureUC.RefreshNode(fProjectStructureUC.GetFocusedTreeListNode());
        }

        /// <summary>
        /// Works only for an editor hosted directly in a GridControl whose focused view is a
        /// GridView; it returns the focused row as an attribute, or null when any part of that
        /// chain does not match.
        /// </summary>
        private IAttributeBase GetAttributeBase(object sender)
        {
            if (sender is not BaseEdit { Parent: GridControl gridControl } ||
                gridControl.FocusedView is not GridView gridView)
            {
                return null;
            }

            return gridView.GetRow(gridView.FocusedRowHandle) as IAttributeBase;
        }

        /// <summary>
        /// Navigation away is allowed only if the open configuration window closes; with no window
        /// open it is always allowed.
        /// </summary>
        protected override bool OnNavigating()
        {
            return fProductConfigurationController?.Close() ?? true;
        }

        /// <summary>
        /// After the base class reloads data, the configuration window is reopened for the focused
        /// product if the setting asks for it.
        /// </summary>
        protected override void AfterReloadActiveData()
        {
            OpenConfigMap();
        }

        /// <summary>
        /// Does nothing when the stored configuration selection is empty or no project product is
        /// focused; otherwise it shows the configuration window for that product and brings it to
        /// the front.
        /// </summary>
        private void OpenConfigMap()
        {
            if (StringHelper.IsNullOrEmpty(BusinessServices.UserSetting.GetStringValue("SelectedProjectStructureProductConfiguration")))
            {
                return;
            }

            var projectProduct = fProjectStructureUC.GetFocusedRecord<IProjectProduct>();
            if (projectProduct == null)
            {
                return;
            }

            ShowProductConfiguration(projectProduct);
            fProductConfigurationController?.BringToFront();
        }

        /// <summary>
        /// When a new configuration window is created, ShowProductConfiguration leaves the wait
        /// dialog open; this Shown handler closes it.
        /// </summary>
        private void ProductConfigurationControllerOnShown(object sender, EventArgs e)
        {
            DialogProgress.CloseForm();
        }

        /// <summary>
        /// Builds the product lookup from all library products in the current language, then the
        /// configuration fields; for example three configuration grid fields set fMaxConfigurations
        /// to 3 before the full column list is assembled.
        /// </summary>
        private List<GridField> GetMainDisplayFields()
        {
            fProductIdGridLookupUC =
                fProjectProductGridLookUpUcBuilder.GetProjectProductsUC(BusinessServices.Language.GetCurrentLanguage(),
                    fLibraryProductService.Value.GetAllProducts());
            var configurationDisplayFields = fProjectConfigurationHelper.GetConfigurationGridFields(fProject.ProjectProducts).ToList();
            fMaxConfigurations = configurationDisplayFields.Count;
            return fProjectStructureDisplayFieldsBuilder.GetDisplayFieldsProjectStructure(fProject, fProductIdGridLookupUC, configurationDisplayFields);
        }

        /// <summary>
        /// If the given collection has no valid items, then the standard GridField for the TagCodes will returned unless forceUseLookUp is true.
        /// 
        /// The TagCode items are Codes and Descriptions in the correct language.
        /// If there is no valid dataSource, then it will default back to the original grid field.
        /// </summary>
        private GridField GetTagCodeFormatItemGridField(IEnumerable<ITagCodeFormatItem> dataSource, bool forceUseLookUp)
        {
            // Without forcing, a null or empty item list yields a plain string TagCode field with
            // no lookup; with forceUseLookUp the lookup is built even from a null source.
            if (!forceUseLookUp)
            {
                if (dataSource == null || !dataSource.Any())
                {
                    return new GridField(typeof(string), propName: "TagCode", fGridHeaderProductTagCode, false);
                }
            }

            // The dropdown shows the code, sorted ascending, and its description in the current
            // language.
            var columns = new List<GridField>
            {
                new(type: typeof(string), propName: "Code", Language.CurrentLanguageValue("Gridheader_TagCode"))
                {
                    SortOrder = ColumnSortOrder.Ascending
                },
                new(type: typeof(string), propName: "LanguageValue", Language.CurrentLanguageValue("Gridheader_TagCodeDescription"))
            };

            // Value and output member are both Code, so picking a row stores the code string in
            // TagCode; the lookup field itself is hidden.
            return new GridField(typeof(string), "TagCode", fGridHeaderProductTagCode, false, propType: GridFieldDisplayFieldType.GridLookUpEdit)
            {
                Lookup = new GridFieldLookupData(data: dataSource, propValue: "Code", propOutValue: "Code", columns: columns),
                Visible = false
            };
        }

        /// <summary>
        /// Each call builds a new editor from the tag code format items for this product's tag
        /// level; if the project has no selected format the item list is null and a plain text
        /// editor results.
        /// </summary>
        private RepositoryItem GetRepositoryItemForTagCodeFormatItem(ProjectProduct projectProduct)
        {
            var items = fProject.SelectedTagCodeFormat?.GetTagCodeFormatItemsByLevel(projectProduct.Tag);

            var newField = GetTagCodeFormatItemGridField(items, forceUseLookUp: false);

            var repositoryItem = fProjectStructureUC.TreeController.GetRepositoryItemFromGridFieldDisplayFieldType(newField);
            // The name lets this editor be recognised by name elsewhere.
            repositoryItem.Name = "Field_TagCode";
            repositoryItem.EditValueChanged += TagCodeFormatItem_EditValueChanged;
            return repositoryItem;
        }

        /// <summary>
        /// After a value containing '#' is chosen, selects the first '#' so the next keystroke
        /// replaces it; for "AB#1" that gives SelectionStart 2 and SelectionLength 1. Senders that
        /// are not LookUpEdit are ignored.
        /// </summary>
        private void TagCodeFormatItem_EditValueChanged(object sender, EventArgs e)
        {
            if (sender is not LookUpEdit lookup)
            {
                return;
            }

            if (lookup.EditValue is string value && value.Contains('#'))
            {
                lookup.SelectionStart = value.IndexOf('#');
                lookup.SelectionLength = 1;
            }
        }

        /// <summary>
        /// Expands and then collapses the whole tree inside an update, walking every level; the
        /// tree state saved before is restored afterwards, and the detail lock keeps focus changes
        /// during the walk from loading product details.
        /// </summary>
        private void ForceLoadAllNodes()
        {
            try
            {
                fDetailTreeLocked = true;
                fProjectStructureUC.DbTreeList.BeginUpdate();
                // The save-state type is set before SaveState, so the helper captures the state
                // with this type.
                fTreeListHelper.Value.SetTreeListHelperSaveStateType(fProjectStructureUC.DbTreeList, TreeListSaveStateType.NoSave);
                fTreeListHelper.Value.SaveState();
                fProjectStructureUC.DbTreeList.ExpandAll();
                fProjectStructureUC.DbTreeList.CollapseAll();
                fTreeListHelper.Value.LoadState();
            }
            finally
            {
                fDetailTreeLocked = false;
                fProjectStructureUC.DbTreeList.EndUpdate();
            }
        }

        /// <summary>
        /// Runs the base wiring first, then subscribes this controller's handlers to the tree
        /// control, its tree controller and the underlying tree list.
        /// </summary>
        private void SetDelegates(ProjectStructureUC projectStructure)
        {
            base.SetDelegates(projectStructure);

            projectStructure.OnAcceptSources += OnAcceptSources;
            projectStructure.OnLinkSources += OnLinkSources;
            projectStructure.UnlinkTreeObjects += DoUnlinkTreeObjects;
            projectStructure.OnCreateNewLevel += OnCreateNewLevel;
            projectStructure.OnCopyLevel += OnCopyLevel;
            // The Configure command and the context menu entry use the same handler.
            projectStructure.OnConfigure += ProductConfigurationContextMenu_OnExecute;
            projectStructure.OnGenerateTagId += OnGenerateTagId;
            projectStructure.OnRestructureByFormat += OnRestructureByFormat;
            projectStructure.BeforeFocusedNodeChanged += TreeListBeforeFocusedNodeChanged;
            projectStructure.TreeListFocusedNodeChanged += TreeListFocusedNodeChanged;
            projectStructure.OnImportOld += OnImport;
            projectStructure.BeforeShowingTreeEditor += BeforeShowingEditor;
            projectStructure.OnDeleteProductOnly += DoDeleteProductOnly;
            projectStructure.AfterNodesDeleted += NodesDeleted;
            projectStructure.AllRecordsSaved += AllRecordsSaved;
            projectStructure.TreeController.OnCustomDisplayTextEvent += TreeController_OnCustomDisplayTextEvent;
            projectStructure.TreeController.OnManuallySelectRow += OnManuallySelectRow;
            projectStructure.OnValidTreeListNode += OnValidCellValueHandled;
            projectStructure.OnCancelTreeListNodeChanges += OnCancelTreeListNodeChanges;
            projectStructure.DrawNodeCell += DoDrawNodeCell;
            projectStructure.CustomNodeCellEditor += OnCustomNodeCellEditor;
            projectStructure.OnBeforeTreeSetCellValue += OnBeforeTreeSetCellValue;
            projectStructure.OnAfterTreeSetCellValue += OnAfterTreeSetCellValue;
            // StructureId gets custom sorting, so the order comes from OnSortingStructureId; the
            // column must already exist.
            projectStructure.DbTreeList.Columns["StructureId"].SortMode = ColumnSortMode.Custom;
            projectStructure.DbTreeList.CompareNodeValues += OnSortingStructureId;
            projectStructure.DbTreeList.CustomNodeCellEditForEditing += OnCustomNodeCellEditForEditing;
            projectStructure.DbTreeList.CustomColumnDisplayText += OnCustomColumnDisplayText;
            projectStructure.DbTreeList.RowClick += TreeListOnRowClick;
            projectStructure.TreeController.OnLookUpBeforePopup += OnLookUpBeforePopup;
            projectStructure.TreeController.OnShowToolTipPopUpValue += TreeController_OnShowToolTipLookupValue;
            projectStructure.DbTreeList.ToolTipController.GetActiveObjectInfo += ToolTipController_GetActiveObjectInfo;
        }

        /// <summary>
        /// Tooltip contents for tree cells come from the configuration helper.
        /// </summary>
        private void ToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            fConfigurationHelper.ToolTipControllerGetActiveObjectInfo(sender, e);
        }

        /// <summary>
        /// Adds the configuration command to the tree's context menu; executing it opens the
        /// configuration window for the chosen product.
        /// </summary>
        private void AddConfigurationToContextMenu()
        {
            var extender = ServiceLocator.Get<IProductConfigurationContextMenuExtender<IProjectProduct>>();
            extender.ExtendUC(fProjectStructureUC);
            extender.OnExecuteConfiguration += ProductConfigurationContextMenu_OnExecute;
        }

        /// <summary>
        /// Shows the chosen product's configuration and raises its window above the main form.
        /// </summary>
        private void ProductConfigurationContextMenu_OnExecute(object sender, ItemEventArgs<IProjectProduct> e)
        {
            ShowProductConfiguration(e.Item);
            fProductConfigurationController?.BringToFront();
        }

        /// <summary>
        /// Shows the wait dialog first. On first use the window is created, initialised, subscribed
        /// and shown, and the dialog stays open until the Shown handler closes it. Otherwise the
        /// product is switched only when needed and the dialog is closed here. Any exception is
        /// swallowed after closing the dialog.
        /// </summary>
        private void ShowProductConfiguration(IProjectProduct projectProduct)
        {
            DialogProgress.ShowForm(WaitAction.LoadProductConfiguration);

            try
            {
                if (fProductConfigurationController == null)
                {
                    fProductConfigurationController = ServiceLocator.Get<IProductConfigurationBaseController<IProjectProduct>>();
                    fProductConfigurationController.Initialize();
                    fProductConfigurationController.Closed += ProductConfigurationControllerOnClosed;
                    fProductConfigurationController.Shown += ProductConfigurationControllerOnShown;
                    // The lambda reads fConfiguredProjectProduct when the event fires, not when it
                    // is subscribed.
                    fProductConfigurationController.ConfigurationSaved += (s, args) => RefreshConfigurationViews(fConfiguredProjectProduct);
                    fConfiguredProjectProduct = projectProduct;
                    fProductConfigurationController.SetProduct(projectProduct);
                    fProductConfigurationController.Show();
                }
                else
                {
                    // A null project product or one without a product always goes to SetProduct;
                    // otherwise SetProduct runs only when the window shows a different product.
                    if (projectProduct?.Product == null || !fProductConfigurationController.IsEqualToCurrentProduct(projectProduct))
                    {
                        fProductConfigurationController.SetProduct(projectProduct);
                        // Set after SetProduct, whose save of the previous product redraws that
                        // one. An empty window keeps the last product.
                        fConfiguredProjectProduct = projectProduct ?? fConfiguredProjectProduct;
                    }

                    DialogProgress.CloseForm();
                }
            }
            catch
            {
                DialogProgress.CloseForm();
            }
        }

        /// <summary>
        /// Clears the cached configuration on the instance product, if the product is one, then
        /// redraws the details tree and the tree node so both show the saved values.
        /// </summary>
        private void RefreshConfigurationViews(IProjectProduct projectProduct)
        {
            (projectProduct.Product as IInstanceProduct)?.ResetConfiguration();

            fInstanceProductDetails.RefreshTree();
            fProjectStructureUC.RefreshNode(projectProduct);
        }

        /// <summary>
        /// Disposing and clearing the controller means the next ShowProductConfiguration creates a
        /// fresh window; afterwards the main application window is brought to the front.
        /// </summary>
        private void ProductConfigurationControllerOnClosed(object sender, EventArgs e)
        {
            // Fix: FormClosing wird während FormClosed gefeuert
            fProjectStructureUC?.BeginInvoke(new MethodInvoker(fAttributeMonitorPresenter.Value.ShowForm));

            fProductConfigurationController?.Dispose();
            fProductConfigurationController = null;
            TmClientApplication.BringToFront();
        }

        /// <summary>
        /// Used by event handlers: the columns are rebuilt only when the configuration count has
        /// changed.
        /// </summary>
        private void UpdateConfigurationColumns()
        {
            UpdateConfigurationColumns(false);
        }

        /// <summary>
        /// The helper returns the current maximum number of configuration elements; if it returns 4
        /// while the field holds 3, or force is set, the columns are recreated from fresh display
        /// fields, the status column filter mode is reapplied to the new column, and header buttons
        /// are added; equal counts without force change nothing.
        /// </summary>
        private void UpdateConfigurationColumns(bool force)
        {
            var maxConfigurations = fProjectConfigurationHelper.GetMaxNumberOfConfigurationsElements(fProject.ProjectProducts);
            if (force || fMaxConfigurations != maxConfigurations)
            {
                fMaxConfigurations = maxConfigurations;
                // recreate Columns
                fProjectStructureUC.TreeController.UpdateColumns(GetMainDisplayFields());
                SetConfigurationStatusColumnFilterMode();
                AddConfigurationColumnButtons();
            }
        }

        private void SetConfigurationStatusColumnFilterMode()
        {
            // SingleOrDefault returns null when no column has this field name and throws if more
            // than one does.
            var column = fProjectStructureUC.DbTreeList.Columns.SingleOrDefault(c => c.FieldName == "Configuration status");

            if (column != null)
            {
                // The status column filters by value rather than by display text.
                column.FilterMode = ColumnFilterMode.Value;
            }
        }

        /// <summary>
        /// The sender is the row's record; only configuration columns of project products get an
        /// editor from the helper, other columns keep the default.
        /// </summary>
        private void OnCustomNodeCellEditor(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (sender is not ProjectProduct projectProduct)
            {
                return;
            }

            if (e.Column.FieldName.StartsWith("Configuration::"))
            {
                fConfigurationHelper.SetAttributeCellEditor(fProjectStructureUC, projectProduct, e);
            }
        }

        /// <summary>
        /// Before a lookup opens, narrows its items to those the focused configuration attribute
        /// allows (its relation value attribute when it has one) and sizes the dropdown to fit, so
        /// ten items with three allowed show three rows. Any mismatch along the way leaves the
        /// lookup unchanged.
        /// </summary>
        private void OnLookUpBeforePopup(object sender, EventArgs e)
        {
            if (sender is not LookUpEdit lookup || fProjectStructureUC.GetFocusedRecord() is not IProjectProduct projectProduct)
            {
                return;
            }

            var attr = fProjectConfigurationHelper.GetAttributeByConfigurationColumn(projectProduct, fProjectStructureUC.DbTreeList.FocusedColumn.FieldName);
            if (attr == null)
            {
                return;
            }
            
            var attrValue = attr.AttributeRelationValueAttribute ?? attr;
            
            if (attrValue is not IAttributeLookUp attributeLookUp)
            {
                return;
            }

            // The Where is deferred, so the allowed-items test runs when the lookup or the Count
            // below enumerates it.
            var items = (lookup.Properties.DataSource as EntityCollection<ILookUpListItem>)?.Where(x =>
                attributeLookUp.AllowedLookUpListItems.Contains(x));

            if (items is null)
            {
                return;
            }

            lookup.Properties.DataSource = items;
            lookup.Properties.DropDownRows = items.Count();
        }

        /// <summary>
        /// Every full save shows the attribute monitor.
        /// </summary>
        private void AllRecordsSaved(object sender, EventArgs e)
        {
            fAttributeMonitorPresenter.Value.ShowForm();
        }

        /// <summary>
        /// For Panel records, the tooltip header is the localized description label and its text is
        /// the panel's description.
        /// </summary>
        private void TreeController_OnShowToolTipLookupValue(object sender, ComponentEditorToolTipEventArgs e)
        {
            if (e.DataRecord is Panel panel)
            {
                e.ToolTipHeader = Language.CurrentLanguageValue("Gridheader_Description");
                e.ToolTipContext = panel.Description;
            }
        }

        /// <summary>
        /// Draws in steps: configuration cells get a minus placeholder until configurations are
        /// calculated, the status column gets an image, selected rows keep their selection colour,
        /// new rows get the new-item colour, and then project product cells get the disabled colour
        /// where they are read-only.
        /// </summary>
        private void DoDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            var projectProduct = sender as ProjectProduct;

            // The placeholder is drawn only for rows with an instance product.
            if (e.Column.FieldName.StartsWith("Configuration::") && !fConfigurationHelper.IsCalculated)
            {
                if (projectProduct?.BusinessInstanceProduct != null)
                {
                    Bitmap image = Resources.minus_black_16;
                    e.Cache.Paint.DrawImage(e.Graphics, image,
                        new Rectangle(e.Bounds.X + 5, e.Bounds.Y + 1, image.Width, image.Height));
                }
            }

            // The status column is drawn for every node except the one with Id -100000.
            if (e.Column.FieldName.Equals("Configuration status") && e.Node.Id != -100000)
            {
                if (fConfigurationHelper.IsCalculated)
                {
                    //entsprechendes Image anzeigen
                    var imagekey = fConfigurationHelper.GetConfigurationStatusImageKey(projectProduct, new FentavexTreeListNode(e.Node));
                    Image image = ImageService.GetImageByTypeDisplayString(imagekey);
                    if (null == image)
                    {
                        // With no image for the key the handler returns here, which also skips
                        // every back-colour step below for this cell.
                        return;
                    }

                    e.Cache.Paint.DrawImage(e.Graphics, image,
                        new Rectangle(e.Bounds.X + 5, e.Bounds.Y + 1, image.Width, image.Height));
                }
                else
                {
                    Bitmap image = Resources.minus_black_16;
                    e.Cache.Paint.DrawImage(e.Graphics, image,
                        new Rectangle(e.Bounds.X + 5, e.Bounds.Y + 1, image.Width, image.Height));
                }
            }

            // Selected rows return before any back colour is set, so the selection colour stays
            // visible.
            if (fProjectStructureUC.GetSelectedObjects().Contains(sender))
            {
                return;
            }

            if (IsNewItem(sender))
            {
                // A later disabled-colour step can still replace this colour for the same cell.
                e.Appearance.BackColor = GuiSupport.Appearance.ItemNewColor;
            }

            if (projectProduct == null)
            {
                return;
            }

            if (e.Column.FieldName.StartsWith("Configuration::"))
            {
                SetConfigurationAttributeCellBackColor(e, projectProduct);
            }
            else
            {
                SetNonConfigurationAttributeCellBackColor(e, projectProduct);
            }
        }

        /// <summary>
        /// True only for products recorded as added by the last product link; a null list means
        /// none.
        /// </summary>
        private bool IsNewItem(object sender)
        {
            return fAddedProjectProducts != null && fAddedProjectProducts.Contains(sender);
        }

        /// <summary>
        /// These rules match BeforeShowingEditor: the description is disabled when the tag matches
        /// a tag code format, Panel is disabled without an instance product, and ImportDate is
        /// always disabled.
        /// </summary>
        private void SetNonConfigurationAttributeCellBackColor(CustomDrawNodeCellEventArgs e, ProjectProduct projectProduct)
        {
            switch (e.Column.FieldName)
            {
                case "TagCodeDescription":
                    if (projectProduct.Tag.HasTagCodeFormatMatch)
                    {
                        e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
                    }
                    break;
                case "Panel":
                    if (projectProduct.BusinessInstanceProduct == null)
                    {
                        e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
                    }
                    break;
                case "ImportDate":
                    e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
                    break;
            }
        }

        /// <summary>
        /// A configuration cell is disabled when its attribute cannot be changed or when it is a
        /// value-set attribute whose default product value-set item was changed; cells whose
        /// attribute is not found keep their colour.
        /// </summary>
        private void SetConfigurationAttributeCellBackColor(CustomDrawNodeCellEventArgs e, ProjectProduct projectProduct)
        {
            var attribute = fProjectConfigurationHelper.GetAttributeByConfigurationColumn(projectProduct, e.Column.FieldName);

            if (attribute == null)
            {
                return;
            }

            bool changedDefault = attribute.AttributeType == AttributeType.ValueSet &&
                                  ((IAttributeValueSet)attribute).AttributeChangedDefaultProductValueSetItem;

            // Both operands are already computed booleans, so either condition alone disables the
            // cell.
            if (!attribute.AttributeIsChangeable | changedDefault)
            {
                e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
            }
        }

        /// <summary>
        /// The handler fires for every column but acts only on StructureId, comparing sequence
        /// numbers: sequence 2 against 10 gives a negative result, so the node with 2 sorts first
        /// regardless of how the ids read as text.
        /// </summary>
        private void OnSortingStructureId(object sender, CompareNodeValuesEventArgs e)
        {
            if (e.Column.FieldName != "StructureId")
            {
                return;
            }

            IFentavexOid oid1 = fProjectStructureUC.DbTreeList.GetObjectByNode<IFentavexOid>(e.Node1);
            IFentavexOid oid2 = fProjectStructureUC.DbTreeList.GetObjectByNode<IFentavexOid>(e.Node2);
            e.Result = oid1.SequenceNumber.CompareTo(oid2.SequenceNumber);
        }

        /// <summary>
        /// The TagCode editor is built per row from that row's tag level, so one row can get a
        /// lookup and another a plain text box.
        /// </summary>
        private void OnCustomNodeCellEditForEditing(object sender, GetCustomNodeCellEditEventArgs e)
        {
            if (sender is not FentavexTreeList treeList || treeList.GetDataRecordByNode(e.Node) is not ProjectProduct projectProduct)
            {
                return;
            }

            if (e.Column.FieldName == "TagCode")
            {
                e.RepositoryItem = GetRepositoryItemForTagCodeFormatItem(projectProduct);
            }
        }

        /// <summary>
        /// Nodes without a node or with Id -100000 keep their text. Configuration columns get text
        /// from the helper and TagCode from the value's string form; the status column is blanked
        /// because DoDrawNodeCell draws an image there.
        /// </summary>
        private void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Node == null || e.Node.Id == -100000)
            {
                return;
            }

            if (e.Column.FieldName.StartsWith("Configuration::"))
            {
                var product = fProjectStructureUC.DbTreeList.GetDataRecordByNode(e.Node) as ProjectProduct;
                e.DisplayText = fConfigurationHelper.GetConfigurationAttributeDisplayValue(product, e.Column.FieldName, e.Value);
            }
            else if (e.Column.FieldName == "TagCode")
            {
                e.DisplayText = StringHelper.ObjectToString(e.Value);
            }

            if (e.Column.FieldName == "Configuration status")
            {
                e.DisplayText = "";
            }
        }

        /// <summary>
        /// After a validated edit: a TagCode change refreshes the description cell with children,
        /// then, if a code is present, the TagId cell, and for rows with children asks about
        /// regenerating tag ids. ExternalRefId and configuration changes refresh their cell or
        /// node.
        /// </summary>
        private void OnValidCellValueHandled(object sender, OnValidTreeListNodeEventArgs e)
        {
            if (e.ChangedColumnFieldNames.Contains("TagCode"))
            {
                if (e.NodeData is not ProjectProduct projectProduct)
                {
                    return;
                }

                fProjectStructureUC.RefreshCell(projectProduct, "TagCodeDescription", true);

                // These returns leave the whole method, so when TagCode changes and is empty, or
                // the row has no children, the ExternalRefId and configuration checks below are
                // skipped.
                if (StringHelper.IsNullOrEmpty(projectProduct.Tag.Code))
                {
                    return;
                }
                RefreshTagIdValue(projectProduct, false);

                if (!projectProduct.HasChildren)
                {
                    return;
                }

                ShowQuestionChangeAndGenerateTagId(projectProduct);
            }

            if (e.ChangedColumnFieldNames.Contains("ExternalRefId"))
            {
                if (e.NodeData is IProjectProduct projectProduct)
                {
                    fProjectStructureUC.RefreshCell(projectProduct, "ExternalRefId");
                }
            }

            if (e.ChangedColumnFieldNames.Any(n => n.StartsWith("Configuration::")))
            {
                fProjectStructureUC.RefreshNode(e.Node);
            }
        }

        /// <summary>
        /// Only when the project generates tag ids automatically and the user answers Yes: a
        /// non-null validation result is shown as an error and stops the process; otherwise tag ids
        /// are generated, saved, and the TagId cells are refreshed including children.
        /// </summary>
        private void ShowQuestionChangeAndGenerateTagId(ProjectProduct projectProduct)
        {
            if (!fProject.AutomaticallyGenerateTagId)
            {
                return;
            }
            if (FormDialog.ShowQuestionDialog(Language.CurrentLanguageValue("Question_ChangeAndGenerateTagId")) == DialogResult.Yes)
            {
                var result = fProjectProductTagIdGenerator.Value.ValidateGenerateTagIdStatus(projectProduct);
                if (result != null)
                {
                    ShowErrorMessage(result.Message);
                    return;
                }

                fProjectProductTagIdGenerator.Value.GenerateTagById(projectProduct);
                fProjectStructureUC.Save();
                RefreshTagIdValue(projectProduct, true);
            }
        }

        /// <summary>
        /// Configuration columns never ask before deleting, and clearing any other non-null value
        /// always asks. A StructureCode change opens the wait dialog, which RefreshTreeViewCells
        /// closes after the value is set; a Product change goes through the base check.
        /// </summary>
        private void OnBeforeTreeSetCellValue(object sender, BeforeTreeSetCellValueEventArgs e)
        {
            if (e.Column.FieldName.StartsWith("Configuration::"))
            {
                e.ShowDeleteQuestion = false;
                return;
            }

            if (e.OldValue != null && e.NewValue == null)
            {
                e.ShowDeleteQuestion = true;
                return;
            }

            if (StringHelper.AreEqual(e.Column.FieldName, "StructureCode"))
            {
                ShowProgressForm();
            }
            else if (StringHelper.AreEqual(e.Column.FieldName, "Product"))
            {
                BeforeSetProductCellValue(e);
            }
        }

        /// <summary>
        /// Changes in Grid Cells must be refreshed on per element basis.
        /// </summary>
        private void OnAfterTreeSetCellValue(object sender, AfterTreeSetCellValueEventArgs e)
        {
            // A cancelled set refreshes nothing; otherwise the affected tree cells are refreshed,
            // then every value cell of the details panel.
            var eNode = e.FentavexNode as ProjectProduct;
            if (e.Cancelled)
            {
                return;
            }
            
            RefreshTreeViewCells(e, eNode);
            fInstanceProductDetails.RefreshAllValueAsObjectCells();
        }

        /// <summary>
        /// StructureCode refreshes the children's StructureId cells and closes the wait dialog
        /// opened before the set; Product reloads details and columns; TagId or TagCode refreshes
        /// the format cell; Panel refreshes itself.
        /// </summary>
        private void RefreshTreeViewCells(AfterTreeSetCellValueEventArgs e, ProjectProduct projectProduct)
        {
            switch (e.Column.FieldName)
            {
                case "StructureCode":
                    RefreshStructureIdCells(projectProduct);
                    CloseProgressForm();
                    break;
                case "Product":
                    RefreshProductIdCell(projectProduct);
                    break;
                case "TagId":
                case "TagCode":
                    fProjectStructureUC.RefreshCell(projectProduct, "TagStructureFormat", true);
                    break;
                case "Panel":
                    fProjectStructureUC.RefreshCell(projectProduct, "Panel", true);
                    break;
            }

            if (e.Column.FieldName.StartsWith("Configuration::"))
            {
                fProjectStructureUC.RefreshNode(projectProduct);
            }

        }

        /// <summary>
        /// Details are updated first, even for a null product. Linking a product can add
        /// configuration columns and new child project products; the added ones are recorded for
        /// colouring, and when the focused node now shows fewer tree nodes than children, for
        /// example 0 against 2, the next save reloads them.
        /// </summary>
        private void RefreshProductIdCell(ProjectProduct projectProduct)
        {
            ChangeProductInProductDetails(projectProduct);
            if (projectProduct == null) return;

            UpdateConfigurationColumns();
            fProjectStructureUC.RefreshSelection();

            // find out, which elements have been added to project products during linking the dropped product with project 
            fAddedProjectProducts = projectProduct.Linkables().Cast<ProjectProduct>().Where(x => x.IsNew && !ReferenceEquals(x, projectProduct)).ToList();

            // The reload is flagged only when the changed product is the focused node's record and
            // the node and child counts differ.
            if (!ReferenceEquals(fProjectStructureUC.DbTreeList.GetDataRecordByNode(fProjectStructureUC.DbTreeList.FocusedNode), projectProduct)
                || fProjectStructureUC.DbTreeList.FocusedNode.Nodes.Count == projectProduct.Children.Count)
            {
                return;
            }

            // there are new children added to project product. Node should be reloaded before saving to have new children in tree.
            fReloadFocusedNodeBeforeSave = true;
        }

        /// <summary>
        /// After the base save, if a product link added children, resets the flag, saves the tree
        /// state, reloads the focused node's children from data and restores the state around that
        /// node.
        /// </summary>
        public override void DoSaveAll()
        {
            base.DoSaveAll();
            if (!fReloadFocusedNodeBeforeSave)
            {
                return;
            }

            // reload structure to show node children created during product linking
            fReloadFocusedNodeBeforeSave = false;
            fTreeListHelper.Value.SetTreeListHelperSaveStateType(fProjectStructureUC.DbTreeList, TreeListSaveStateType.NoSave);
            fTreeListHelper.Value.SaveState();
            var treeListNode = fProjectStructureUC.DbTreeList.FocusedNode;
            fProjectStructureUC.DbTreeList.RefreshChildNodes(treeListNode);
            fTreeListHelper.Value.LoadState(treeListNode);
        }

        /// <summary>
        /// Reloads details for the focused product. On Escape with a recorded list whose products
        /// are all still new, the tree is fully reloaded and the list cleared; an empty list also
        /// passes that test. In every other case only the selection is refreshed.
        /// </summary>
        private void OnCancelTreeListNodeChanges(object sender, KeyEventArgs e)
        {
            var projectProduct = GetSelectedProjectProduct();

            if (projectProduct != null)
            {
                ChangeProductInProductDetails(projectProduct);
                
                if (e is { KeyCode: Keys.Escape } && fAddedProjectProducts != null)
                {
                    // Manche Fälle führen dazu das FocusedNode auf NewItem Row landet. Im OnCustomNodeCellEditForEditing wird dann null zurückgegeben
                    if (fAddedProjectProducts.All(x => x.IsNew))
                    {
                        fProjectStructureUC.RefreshData(forceLoadAllNodes: true);
                        fAddedProjectProducts.Clear();
                        return;
                    }
                }

                fProjectStructureUC.RefreshSelection();
            }
        }

        /// <summary>
        /// Refreshes the StructureId cell of each direct child, including their own children, since
        /// a parent's structure code feeds into their ids; a null product is ignored.
        /// </summary>
        private void RefreshStructureIdCells(IProjectProduct projectProduct)
        {
            if (projectProduct == null)
            {
                return;
            }
            var children = BusinessObjectFactory.GetChildren(projectProduct);

            foreach (var projectProductChild in children)
            {
                fProjectStructureUC.RefreshCell(projectProductChild, "StructureId", true);
            }
        }

        /// <summary>
        /// Restructures tag ids by format inside updates and a wait dialog. A failed validation
        /// shows the reason with a warning and continues only on OK. Either way the finally block
        /// ends the updates, reloads data, restores the tree state, focuses the first item (null
        /// for an empty set) and closes the dialog.
        /// </summary>
        private void OnRestructureByFormat(object sender, ItemsEventArgs<ProjectProduct> e)
        {
            fTreeListHelper.Value.SetTreeListHelperSaveStateType(fProjectStructureUC.DbTreeList, TreeListSaveStateType.NoSave);

            try
            {
                fProjectStructureUC.BeginUpdate();
                fProjectStructureUC.DbTreeList.BeginUpdate();
                ShowProgressForm();
                fTreeListHelper.Value.SaveState();

                // The out parameter overwrites this value with the validation message.
                var sourceEnumerator = string.Empty;
                if (!fProjectProductTagIdGenerator.Value.ValidateRestructure(e.Collection, out sourceEnumerator))
                {
                    sourceEnumerator += Environment.NewLine + Environment.NewLine +
                                        Language.CurrentLanguageValue(
                                            "WarningRestructureTagIdsNotPossible_PressOkToContinue");
                    if (FormDialog.ShowWarningCancelableDialog(sourceEnumerator) != DialogResult.OK)
                    {
                        return;
                    }
                }

                fProjectProductTagIdGenerator.Value.Restructure(e.Collection);
                // Saves everything, which also applies a pending reload of the focused node.
                this.DoSaveAll();
            }
            finally
            {
                fProjectStructureUC.EndUpdate();
                fProjectStructureUC.DbTreeList.EndUpdate();
                fProjectStructureUC.DbTreeList.RefreshDataSource();

                fTreeListHelper.Value.LoadState();
                fProjectStructureUC.SetFocusedNode(e.Collection.FirstOrDefault());
                CloseProgressForm();
            }
        }

        /// <summary>
        /// The children question is asked only when a selected item has children; on Yes the list
        /// becomes the current tree selection including descendants. A non-empty message is
        /// formatted and shown and skips the refresh; otherwise each TagId cell is refreshed, with
        /// children when they were included.
        /// </summary>
        private void OnGenerateTagId(object sender, ItemsEventArgs<ProjectProduct> e)
        {
            var projectProducts = e.Collection.ToList();
            var includeChildren = projectProducts.Any(x => x.HasChildren) && IncludeChildrenForGenerateTagId();

            if (includeChildren)
            {
                projectProducts = fProjectStructureUC.GetSelectedItems(true).Cast<ProjectProduct>().ToList();
            }

            var resultText = fProjectProductTagIdGenerator.Value.GenerateTagById(projectProducts, includeChildren);
            if (resultText != null && StringHelper.IsNotNullOrEmpty(resultText.Message))
            {
                var validationResult = fProjectProductTagIdGenerator.Value.ValidationResultWithDetailsDtoToString(resultText);
                ShowErrorMessage(validationResult);
                return;
            }

            RefreshTagIdValue(projectProducts, includeChildren);
        }

        /// <summary>
        /// Yes includes children in tag id generation; any other answer does not.
        /// </summary>
        private bool IncludeChildrenForGenerateTagId()
        {
            return FormDialog.ShowQuestionDialog(Language.CurrentLanguageValue("Question_GenerateTagIdForChildren")) == DialogResult.Yes;
        }

        /// <summary>
        /// Refreshes one product's TagId cell, and its children's when asked.
        /// </summary>
        private void RefreshTagIdValue(ProjectProduct projectProduct, bool includeChildren)
        {
            fProjectStructureUC.RefreshCell(projectProduct, "TagId", includeChildren);
        }

        private void RefreshTagIdValue(List<ProjectProduct> projectProducts, bool includeChildren)
        {
            foreach (var projectProduct in projectProducts)
            {
                RefreshTagIdValue(projectProduct, includeChildren);
            }
        }

        /// <summary>
        /// Empty or null messages show no dialog.
        /// </summary>
        private void ShowErrorMessage(string message)
        {
            if (StringHelper.IsNotNullOrEmpty(message))
            {
                FormDialog.ShowErrorDialog(message);
            }
        }

        /// <summary>
        /// Mirrors the back-colour rules: the description is read-only when the tag matches a
        /// format, Panel without an instance product. Configuration cells get read-only state only
        /// once configurations are calculated; before that, and when no attribute is found, the
        /// read-only flag is left as it is.
        /// </summary>
        private void BeforeShowingEditor(object sender, BeforeShowingTreeEditorEventArgs e)
        {
            var productStructureBase = e.NodeData as ProjectProduct;
            if (productStructureBase == null)
            {
                return;
            }

            switch (e.Column.FieldName)
            {
                case "TagCodeDescription":
                    // Remove the dropdown button for the read-only Tag Code Description
                    e.ReadOnly = productStructureBase.Tag.HasTagCodeFormatMatch;
                    break;
                case "Panel":
                    e.ReadOnly = productStructureBase.BusinessInstanceProduct == null;
                    break;
            }

            if (e.Column.FieldName.StartsWith("Configuration::"))
            {
                if (fConfigurationHelper.IsCalculated)
                {
                    var attribute = fProjectConfigurationHelper.GetAttributeByConfigurationColumn(productStructureBase, e.Column.FieldName);
                    if (attribute == null)
                    {
                        return;
                    }
            
                    bool changedDefault = attribute.AttributeType == AttributeType.ValueSet &&
                                          ((IAttributeValueSet)attribute).AttributeChangedDefaultProductValueSetItem;
                    e.ReadOnly = !attribute.AttributeIsChangeable | changedDefault;
                }
            }
        }

        /// <summary>
        /// Before building the import/export grid, all nodes are walked so the visible-object list
        /// comes from the full tree. The update started here is ended in finally, including the
        /// early return for an unknown type. A finished import reloads the whole application's
        /// data.
        /// </summary>
        private void OnImport(object sender, EventArgs e)
        {
            TmClientApplication.Timer.Start("Show Import/Export Grid");

            try
            {
                ForceLoadAllNodes();
                fProjectStructureUC.DbTreeList.BeginUpdate();

                // prevent new unsaved nodes to be included to import/export
                var visisbleTreeData = fProjectStructureUC.GetVisibleObjects<ProjectProduct>();

                // Passed as a deferred query, evaluated when the import/export controller
                // enumerates it.
                var configurationColumns =
                    fProjectStructureUC.DbTreeList.Columns.Where(column => column.FieldName.StartsWith("Configuration::"));

                ImportExportProjectProductController importExportController;
                var importExport = GetImportExportType(e);
                switch (importExport)
                {
                    case ImportExportType.ByTagId:
                        importExportController = new ImportExportTagIdController(visisbleTreeData, configurationColumns);
                        importExportController.SetTitle(fCaptionByTagId);
                        break;
                    case ImportExportType.ByStructureId:
                        importExportController = new ImportExportStructureIdController(visisbleTreeData, configurationColumns);
                        importExportController.SetTitle(fCaptionByStructureId);
                        break;
                    case ImportExportType.ByRefId:
                        importExportController = new ImportExportRefIdController(visisbleTreeData, configurationColumns);
                        importExportController.SetTitle(fCaptionByRefId);
                        break;
                    case ImportExportType.ByExternalRefId:
                        importExportController = new ImportExportExternalRefIdController(visisbleTreeData, configurationColumns);
                        importExportController.SetTitle(fCaptionByExternalRefId);
                        break;
                    default:
                        return;
                }

                importExportController.OnAfterImport += ImportController_OnAfterImport;
                importExportController.ShowImportExportForm();
            }
            finally
            {
                fProjectStructureUC?.DbTreeList.EndUpdate();
            }
        }

        /// <summary>
        /// A click on a menu entry stores the mode matching its caption; a click on the button
        /// itself, or a caption that matches none, keeps the last chosen mode. Storing also updates
        /// the button caption and user setting.
        /// </summary>
        private ImportExportType GetImportExportType(EventArgs e)
        {
            if (e is not ItemClickEventArgs itemClickEventArgs)
            {
                return fLastChosenImportExportType;
            }

            if (itemClickEventArgs.Item.Caption == fCaptionByTagId)
            {
                SetLastChosenImportExportType(ImportExportType.ByTagId);
            }
            else if (itemClickEventArgs.Item.Caption == fCaptionByStructureId)
            {
                SetLastChosenImportExportType(ImportExportType.ByStructureId);
            }
            else if (itemClickEventArgs.Item.Caption == fCaptionByRefId)
            {
                SetLastChosenImportExportType(ImportExportType.ByRefId);
            }
            else if (itemClickEventArgs.Item.Caption == fCaptionByExternalRefId)
            {
                SetLastChosenImportExportType(ImportExportType.ByExternalRefId);
            }

            return fLastChosenImportExportType;
        }

        /// <summary>
        /// Without a stored value the default is ByTagId (1); the stored integer is cast to the
        /// enum without checking its range.
        /// </summary>
        private void SetLastChosenImportExportTypeFromUserSettings()
        {
            var lastUsedValue = (ImportExportType) BusinessServices.UserSetting.GetValue<int>("ImportExportProjectStructure_LastSelected", (int)ImportExportType.ByTagId);
            SetLastChosenImportExportType(lastUsedValue);
        }

        /// <summary>
        /// Unknown is ignored. Any other value becomes the current mode, the button caption becomes
        /// the import/export label plus " : " and the mode caption, and its number is saved, for
        /// example 3 for ByRefId. A value with no caption case gives an empty caption.
        /// </summary>
        private void SetLastChosenImportExportType(ImportExportType importExportType)
        {
            if (importExportType == ImportExportType.Unknown)
            {
                return;
            }

            fLastChosenImportExportType = importExportType;
            string caption = string.Empty;
            switch (importExportType)
            {
                case ImportExportType.ByTagId:
                    caption = fCaptionByTagId;
                    break;
                case ImportExportType.ByStructureId:
                    caption = fCaptionByStructureId;
                    break;
                case ImportExportType.ByRefId:
                    caption = fCaptionByRefId;
                    break;
                case ImportExportType.ByExternalRefId:
                    caption = fCaptionByExternalRefId;
                    break;
            }
            fProjectStructureUC.SetImportExportButtonCaption(Language.CurrentLanguageValue("Caption_ImportExport")
                                                             + " : " + caption);
            BusinessServices.UserSetting.SaveValue<int>("ImportExportProjectStructure_LastSelected", (int)importExportType);
        }

        /// <summary>
        /// After an import, all application data is reloaded.
        /// </summary>
        private void ImportController_OnAfterImport()
        {
            TmClientApplication.ApplicationReloadData();
        }

        /// <summary>
        /// An open configuration window saves or asks before focus moves; if it returns false the
        /// focus stays. With no window the move is always allowed.
        /// </summary>
        private void TreeListBeforeFocusedNodeChanged(object sender, BeforeFocusedNodeChangedEventArgs e)
        {
            e.CanFocus = fProductConfigurationController?.SaveChangesAndProceed() ?? true;
        }

        /// <summary>
        /// Loads details for the focused row on click only when the details panel has no active
        /// product, covering the case where a focus change has not loaded one.
        /// </summary>
        private void TreeListOnRowClick(object sender, RowClickEventArgs e)
        {
            if ((sender as IFentavexTreeList)?.GetFocusedRow() is not IProjectProduct projectProduct || fInstanceProductDetails.ActiveProduct != null)
            {
                return;
            }

            ChangeProductInProductDetails(projectProduct);
        }

        private void TreeListFocusedNodeChanged(object sender, IType nodeItem)
        {
            ChangeProductInProductDetails(nodeItem as IProjectProduct);
        }

        /// <summary>
        /// Skipped while the detail lock is held. Inside a wait dialog, an open configuration
        /// window is switched to the new product and the details panel gets the product behind it
        /// (null when there is none); the dialog is closed in finally.
        /// </summary>
        protected override void ChangeProductInProductDetails(IProductStructureBase productStructureBase)
        {
            if (fDetailTreeLocked)
            {
                return;
            }

            try
            {
                DialogProgress.ShowForm(WaitAction.LoadProductConfiguration);
                if (fProductConfigurationController != null)
                {
                    ShowProductConfiguration(productStructureBase as IProjectProduct);
                }

                fInstanceProductDetails.ChangeProduct(((IProductRelatable)productStructureBase)?.Product);
            }
            finally
            {
                DialogProgress.CloseForm();
            }
        }

        #region GridLookup display

        /// <summary>
        /// The repository item is found from the sender itself or an editor's Properties; its name
        /// selects the display text, and names not listed leave the text unchanged.
        /// </summary>
        private void TreeController_OnCustomDisplayTextEvent(object sender, CustomDisplayTextEventArgs e)
        {
            var repositoryItem = sender as RepositoryItem;
            if (sender is LookUpEditBase editor)
            {
                repositoryItem = editor.Properties;
            }
            else if (sender is CheckedComboBoxEdit checkedComboBox)
            {
                repositoryItem = checkedComboBox.Properties;
            }
            if (repositoryItem == null) return;

            switch (repositoryItem.Name)
            {
                case "ProductName":
                    {
                        // ProductName is a 2-tuple with id and text
                        var value = e.Value as ProductName;
                        e.DisplayText = value?.LanguageValue;
                        break;
                    }
                case "Product":
                    {
                        // ProductId is a 2- tuple with id and full class
                        var productValue = e.Value as IProduct;
                        e.DisplayText = productValue?.Id;
                        break;
                    }
                case "TagStructureFormat":
                    {
                        var tagStructureFormat = e.Value as TagStructureFormat;
                        e.DisplayText = tagStructureFormat?.Name;
                        break;
                    }
            }
        }

        /// <summary>
        /// When a grid lookup opens, moves to the first row if the focused project product has no
        /// product, otherwise focuses the row of the library product with the same Id; lookups
        /// without a grid view are ignored.
        /// </summary>
        private void OnManuallySelectRow(LookUpEditBase lookUpEdit)
        {
            var projectProduct = GetSelectedProjectProduct();
            var view = (lookUpEdit.Properties as RepositoryItemGridLookUpEdit)?.View;
            if (view == null)
            {
                return;
            }

            if (projectProduct?.Product == null)
            {
                view.MoveFirst();
                return;
            }

            var dataSource = view.DataSource as DevExpress.Xpo.XPCollection<Product>;
            var row = dataSource?.SingleOrDefault(x => x.Id == projectProduct.Product.Id);
            view.FocusedRowHandle = view.FindRow(row);
        }

        /// <summary>
        /// Record behind the focused tree node, or null when it is not a project product.
        /// </summary>
        private IProjectProduct GetSelectedProjectProduct()
        {
            return fProjectStructureUC.DbTreeList.GetDataRecordByNode(fProjectStructureUC.GetFocusedTreeListNode()) as IProjectProduct;
        }

        #endregion

        #region new

        /// <summary>
        /// New rows always start in edit mode. Without a linked target a root product is created at
        /// the end, for example position 5 with five roots. Below uses the target's owner at the
        /// following position, Within uses the target as owner at position 0; otherwise NewLevel
        /// stays null.
        /// </summary>
        private void OnCreateNewLevel(object sender, CreateNewLevelEventArgs e)
        {
            DevExpress.Xpo.Helpers.ISessionProvider sessionProvider = fProject.GetProvider();
            NinjectUtils.AssertNull(sessionProvider, nameof(DevExpress.Xpo.Helpers.ISessionProvider));

            e.SetInEditMode = true;
            e.NewLevel = null;
            var linked = e.Target as ILinked;
            if (linked == null)
            {
                e.NewLevel = BusinessObjectFactory.CreateProjectProduct(sessionProvider.Session, fProject,
                                fProject.RootProjectProducts.Count());
                return;
            }

            ILinkedOwner owner = null;
            int insertPosition = 0;

            if (e.InsertPosition == InsertPosition.Below)
            {
                owner = linked.GetOwner();
                insertPosition = linked.SequenceNumber + 1;
            }
            else if (e.InsertPosition == InsertPosition.Within)
            {
                owner = linked as ILinkedOwner;
            }

            if (owner != null)
            {
                e.NewLevel = BusinessObjectFactory.CreateProjectProduct(sessionProvider.Session, owner, insertPosition);
            }
        }

        /// <summary>
        /// Copies the target, commits, and reloads the project's product list; on any failure all
        /// pending changes are cancelled and the exception is rethrown, so the refresh is skipped.
        /// Otherwise the tree is reloaded completely even when the target is not a project product.
        /// </summary>
        private void OnCopyLevel(object sender, CreateLevelEventArgs e)
        {
            if (e.Target is ProjectProduct projectProduct)
            {
                try
                {
                    // changed to static object factory because the copy call object factory anyway
                    e.NewLevel = projectProduct.Copy() as ProjectProduct;
                    BusinessServices.Data.CommitAll();
                    //kann sein dass bei Fehlern im Programm vorher der Select nicht durchgelaufen ist und dann fehlt der Eintrag in der Liste einfach
                    projectProduct.Project?.ProjectProducts.Reload();
                }
                catch
                {
                    BusinessServices.Data.CancelAll();
                    throw;
                }
            }

            fProjectStructureUC.RefreshData(forceLoadAllNodes: true);
        }

        /// <summary>
        /// Removes only the products from the given project products, inside the base process
        /// wrapper, with progress reported to this controller. After committing, columns are
        /// rebuilt if the configuration count dropped; details are reloaded for the focused row
        /// even when deletion fails.
        /// </summary>
        private void DoDeleteProductOnly(object sender, ItemsEventArgs<ProjectProduct> e)
        {
            ExecuteProcessAction(() =>
            {
                try
                {
                    var imp = ServiceLocator.Get<Service.ProductStructure.IProductCatalogService>();
                    IGuiProgressController progressController = imp.ProgressController;
                    progressController.OnUpdate += OnProgressUpdate;

                    imp.DeleteProductOfProjectProducts(e.Collection);
                    BusinessServices.Data.CommitAll();
                    UpdateConfigurationColumns();
                    fProjectStructureUC.RefreshSelection();
                }
                finally
                {
                    ChangeProductInProductDetails(GetSelectedProjectProduct());
                }
            });
        }

        /// <summary>
        /// Deleting nodes may lower the configuration count, so the columns are checked.
        /// </summary>
        private void NodesDeleted(object sender, ItemsEventArgs<IType> e)
        {
            UpdateConfigurationColumns();
        }

        /// <summary>
        /// Rejects an empty source list or a null first source. As a child the target itself is the
        /// owner; otherwise the target's owner. With no owner the project decides whether it
        /// accepts the sources.
        /// </summary>
        private bool OnAcceptSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
        {
            if (sources.FirstOrDefault() == null)
            {
                return false;
            }

            ILinked linked = (dragInsertPosition == DragInsertPosition.Before) ? target : target;
            ILinkedOwner owner = (dragInsertPosition == DragInsertPosition.AsChild)
                ? (target as ILinkedOwner)
                : (linked?.GetOwner());

            return owner == null ? BusinessServices.Linker.Accepts(fProject, sources) : BusinessServices.Linker.Accepts(owner, sources);
        }

        /// <summary>
        /// Only project products are relinked, saved, and their children's StructureId cells
        /// refreshed; other sources link nothing and give an empty list. In every case the wait
        /// dialog is closed, the tree saved, and the tree collection rebuilt and reloaded.
        /// </summary>
        private IList<ILinked> OnLinkSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
        {
            try
            {
                ShowProgressForm();

                IList<ILinked> relinkedItems = null;
                if (sources[0] is ProjectProduct)
                {
                    // we have to update structure id in tree view
                    relinkedItems = ReLinkProjectProducts(target, sources, dragInsertPosition);
                    DoSaveAll();

                    foreach (var item in relinkedItems)
                    {
                        RefreshStructureIdCells(item as ProjectProduct);
                    }
                }

                return relinkedItems ?? new List<ILinked>();
            }
            finally
            {
                CloseProgressForm();
                fProjectStructureUC.Save();
                GetProjectStructureTreeViewCollection(true);
            }
        }

        /// <summary>
        /// A target that cannot own items sends the sources to the end of the project's roots.
        /// Otherwise After uses the target's owner at its sequence plus one, Before at its
        /// sequence, AsChild the target at 0; for a target at sequence 3, After gives 4 and Before
        /// 3. A null owner means the project.
        /// </summary>
        private IList<ILinked> ReLinkProjectProducts(ILinked target, IList<ILinked> sources, DragInsertPosition dragInsertPosition)
        {
            int insertPosition = 0;
            var owner = target as ILinkedOwner;

            if (owner == null)
            {
                owner = null;
                insertPosition = fProject.RootProjectProducts.Count();
            }
            else
            {
                switch (dragInsertPosition)
                {
                    case DragInsertPosition.After:
                        owner = target.GetOwner();
                        insertPosition = target.SequenceNumber + 1;
                        break;
                    case DragInsertPosition.AsChild:
                        owner = target as ILinkedOwner;
                        insertPosition = 0;
                        break;
                    case DragInsertPosition.Before:
                        owner = target.GetOwner();
                        insertPosition = target.SequenceNumber;
                        break;
                }
            }

            return BusinessServices.Linker.Link(owner ?? (ILinkedOwner)fProject, sources, insertPosition);
        }

        /// <summary>
        /// Clears the details panel and closes the configuration window without saving, removes the
        /// products with progress reporting, commits, re-reads the active project and rebuilds the
        /// tree collection, all inside tree updates. Lookup sources are reloaded after the updates
        /// end.
        /// </summary>
        private void DoUnlinkTreeObjects(List<IType> sources)
        {
            try
            {
                fProjectStructureUC.BeginUpdate();
                fProjectStructureUC.DbTreeList.BeginUpdate();

                ChangeProductInProductDetails(null);
                fProductConfigurationController?.CloseWithoutSaving();

                var productCatalogService = ServiceLocator.Get<Service.ProductStructure.IProductCatalogService>();
                productCatalogService.ProgressController.OnUpdate += OnProgressUpdate;
                productCatalogService.RemoveProducts(sources.Cast<ProjectProduct>().ToList());

                BusinessServices.Data.CommitAll();
                fProject = BusinessServices.ProjectService.ActiveProject;

                GetProjectStructureTreeViewCollection();
            }
            finally
            {
                fProjectStructureUC.DbTreeList.EndUpdate();
                fProjectStructureUC.EndUpdate();
            }

            ReloadLookUpEditDataSources();
        }

        /// <summary>
        /// For each of the Product, TagStructureFormat, ProductName and Panel columns that exists,
        /// gives its editor a freshly loaded list; columns not present are skipped. Finally the
        /// details panel's cache is cleared.
        /// </summary>
        private void ReloadLookUpEditDataSources()
        {
            var productColumn = fProjectStructureUC.DbTreeList.Columns["Product"];
            if (productColumn != null)
            {
                var dataSource = fLibraryProductService.Value.GetAllProducts().ToList();
                ((productColumn.ColumnEdit as RepositoryItemGridLookUpEdit))!.DataSource = dataSource;
            }

            var tagStructureFormatColumn = fProjectStructureUC.DbTreeList.Columns["TagStructureFormat"];
            if (tagStructureFormatColumn != null)
            {
                ((tagStructureFormatColumn.ColumnEdit as RepositoryItemLookUpEdit))!.DataSource = BusinessServices.TagCodeFormatService.GetTagCodeFormats(fProject).ToList();
            }

            var productNameColumn = fProjectStructureUC.DbTreeList.Columns["ProductName"];
            if (productNameColumn != null)
            {
                ((productNameColumn.ColumnEdit as RepositoryItemLookUpEdit))!.DataSource = fLibraryProductService.Value.GetProductNames().ToList();
            }

            var panelColumn = fProjectStructureUC.DbTreeList.Columns["Panel"];
            if (panelColumn != null)
            {
                ((panelColumn.ColumnEdit as RepositoryItemLookUpEdit))!.DataSource = BusinessServices.BusinessObjectProviderService.GetPanelCollection().ToList();
            }
            fInstanceProductDetails.ClearCache();
        }

        /// <summary>
        /// Always builds a new collection from the current project; with reloadTree the tree
        /// control is also reloaded from it without saving its state.
        /// </summary>
        private void GetProjectStructureTreeViewCollection(bool reloadTree = false)
        {
            fProjectStructure = new TreeViewProjectStructure(TreeViewTypes.ProjectStructure, fProject, fConfigurationHelper);
            if (reloadTree)
            {
                fProjectStructureUC.Reload(fProjectStructure, TreeListSaveStateType.NoSave);
            }
        }

        /// <summary>
        /// Sets the wait cursor and shows the save progress dialog; CloseProgressForm undoes both.
        /// </summary>
        private void ShowProgressForm()
        {
            Cursor.Current = Cursors.WaitCursor;
            DialogProgress.ShowForm(WaitAction.SaveData);
        }

        /// <summary>
        /// Restores the default cursor and closes the progress dialog.
        /// </summary>
        private void CloseProgressForm()
        {
            Cursor.Current = Cursors.Default;
            DialogProgress.CloseForm();
        }

        #endregion

        /// <summary>
        /// This controller does not support the base reload; any caller gets NotSupportedException.
        /// </summary>
        protected internal override void ReloadData()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// On disposing, releases the controls this controller created, drops references to the
        /// tree data and project, clears the added-products list, then lets the base class dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (fProjectStructureUC != null)
                {
                    fProjectStructureUC.Dispose();
                    fProjectStructureUC = null;
                }

                if (fInstanceProductDetails != null)
                {
                    fInstanceProductDetails.Dispose();
                    fInstanceProductDetails = null;
                }

                if (fProductIdGridLookupUC != null)
                {
                    fProductIdGridLookupUC.Dispose();
                    fProductIdGridLookupUC = null;
                }
                fProjectStructure = null;
                fProject = null;
                fAddedProjectProducts?.Clear();
            }
            base.Dispose(disposing);
        }
    }
}
