/*
 * Builds and runs the hardware configuration screen for the active project. The screen has a
 * master grid of panels with nested I/O station and I/O unit levels, a tabbed library of stations,
 * units, CPUs, utilities and products, and an I/O overview grid for the selected panel. BuildForm
 * wires the grid events, the context menu and the views, then passes them to DoViewChanged. Drops
 * from the library go through DoAcceptsObjects and OnDoSetLink, which link inside an isolated unit
 * of work; for library stations or units, a multiply dialog links or unlinks extra copies through
 * ManageSetValues. Configuration columns, whose field names start with "Configuration::", are
 * filled, edited and drawn from product attributes through the project configuration helper, and
 * fMaxConfigurations tracks their count so the columns are rebuilt only when it changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using Castle.Core.Internal;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.Components.FentavexCheckEdit;
using Fentavex.TypicalManager.Client.Controllers.ImportExportOld;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Exceptions;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Fentavex.TypicalManager.Client.Controllers.ProductConfiguration;
using static Fentavex.TypicalManager.Client.Utils.TmForms;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using DialogResult = System.Windows.Forms.DialogResult;
using FontStyle = System.Drawing.FontStyle;
using Fentavex.TypicalManager.Client.Properties;
using IoModuleDemand = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.IoOverViewRecord;

namespace Fentavex.TypicalManager.Client.Controllers;

/// <summary>
/// Controller for the hardware configuration of the active project.
/// </summary>
internal class HardwareConfigurationController : BaseController, IHardwareConfigurationController, IFormPresenter
{
    #region Fields  

    /// <summary>
    /// Cache of cell editors keyed by attribute global id. Each attribute gets one repository item,
    /// one EditValueChanged subscription and one PropertyChanged subscription, and every later
    /// CustomRowCellEdit call reuses them. Entries are only added, in GetAttributeCellEdit.
    /// </summary>
    private readonly Dictionary<Guid, RepositoryItem> fRepositoryItems = new Dictionary<Guid, RepositoryItem>();

    private HardwareConfigurationUC fHardwareConfigurationUC;
    private PanelIoOverviewUC fIoPanelDetail;
    /// <summary>
    /// Panel that owns the last focused row. DoHwConfigurationRowChanged sets it, and the I/O
    /// overview refresh reads it.
    /// </summary>
    private Panel fSelectedPanel;
    /// <summary>
    /// Set true by DoAllowDelete when a delete is allowed, so the next row change clears the I/O
    /// overview even if the panel did not change. It is reset after clearing.
    /// </summary>
    private bool fDeleteItem;
    /// <summary>
    /// Number of configuration grid fields at the last build or column update.
    /// UpdateConfigurationColumns compares against it to decide whether the detail grids need
    /// rebuilding.
    /// </summary>
    private int fMaxConfigurations;
    /// <summary>
    /// Holds the dialog only while MultiplyIoModules shows it; the finally block resets it to null.
    /// ManageSetValues dereferences it with the null-forgiving operator, so that handler must run
    /// only while the dialog is open.
    /// </summary>
    private MultiplyObjectTypeForm fMultiplyObjectTypeForm;
    /// <summary>
    /// Link target as a nested object of the isolated session. LinkIoModules replaces it with the
    /// first item it linked, so repeated calls from ManageSetValues place each new copy after the
    /// previous one.
    /// </summary>
    private FentavexBase fIsolatedLinkTarget;
    /// <summary>
    /// Dragged sources mapped into the isolated session; these objects are what actually get
    /// linked.
    /// </summary>
    private List<IFentavexBase> fIsolatedLinkSources;
    /// <summary>
    /// Dragged sources as received from the drop. They are used only for type checks and to decide
    /// whether the multiply dialog is shown.
    /// </summary>
    private List<IFentavexBase> fLinkSource;
    private readonly IImportExportHardwareConfigurationController fImportHardwareConfigurationController;
    private readonly IModuleIoDisplayFieldsBuilder fModuleIoDisplayFieldsBuilder;
    private readonly IHardwareConfigurationContextMenuExtender fHardwareConfigurationContextMenuExtender;
    private readonly IProjectConfigurationHelper fProjectConfigurationHelper;

    /// <summary>
    /// Resolved on first use by ShowProductConfiguration and reset to null when the window closes,
    /// so at most one product configuration window exists at a time.
    /// </summary>
    private IProductConfigurationBaseController<IHardwareProduct> fProductConfigurationController;

    #endregion

    #region Public Methods 

    /// <summary>
    /// Every dependency is checked with CheckIfNull, so a missing registration fails here rather
    /// than later in an event handler.
    /// </summary>
    public HardwareConfigurationController(
        IImportExportHardwareConfigurationController importHardwareConfigurationController, 
        IModuleIoDisplayFieldsBuilder moduleIoDisplayFieldsBuilder,
        IHardwareConfigurationContextMenuExtender hardwareConfigurationContextMenuExtender,
        IProjectConfigurationHelper projectConfigurationHelper)
        : base(GuiView.TreeControl)
    {
        fImportHardwareConfigurationController = importHardwareConfigurationController.CheckIfNull(nameof(importHardwareConfigurationController));
        fModuleIoDisplayFieldsBuilder = moduleIoDisplayFieldsBuilder.CheckIfNull(nameof(moduleIoDisplayFieldsBuilder));
        fHardwareConfigurationContextMenuExtender = hardwareConfigurationContextMenuExtender.CheckIfNull(nameof(hardwareConfigurationContextMenuExtender));
        fProjectConfigurationHelper = projectConfigurationHelper.CheckIfNull(nameof(projectConfigurationHelper));
    }

    /// <summary>
    /// Each call creates a new user control and new views, and ReloadData calls it again. The
    /// delegates and context menu are attached before Configure so that the grid's events are wired
    /// when data is first bound. GetPanelDetails also subscribes to attribute changes and sets
    /// fMaxConfigurations as side effects.
    /// </summary>
    public void BuildForm()
    {
        fHardwareConfigurationUC = new HardwareConfigurationUC();
        // The main grid is placed at the top, and the library and I/O overview views are placed at
        // the bottom.
        SetTags(fHardwareConfigurationUC, Position.Top);

        SetDelegates();
        CreateContextMenu();

        // The master rows are the panels of the active project. ReloadPanelCollection uses the
        // same source after an import.
        IEnumerable<IPanel> config = GetHardwareConfigurationCollection();
        fHardwareConfigurationUC.GridController.Configure(
            fHardwareConfigurationUC,
            config,
            GetDisplayFields(),
            GetPanelDetails());

        BaseUC detailView = GetLibraryDataView();
        fIoPanelDetail = GetIoPanelOverViewForHardwareConfiguration();

        // Runs after Configure, so it walks the level tree that the panel details configured.
        SetAllGridViewsEvents();

        DoViewChanged(fHardwareConfigurationUC, detailView, fIoPanelDetail);
    }

    /// <summary>
    /// Columns of the panel (root) level: name and description only. Configuration columns belong
    /// to the detail levels.
    /// </summary>
    private List<GridField> GetDisplayFields()
    {
        string colStationCaption = "Gridheader_PanelName".GetResourceString();
        string colStationDescription = "Gridheader_PanelDescription".GetResourceString();

        return new List<GridField>
        {
            new GridField(typeof(string), nameof(Panel.Name), colStationCaption),
            new GridField(typeof(string), nameof(Panel.Description), colStationDescription)
        };
    }

    /// <summary>
    /// Builds two nested detail levels: I/O stations under each panel and I/O units under each
    /// station. The display-field builder extends both with the configuration grid fields. If the
    /// helper returns three configuration fields, fMaxConfigurations becomes 3, and
    /// UpdateConfigurationColumns later compares new counts against 3.
    /// </summary>
    private List<DetailType> GetPanelDetails()
    {
        string stationsCaption = "Caption_IoStations".GetResourceString();
        string modulesCaption = "Caption_IoUnits".GetResourceString();

        SetPropertyChangedEventForAttributes();

        List<GridField> gridFields = fProjectConfigurationHelper.GetConfigurationGridFields(BusinessServices.ProjectService.ActiveProject.HardwareProducts).ToList();
        fMaxConfigurations = gridFields.Count;

        DetailType detailIoStations = new DetailType(stationsCaption, nameof(Panel.IoStations), fModuleIoDisplayFieldsBuilder.GetProjectIoStationDisplayFields(gridFields));
        detailIoStations.Details.Add(new DetailType(modulesCaption, nameof(Panel.IoUnitBases), fModuleIoDisplayFieldsBuilder.GetProjectIoUnitDisplayFields(gridFields)));
        
        return new List<DetailType>
        {
            detailIoStations
        };
    }

    // NOTE: Attributes PropertyChanged event is needed for recalculating of modules status. 
    private void SetPropertyChangedEventForAttributes()
    {
        // Only selectable attributes of hardware products that have a product assigned are
        // watched.
        IEnumerable<IAttributeBase> attributes = BusinessServices.ProjectService.ActiveProject.HardwareProducts
            .Select(hardwareProduct => hardwareProduct.Product)
            .Where(product => product != null)
            .SelectMany(product => product.Attributes)
            .Where(attribute => attribute.IsSelectable())
            .Where(x => x != null);

        foreach (var attribute in attributes)
        {
            // WeakEventManager keeps the attributes from holding the controller alive. The cast
            // requires every attribute to implement INotifyPropertyChanged, or an
            // InvalidCastException is thrown here.
            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>
                .AddHandler((INotifyPropertyChanged)attribute, nameof(INotifyPropertyChanged.PropertyChanged), AttributePropertyChanged);
        }
    }

    /// <summary>
    /// Refreshes only the focused row of whichever view has focus. Other rows show the new status
    /// when the grid next refreshes them.
    /// </summary>
    private void AttributePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        fHardwareConfigurationUC.GridControl.FocusedView.UpdateCurrentRow();
    }

    /// <summary>
    /// Bottom library area with three tabs: stations, units (itself a nested tab view) and
    /// products.
    /// </summary>
    private BaseUC GetLibraryDataView()
    {
        BaseUC tabView = new TabViewUC(GetLibraryTabPages());
        SetTags(tabView, Position.Bottom);
        tabView.Caption = "Caption_LibraryDetail".GetResourceString();
        return tabView;
    }

    private List<TabViewUC.TabPage> GetLibraryTabPages()
    {
        return new List<TabViewUC.TabPage>
        {
            new TabViewUC.TabPage { Name = "Caption_IoStations".GetResourceString(), Control = GetIoStationsLibraryView() },
            new TabViewUC.TabPage { Name = "Caption_IoUnits".GetResourceString(), Control = GetIoUnitsLibraryView() },
            new TabViewUC.TabPage { Name = "Caption_Products".GetResourceString(), Control = GetProductsLibraryView() },
        };
    }
       
    /// <summary>
    /// Station library grid with single selection. The last column reads the nested product id
    /// through a property path built from a lambda.
    /// </summary>
    private BaseUC GetIoStationsLibraryView()
    {
        XPCollection<IoStation> ioStations = IoStation.GetAll(true);
        List<GridField> displayFieldsLibraryDataView = GetDisplayFieldsLibraryDataView();

        BaseGridUC baseGridUC = new BaseGridUC() { MultiSelectMode = false };

        SetTags(baseGridUC, Position.Bottom);
        SetBaseDelegates(baseGridUC);

        baseGridUC.GridController.Configure(ioStations, displayFieldsLibraryDataView);
        return baseGridUC;
    }

    private List<GridField> GetDisplayFieldsLibraryDataView()
    {
        string colStationName = "Gridheader_IoStationName".GetResourceString();
        string colStationDescription = "Gridheader_Description".GetResourceString();
        string colIoStationNumberOfSlots = "Gridheader_IoStationNumberOfSlots".GetResourceString();
        string colRemoteIo = "Gridheader_IsRemoteIo".GetResourceString();
        string colProduct = "Gridheader_ProductId".GetResourceString();
        string colGroup = "Gridheader_Group".GetResourceString();
        string colSubGroup = "Gridheader_SubGroup".GetResourceString();

        List<GridField> gridFields = new List<GridField>();
        gridFields.Add(new GridField(typeof(string), nameof(IoStation.Name), colStationName));
        gridFields.Add(new GridField(typeof(string), nameof(IoStation.Description), colStationDescription));
        gridFields.Add(new GridField(typeof(string), nameof(IoStation.Group), colGroup));
        gridFields.Add(new GridField(typeof(string), nameof(IoStation.SubGroup), colSubGroup));
        gridFields.Add(new GridField(typeof(int), nameof(IoStation.NumberOfSlots), colIoStationNumberOfSlots));
        gridFields.Add(new GridField(typeof(bool), nameof(IoStation.IsRemoteIo), colRemoteIo));
        gridFields.Add(new GridField(typeof(string), Tools.Lambda<IoStation>.PropertyName(x => x.Product.Id), colProduct));

        return gridFields;
    }

    /// <summary>
    /// Nested tab view of I/O units, CPUs and utilities. Each tab lists only the library units of
    /// its IoUnitType.
    /// </summary>
    private BaseUC GetIoUnitsLibraryView() => new TabViewUC(new List<TabViewUC.TabPage>
    {
        GetTabPageIoUnits(), 
        GetTabPageIoCPUs(), 
        GetTabPageIoUtilities()
    });

    /// <summary>
    /// The products grid comes from a separately created ProductsController. Its selection mode is
    /// forced to single after creation.
    /// </summary>
    private BaseUC GetProductsLibraryView()
    {
        ProductsController productsController = new ProductsController();

        BaseGridUC productsView = productsController.GetProductsViewUC();
        SetDelegates(productsView);

        productsView.MultiSelectMode = false;
        SetTags(productsView, Position.Bottom);

        return productsView;
    }

    /// <summary>
    /// The tab Tag carries the unit type the tab lists. MultiSelectMode is set after GetIoUnitUC,
    /// which leaves the default mode in place.
    /// </summary>
    private TabViewUC.TabPage GetTabPageIoUnits()
    {
        TabViewUC.TabPage tabPageIoUnits = new TabViewUC.TabPage
        {
            Name = "Caption_IoUnits".GetResourceString(),
            Tag = IoUnitType.IoUnit
        };

        BaseGridUC ioUnitUc = GetIoUnitUC(IoUnitType.IoUnit);
        ioUnitUc.MultiSelectMode = false;
        
        tabPageIoUnits.Control = ioUnitUc;

        return tabPageIoUnits;
    }

    private TabViewUC.TabPage GetTabPageIoCPUs()
    {
        TabViewUC.TabPage tabPageIoCPUs = new TabViewUC.TabPage
        {
            Name = "Caption_IoCPUs".GetResourceString(),
            Tag = IoUnitType.CPU
        };

        BaseGridUC ioCpuUc = GetIoUnitUC(IoUnitType.CPU);
        ioCpuUc.MultiSelectMode = false;

        tabPageIoCPUs.Control = ioCpuUc;

        return tabPageIoCPUs;
    }

    private TabViewUC.TabPage GetTabPageIoUtilities()
    {
        TabViewUC.TabPage tabPageUtilities = new TabViewUC.TabPage
        {
            Name = "Caption_IoUtilities".GetResourceString(),
            Tag = IoUnitType.Utility
        };

        BaseGridUC baseIoUtilitiesUC = GetIoUnitUC(IoUnitType.Utility);
        baseIoUtilitiesUC.MultiSelectMode = false;

        tabPageUtilities.Control = baseIoUtilitiesUC;

        return tabPageUtilities;
    }

    /// <summary>
    /// Wraps the library units of the given type in a new XPCollection that serves as the grid's
    /// data source.
    /// </summary>
    private BaseGridUC GetIoUnitUC(IoUnitType type)
    {
        XPCollection<IoUnitBase> ioUnitTypes = new XPCollection<IoUnitBase>(IoUnitBase.GetAll(type, true));
        List<GridField> ioUnitDisplayFields = GetDisplayFieldsIoUnitTypes(type);

        BaseGridUC baseGridUC = new BaseGridUC();
        SetTags(baseGridUC, Position.Bottom);

        SetDelegates(baseGridUC);

        baseGridUC.GridController.Configure(ioUnitTypes, ioUnitDisplayFields);

        return baseGridUC;
    }

    /// <summary>
    /// Only the name column header depends on the unit type, and unknown types fall back to the
    /// plain I/O unit header. The name column is sorted ascending.
    /// </summary>
    private List<GridField> GetDisplayFieldsIoUnitTypes(IoUnitType ioUnitType)
    {
        string colIoUnitDescription = "Gridheader_IoUnitDescription".GetResourceString();
        string colProductId = "Gridheader_ProductId".GetResourceString();
        string colGroup = "Gridheader_Group".GetResourceString();
        string colSubGroup = "Gridheader_SubGroup".GetResourceString();

        string colIoUnitName;
        switch (ioUnitType)
        {
            case IoUnitType.CPU:
                colIoUnitName = "Gridheader_IoCpuUnitName".GetResourceString();
                break;
            case IoUnitType.IoUnit:
                colIoUnitName = "Gridheader_IoUnitName".GetResourceString();
                break;
            case IoUnitType.Utility:
                colIoUnitName = "Gridheader_IoUtilityUnitName".GetResourceString();
                break;
            default:
                colIoUnitName = "Gridheader_IoUnitName".GetResourceString();
                break;
        }

        List<GridField> gridFields = new List<GridField>();
        gridFields.Add(new GridField(typeof(string), Tools.Lambda<IoUnitBase>.PropertyName(x => x.Name), colIoUnitName, true, ColumnSortOrder.Ascending));
        gridFields.Add(new GridField(typeof(string), Tools.Lambda<IoUnitBase>.PropertyName(x => x.Description), colIoUnitDescription));
        gridFields.Add(new GridField(typeof(string), Tools.Lambda<IoUnitBase>.PropertyName(x => x.Group), colGroup));
        gridFields.Add(new GridField(typeof(string), Tools.Lambda<IoUnitBase>.PropertyName(x => x.SubGroup), colSubGroup));
        gridFields.Add(new GridField(typeof(string), Tools.Lambda<IoUnitBase>.PropertyName(x => x.Product.Id), colProductId));
        
        return gridFields;
    }

    /// <summary>
    /// Adds this controller's wiring to the shared overview: the refresh event reloads the rows for
    /// fSelectedPanel.
    /// </summary>
    internal PanelIoOverviewUC GetIoPanelOverViewForHardwareConfiguration()
    {
        PanelIoOverviewUC panelIoOverview = GetIoPanelOverview();
        SetTags(panelIoOverview, Position.Bottom);

        SetDelegates(panelIoOverview);
        panelIoOverview.OnRefreshIoOverviewDetail += RefreshIoOverviewDetail;

        return panelIoOverview;
    }

    /// <summary>
    /// Static so other code can build the same overview. It is configured with a null source, so it
    /// stays empty until ReloadIoOverviewDetail supplies records. Drag and drop, multi-select and
    /// select mode are all turned off.
    /// </summary>
    internal static PanelIoOverviewUC GetIoPanelOverview()
    {
        PanelIoOverviewUC panelIoOverviewUc = new PanelIoOverviewUC(GuiView.TreeControl, DragDropMode.NoDragDrop, Position.Bottom);
        List<GridField> displayFields = GetDisplayFieldIoOverviewView();
        panelIoOverviewUc.GridController.Configure(null, displayFields);
        panelIoOverviewUc.MultiSelectMode = false;
        panelIoOverviewUc.EnableSelectMode = false;
        panelIoOverviewUc.RowCellSetStyleEvent += DoIoOverviewUcRowCellSetStyleEvent;
        panelIoOverviewUc.Caption = "Caption_IoOverview".GetResourceString();
        return panelIoOverviewUc;
    }

    /// <summary>
    /// Overview columns, sorted by type name ascending; available count, amount, spare and percent
    /// are shown per signal type.
    /// </summary>
    private static List<GridField> GetDisplayFieldIoOverviewView()
    {
        string colType = "Gridheader_Type".GetResourceString();
        string colIoCategory = "Gridheader_IoSignalType".GetResourceString();
        string colHwAvailable = "Gridheader_HwConfigAvailabe".GetResourceString();
        string colHwPercent = "Gridheader_HwConfigPercent".GetResourceString();
        string colHwSpare = "Gridheader_HwConfigSpare".GetResourceString();
        string colHwAmount = "Gridheader_HwConfigAmount".GetResourceString();

        return new List<GridField>
        {
            new GridField(typeof(string), nameof(IoModuleDemand.Name), colType, true, ColumnSortOrder.Ascending),
            new GridField(typeof(string), nameof(IoModuleDemand.SignalType), colIoCategory),
            new GridField(typeof(string), nameof(IoModuleDemand.AvailableAsString), colHwAvailable),
            new GridField(typeof(int), nameof(IoModuleDemand.Amount), colHwAmount),
            new GridField(typeof(int), nameof(IoModuleDemand.Spare), colHwSpare),
            new GridField(typeof(double), nameof(IoModuleDemand.Percent), colHwPercent)
        };
    }

    /// <summary>
    /// Colours one overview cell. Spare 0 with a non-zero amount gets the warning colour, and a
    /// negative spare gets the error colour. For example, amount 8 and spare 0 is a warning, amount
    /// 8 and spare -2 is an error, and amount 0 and spare 0 stays uncoloured. Total rows are also
    /// bolded, independent of the colour.
    /// </summary>
    private static void DoIoOverviewUcRowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
    {
        if (sender is not GridView view)
            return;

        if (view.GetRow(e.RowHandle) is not IoOverViewRecord row)
            return;

        if (row.Spare == 0 && row.Amount != 0)
        {
            e.Appearance.BackColor = Appearance.StatusWarningColor;
        }
        else if (row.Spare < 0)
        {
            e.Appearance.BackColor = Appearance.StatusWrongColor;
        }

        if (row.IsTotalRecord)
        {
            e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
        }
    }

    private void RefreshIoOverviewDetail(object sender, EventArgs e)
    {
        ReloadIoOverviewDetail(fSelectedPanel);
    }

    /// <summary>
    /// Reloads with null to empty the overview. The null-conditional operators cover calls made
    /// before BuildForm has created it.
    /// </summary>
    private void ClearDataIoOverviewDetail()
    {
        fIoPanelDetail?.GridController?.Reload(null);
    }

    /// <summary>
    /// Does nothing without a selected panel or an overview. Otherwise it shows the progress dialog
    /// while the overview records for that panel are queried.
    /// </summary>
    private void ReloadIoOverviewDetail(Panel selectedPanel)
    {
        if (selectedPanel == null)
            return;
        if (fIoPanelDetail == null)
            return;

        DialogProgress.ShowForm(WaitAction.ReloadProductClassification);
        fIoPanelDetail.GridController.Reload(IoOverViewRecord.GetAll(selectedPanel));
        DialogProgress.CloseForm();
    }

    /// <summary>
    /// Wires the main grid: row focus, the product-remove button, import/export, default sorting,
    /// the configure button, configuration column data and editors, and greying out. The last call
    /// adds the shared wiring of the SetDelegates(BaseUC) overload.
    /// </summary>
    private void SetDelegates()
    {
        fHardwareConfigurationUC.RowChanged += DoHwConfigurationRowChanged;
        fHardwareConfigurationUC.GridController.DoButtonEditOnClickEvent += RemoveProduct;
        fHardwareConfigurationUC.OnImportExport += DoHwConfigurationImportExport;
        fHardwareConfigurationUC.OnGetDefaultSorting += DoGetDefaultSorting;
        fHardwareConfigurationUC.ConfigureButtonClicked += (sender, args) => ShowProductConfiguration(args.Item);
        fHardwareConfigurationUC.GridController.DoCustomUnboundColumnData += GridController_DoCustomUnboundColumnData;
        fHardwareConfigurationUC.GridController.CustomRowCellEdit += OnCustomRowCellEdit;
        fHardwareConfigurationUC.GrayOutRecord += OnGrayOutRecord;
        SetDelegates(fHardwareConfigurationUC);
    }

    /// <summary>
    /// Greys out a station or unit row only when its product's Selected is explicitly false. With
    /// no product, Product?.Selected is null, and null == false is false, so the row stays normal.
    /// </summary>
    private void OnGrayOutRecord(object sender, GrayOutGridViewItemEventArgs<IType> e)
    {
        if (e.Item is not IIoModuleLibrary ioModuleLibrary)
            return;

        e.GrayOutItem = ioModuleLibrary.HardwareProduct.Product?.Selected == false;
    }

    /// <summary>
    /// Row-indicator drawing is attached to the root view and every nested view. Display text and
    /// tooltips are attached only to the nested detail levels, which are the ones carrying
    /// configuration columns.
    /// </summary>
    private void SetAllGridViewsEvents()
    {
        foreach (GridView gridView in GetAllGridViews(fHardwareConfigurationUC.GridControl.LevelTree))
        {
            gridView.CustomDrawRowIndicator += OnCustomDrawRowIndicator;
        }

        foreach (GridView gridView in GetAllGridViews(fHardwareConfigurationUC.GridControl.LevelTree.Nodes))
        {
            gridView.CustomColumnDisplayText += OnCustomColumnDisplayText;
            gridView.GridControl.ToolTipController.GetActiveObjectInfo += fProjectConfigurationHelper.ToolTipControllerGetActiveObjectInfo;
        }
    }

    /// <summary>
    /// Supplies the editor for configuration cells of station and unit rows. Other columns and row
    /// types keep the default editor.
    /// </summary>
    private void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
    {
        if (!e.Column.FieldName.StartsWith("Configuration::"))
            return;

        if (!(sender is GridView gridView))
            return;

        if (gridView.GetRow(e.RowHandle) is not IIoModuleLibrary ioModuleLibrary)
            return;

        GetAttributeCellEdit(e, fProjectConfigurationHelper.GetAttributeByConfigurationColumn(ioModuleLibrary.HardwareProduct, e.Column.FieldName));
    }

    /// <summary>
    /// On a cache hit it reuses the stored editor. On a miss it builds one from the attribute's
    /// grid field, hooks value changes, and watches the attribute so the detail columns can be
    /// regenerated. If no grid field can be built, nothing is cached and the default editor is
    /// used, so the attempt repeats on every call. Select attributes shown as check edits get
    /// "(attribute name)" as caption with the glyph on the left.
    /// </summary>
    private void GetAttributeCellEdit(CustomRowCellEditEventArgs e, IAttributeBase attribute)
    {
        if (attribute == null)
            return;

        Guid guid = attribute.GetGlobalId();

        if (fRepositoryItems.TryGetValue(guid, out RepositoryItem repositoryItem))
        {
            e.RepositoryItem = repositoryItem;
            return;
        }

        AttributeGridFieldHelper attributeGridFieldHelper = new AttributeGridFieldHelper(attribute);
        GridField gridField = attributeGridFieldHelper.GetGridFieldForAttribute();

        if (gridField != null)
        {
            RepositoryItem repository = fHardwareConfigurationUC.GridController.CreateRepositoryItemFromGridField(gridField);
            repository.EditValueChanged += ConfigurationRepositoryItemEditValueChanged;

            if (attribute is IAttributeSelect)
            {
                if (repository is RepositoryItemFentavexCheckEdit renderImageToggleSwitch)
                {
                    renderImageToggleSwitch.Caption = $"({((IAttributeRelatable)attribute).Name})";
                    renderImageToggleSwitch.GlyphAlignment = HorzAlignment.Near;
                }
            }

            fRepositoryItems.Add(guid, repository);
            e.RepositoryItem = repository;
            WeakEventManager<INotifyPropertyChanged, PropertyChangedEventArgs>.AddHandler((INotifyPropertyChanged)attribute,
                nameof(INotifyPropertyChanged.PropertyChanged), Attribute_PropertyChanged);
        }
    }

    /// <summary>
    /// Writes an edited value back to the attribute behind the focused row and column. Only
    /// ChangingEventArgs carry NewValue. The grid is found through the editor's parent, first as a
    /// LookUpEdit and then as a FentavexCheckEdit; other editor types yield no view and the edit is
    /// ignored.
    /// </summary>
    private void ConfigurationRepositoryItemEditValueChanged(object sender, EventArgs e)
    {
        if (e is not ChangingEventArgs args)
            return;

        GridView focusedView = ((sender as LookUpEdit)?.Parent as FentavexGridControl)?.FocusedView as GridView
                               ?? ((sender as FentavexCheckEdit)?.Parent as FentavexGridControl)?.FocusedView as GridView;

        IIoModuleLibrary ioModuleLibrary = focusedView?.GetFocusedRow() as IIoModuleLibrary;
        if (ioModuleLibrary == null)
            return;

        IAttributeBase attribute = fProjectConfigurationHelper.GetAttributeByConfigurationColumn(ioModuleLibrary.HardwareProduct, focusedView.FocusedColumn.FieldName);
        attribute.ValueAsObject = args.NewValue;
    }

    /// <summary>
    /// Raised by attributes that have a cached editor. It regenerates the display fields of the
    /// detail level holding the focused record, so the configuration columns match the current
    /// attribute set. Panel rows are skipped by the type test.
    /// </summary>
    private void Attribute_PropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        if (fHardwareConfigurationUC.GetFocusedRecord() is not IIoModuleLibrary focusedRecord)
            return;

        fHardwareConfigurationUC.GridController.UpdateDisplayFields(
            GetDetailGridViewByIOModuleLibrary(focusedRecord),
            GetDetailDisplayFieldsByIOModuleLibrary(focusedRecord).ToList());
    }

    /// <summary>
    /// Finds the detail GridView by level name among the DetailDisplayFields keys. When no level
    /// matches, FirstOrDefault returns a default pair whose Key is null. Any IIoModuleLibrary other
    /// than a station or unit throws NotSupportedException.
    /// </summary>
    private GridView GetDetailGridViewByIOModuleLibrary(IIoModuleLibrary ioModuleLibrary)
    {
        switch (ioModuleLibrary)
        {
            case IIoStation _:
                return fHardwareConfigurationUC.GridController.DetailDisplayFields.
                    FirstOrDefault(x => x.Key.LevelName == nameof(Panel.IoStations)).Key;
            case IIoUnit _:
                return fHardwareConfigurationUC.GridController.DetailDisplayFields.
                    FirstOrDefault(x => x.Key.LevelName == nameof(Panel.IoUnitBases)).Key;
            default:
                throw new NotSupportedException();
        }
    }

    /// <summary>
    /// Recomputes the configuration fields from all hardware products of the active project before
    /// choosing the station or unit field set.
    /// </summary>
    private IEnumerable<GridField> GetDetailDisplayFieldsByIOModuleLibrary(IIoModuleLibrary ioModuleLibrary)
    {
        var gridFields = fProjectConfigurationHelper.GetConfigurationGridFields(BusinessServices.ProjectService.ActiveProject.HardwareProducts);

        switch (ioModuleLibrary)
        {
            case IIoStation _:
                return fModuleIoDisplayFieldsBuilder.GetProjectIoStationDisplayFields(gridFields);

            case IIoUnit _:
                return fModuleIoDisplayFieldsBuilder.GetProjectIoUnitDisplayFields(gridFields);

            default:
                throw new NotSupportedException();
        }
    }

    /// <summary>
    /// The extender adds its entries to the grid's context menu, and its Configure entry opens the
    /// product configuration for the chosen item.
    /// </summary>
    private void CreateContextMenu()
    {
        fHardwareConfigurationContextMenuExtender.ExtendUC(fHardwareConfigurationUC);
        fHardwareConfigurationContextMenuExtender.OnConfigure += (sender, args) => ShowProductConfiguration(args.Item);
    }

    /// <summary>
    /// The first call resolves, initializes and shows the window; its Shown handler closes the
    /// progress dialog opened here. Later calls only switch the product when it differs and close
    /// the progress dialog directly. Any exception closes the progress dialog and is swallowed.
    /// Panel rows arrive as a null product from DoHwConfigurationRowChanged and are passed on
    /// unchanged.
    /// </summary>
    private void ShowProductConfiguration(IHardwareProduct hardwareProduct)
    {
        DialogProgress.ShowForm(WaitAction.ReloadProductClassification);
        try
        {
            if (fProductConfigurationController == null)
            {
                fProductConfigurationController = ServiceLocator.Resolve<IProductConfigurationBaseController<IHardwareProduct>>();

                fProductConfigurationController.Initialize();
                fProductConfigurationController.Closed += ProductConfigurationControllerOnClosed;
                fProductConfigurationController.Shown += ProductConfigurationControllerOnShown;
                fProductConfigurationController.SetProduct(hardwareProduct);
                fProductConfigurationController.Show();
            }
            else
            {
                if (!fProductConfigurationController.IsEqualToCurrentProduct(hardwareProduct))
                {
                    fProductConfigurationController.SetProduct(hardwareProduct);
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
    /// Supplies values for unbound configuration columns on read only. Missing or unselected
    /// attributes leave the cell empty. Writes do not pass through here; they go through
    /// ConfigurationRepositoryItemEditValueChanged.
    /// </summary>
    private void GridController_DoCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
    {
        if (!e.Column.FieldName.StartsWith("Configuration::"))
            return;

        if (!(e.Row is IIoModuleLibrary ioModuleLibrary))
            return;

        if (e.IsGetData)
        {
            IAttributeBase attribute = fProjectConfigurationHelper.GetAttributeByConfigurationColumn(ioModuleLibrary.HardwareProduct, e.Column.FieldName);
            if (!(attribute?.Selected ?? false))
                return;

            e.Value = attribute.ValueAsObject;
        }
    }

    // NOTE: configuration columns are updated when a configuration in a library changed
    private void UpdateConfigurationColumns(bool force)
    {
        int maxConfigurations = fMaxConfigurations;
        fMaxConfigurations = fProjectConfigurationHelper.GetConfigurationGridFields(BusinessServices.ProjectService.ActiveProject.HardwareProducts).Count();

        if (!force && fMaxConfigurations == maxConfigurations)
        {
            // HINT: number of configuration is equal and we don't need update grids
            return;
        }

        GridView ioStationGridView = fHardwareConfigurationUC.GridController.DetailDisplayFields
            .FirstOrDefault(x => x.Key.LevelName == nameof(Panel.IoStations)).Key;

        GridView ioUnitGridView = fHardwareConfigurationUC.GridController.DetailDisplayFields
            .FirstOrDefault(x => x.Key.LevelName == nameof(Panel.IoUnitBases)).Key;

        List<GridColumn> ioStationVisibleConfigGridColumns = GetVisibleConfigGridColumns(ioStationGridView);
        List<GridColumn> ioUnitVisibleConfigGridColumns = GetVisibleConfigGridColumns(ioUnitGridView);

        List<IHardwareProduct> hardwareProducts = BusinessServices.ProjectService.ActiveProject.HardwareProducts.ToList();
        
        List<GridField> ioStationDisplayFields = fModuleIoDisplayFieldsBuilder.GetProjectIoStationDisplayFields(fProjectConfigurationHelper.GetConfigurationGridFields(hardwareProducts, ioStationVisibleConfigGridColumns.Count()).ToList());
        List<GridField> ioUnitDetailDisplayFields = fModuleIoDisplayFieldsBuilder.GetProjectIoUnitDisplayFields(fProjectConfigurationHelper.GetConfigurationGridFields(hardwareProducts, ioUnitVisibleConfigGridColumns.Count()).ToList());

        UpdateConfigurationColumns(ioStationGridView, ioStationDisplayFields, GetVisibleConfigColumnsIndicesDictionary(ioStationVisibleConfigGridColumns));
        UpdateConfigurationColumns(ioUnitGridView, ioUnitDetailDisplayFields, GetVisibleConfigColumnsIndicesDictionary(ioUnitVisibleConfigGridColumns));
    }

    /// <summary>
    /// Batches the changes between BeginUpdate and EndUpdate so the grid redraws once, and the
    /// finally block ends the update even on error. Columns are added before old ones are removed,
    /// and visible indices are restored last, because adding and removing shift the indices.
    /// </summary>
    private void UpdateConfigurationColumns(GridView gridView, List<GridField> displayFields, Dictionary<string, int> configColumnsVisibleIndices)
    {
        if (gridView == null)
            return;

        gridView.BeginUpdate();

        try
        {
            // NOTE: Firstly, add columns from display fields
            AddColumns(gridView, displayFields);
            // NOTE: Then, remove all columns that not contains in display fields

            RemoveColumns(gridView, displayFields);
            // NOTE: set configuration columns visible index 
            SetConfigColumnIndex(gridView, configColumnsVisibleIndices);
        }
        finally
        {
            gridView.EndUpdate();
        }
    }

    /// <summary>
    /// Only visible configuration columns are captured, so hidden ones get no saved position.
    /// </summary>
    private List<GridColumn> GetVisibleConfigGridColumns(GridView gridView)
    {
        return gridView.Columns.Where(c => c.FieldName.StartsWith("Configuration::") && c.Visible).ToList();
    }

    /// <summary>
    /// Maps column Name to its visible index. ToDictionary throws if two columns share a Name.
    /// </summary>
    private Dictionary<string, int> GetVisibleConfigColumnsIndicesDictionary(List<GridColumn> visibleConfigColumns)
    {
        return visibleConfigColumns.ToDictionary(visibleConfigColumn => visibleConfigColumn.Name, visibleConfigColumn => visibleConfigColumn.VisibleIndex);
    }

    /// <summary>
    /// Restores saved positions by column Name. Names no longer present after the rebuild are
    /// skipped.
    /// </summary>
    private void SetConfigColumnIndex(GridView gridView, Dictionary<string, int> configColumnsVisibleIndices)
    {
        foreach (var configColumnVisibleIndex in configColumnsVisibleIndices)
        {
            GridColumn newColumn = gridView.Columns.FirstOrDefault(x => x.Name == configColumnVisibleIndex.Key);
            if (newColumn != null)
            {
                newColumn.VisibleIndex = configColumnVisibleIndex.Value;
            }
        }
    }

    /// <summary>
    /// Depth-first list of the root level's GridView plus every nested level's GridView.
    /// </summary>
    private List<GridView> GetAllGridViews(GridLevelTree gridLevelTree)
    {
        List<GridView> gridViews = new List<GridView>();

        if (gridLevelTree.LevelTemplate is GridView gridView)
            gridViews.Add(gridView);

        if (!gridLevelTree.Nodes.IsNullOrEmpty())
            gridViews.AddRange(GetAllGridViews(gridLevelTree.Nodes));

        return gridViews;
    }

    /// <summary>
    /// Same walk without the root: it collects only the node views and recurses into their
    /// children.
    /// </summary>
    private List<GridView> GetAllGridViews(GridLevelNodeCollection gridLevelNodeCollection)
    {
        List<GridView> gridViews = new List<GridView>();

        foreach (GridLevelNode node in gridLevelNodeCollection)
        {
            if (node.LevelTemplate is GridView gridView)
                gridViews.Add(gridView);

            if (!node.Nodes.IsNullOrEmpty())
                gridViews.AddRange(GetAllGridViews(node.Nodes));
        }

        return gridViews;
    }
        
    /// <summary>
    /// For selected lookup attributes, shows the value followed by the attribute name in brackets.
    /// A value A on attribute B reads "A (B)", and a null value reads "[Empty] (B)". Other
    /// attributes keep the default text. The row is resolved from the list-source index through the
    /// column's view.
    /// </summary>
    private void OnCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
    {
        if (!(sender is GridView view))
            return;

        if (view.GetRow(e.Column.View.GetRowHandle(e.ListSourceRowIndex)) is not IIoModuleLibrary ioModuleLibrary)
            return;

        if (!e.Column.FieldName.StartsWith("Configuration::"))
            return;
            
        IAttributeBase attribute = fProjectConfigurationHelper.GetAttributeByConfigurationColumn(ioModuleLibrary.HardwareProduct, e.Column.FieldName);
        if (!(attribute is IAttributeLookUp attributeLookUp))
            return;

        if(!attributeLookUp.Selected)
            return;

        e.DisplayText = $"{attribute.ValueAsObject ?? "[Empty]"} ({((IAttributeRelatable)attribute).Name})";
    }

    /// <summary>
    /// Draws the default indicator first, then a 16x16 validation icon 1 px inside the indicator's
    /// top-left corner. Handled stops the grid from drawing over it. Only row indicators of
    /// IFentavexGridView views are changed.
    /// </summary>
    private void OnCustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
    {
        if (!e.Info.IsRowIndicator)
            return;

        if (!(sender is IFentavexGridView gridView))
            return;

        e.DefaultDraw();

        string imageKey = fProjectConfigurationHelper.GetHardwareConfigurationValidationImageKey(gridView, e.RowHandle);

        Image image = ImageService.GetImageByTypeDisplayString(imageKey);
        Rectangle rect = new Rectangle
        {
            X = e.Bounds.X + 1,
            Y = e.Bounds.Y + 1,
            Width = 16,
            Height = 16
        };
        e.Cache.DrawImage(image, rect);
        e.Handled = true;
    }

    private void AddColumns(GridView gridView, List<GridField> displayFields)
    {
        fHardwareConfigurationUC.GridController.CreateColumns(gridView, displayFields);
    }

    /// <summary>
    /// Removes every column whose Caption is not among the display fields' headers, so columns are
    /// matched by caption, not field name. ToList copies the columns so that removing inside the
    /// loop is allowed.
    /// </summary>
    private void RemoveColumns(GridView gridView, IReadOnlyCollection<GridField> displayFields)
    {
        foreach (GridColumn column in gridView.Columns.ToList().Where(column => !displayFields.Select(df => df.ColumnHeader).Contains(column.Caption)))
        {
            gridView.Columns.Remove(column);
        }
    }
        
    /// <summary>
    /// Closes the progress dialog that ShowProductConfiguration opened before the first Show.
    /// </summary>
    private void ProductConfigurationControllerOnShown(object sender, EventArgs e)
    {
        DialogProgress.CloseForm();
    }

    /// <summary>
    /// Disposes the window and resets the field, so the next ShowProductConfiguration resolves a
    /// new instance. Afterwards the main application is brought back to the front.
    /// </summary>
    private void ProductConfigurationControllerOnClosed(object sender, EventArgs e)
    {
        fProductConfigurationController?.Dispose();
        fProductConfigurationController = null;
        TmClientApplication.BringToFront();
    }

    #endregion

    #region Other actions

    /// <summary>
    /// Default sort for the main grid is Position ascending.
    /// </summary>
    private void DoGetDefaultSorting(object sender, SortingEventArgs e)
    {
        e.ColumnSortings = new Dictionary<string, ColumnSortOrder> {  { nameof(IIoUnitBase.Position), ColumnSortOrder.Ascending } };
    }

    /// <summary>
    /// After an import is saved, ImportController_OnAfterSaveImport reloads the panels and their
    /// detail views. The handler is attached each time this runs.
    /// </summary>
    private void DoHwConfigurationImportExport(object sender, EventArgs e)
    {
        fImportHardwareConfigurationController.OnAfterImport += ImportController_OnAfterSaveImport;
        fImportHardwareConfigurationController.ShowImportExportForm();
    }

    private void ImportController_OnAfterSaveImport()
    {
        ReloadPanelCollection();
    }

    private void ReloadPanelCollection()
    {
        // Rebinds the master grid to the panels and refreshes the nested detail views.
        fHardwareConfigurationUC.GridController.Reload(GetHardwareConfigurationCollection());
        fHardwareConfigurationUC.ReloadDetailViews();
    }

    private IEnumerable<IPanel> GetHardwareConfigurationCollection()
    {
        return BusinessServices.ProjectService.ActiveProject.Panels;
    }

    #endregion

    /// <summary>
    /// Derives the panel from the focused object: a panel itself, a station's panel, or a unit's
    /// station's panel. Other types keep the previous panel. For example, moving from a unit to its
    /// own station keeps the overview, while moving to a station of another panel clears it. After
    /// a delete the overview is cleared regardless. An open configuration window follows the row,
    /// receiving null for panel rows.
    /// </summary>
    private void DoHwConfigurationRowChanged(GridView sender, IFentavexBase fentavexObject)
    {
        Panel copyPanel = fSelectedPanel;
        switch (fentavexObject)
        {
            case Panel panel:
                fSelectedPanel = panel;
                break;
            case IoStation ioStation:
                fSelectedPanel = ioStation.Panel;
                break;
            case IoUnitBase ioUnitBase:
                fSelectedPanel = ioUnitBase.IoStation.Panel;
                break;
        }

        if (!ReferenceEquals(copyPanel, fSelectedPanel) || fDeleteItem)
        {
            ClearDataIoOverviewDetail();
            fDeleteItem = false;
        }

        fHardwareConfigurationUC.ResetConfigurationButton();

        if (fProductConfigurationController != null)
        {
            ShowProductConfiguration((fentavexObject as IIoModuleLibrary)?.HardwareProduct);
        }
    }

    /// <summary>
    /// Handler for the product button-edit in the grid. It unlinks the product from the focused
    /// station or unit, then rechecks the configuration column count, since removing a product can
    /// drop its attributes. Finally it empties the editor.
    /// </summary>
    private void RemoveProduct(object sender, ButtonPressedEventArgs e)
    {
        if (!(fHardwareConfigurationUC.GetFocusedRecord() is IoModuleLibrary ioModule))
            return;

        DoUnlinkProduct(ioModule);

        // NOTE: update columns if the product is empty (selected configuration)
        UpdateConfigurationColumns(false);

        if (sender is ButtonEdit buttonEdit)
        {
            buttonEdit.EditValue = null;
        }
    }

    /// <summary>
    /// Rows without a linked product are skipped; otherwise the unlink is saved at once with
    /// DoSaveAll.
    /// </summary>
    private void DoUnlinkProduct(IoModuleLibrary ioModule)
    {
        if (ioModule.BusinessInstanceProduct == null)
            return;

        BusinessServices.Linker.UnLink(ioModule, ioModule.BusinessInstanceProduct);
        DoSaveAll();
    }

    /// <summary>
    /// Maps each source into the nested session, keeping order and count.
    /// </summary>
    private static List<IFentavexBase> GetIsolatedSource(IReadOnlyCollection<IFentavexBase> source, NestedUnitOfWork isolatedSession)
    {
        var list = new List<IFentavexBase>(source.Count);
        list.AddRange(source.Select(isolatedSession.GetNestedObject<IFentavexBase>));
        return list;
    }

    /// <summary>
    /// Shows the multiply dialog, starting from the one module already linked. It closes the
    /// progress dialog before the modal opens. The upper limit is the target station's free slots,
    /// or 200 otherwise. The returned collection is the dialog's list as changed by
    /// ManageSetValues, and the result is true only on OK.
    /// </summary>
    private bool MultiplyIoModules(ILinked ioModule, out IList<ILinked> collection, FentavexBase target)
    {
        int defaultAmount = 200;
        List<IoModuleLibrary> ioMod = new List<IoModuleLibrary> { ioModule as IoModuleLibrary };
        var listNames = GetDisplayFieldsIoModulesForLinking();

        try
        {
            using (fMultiplyObjectTypeForm = new MultiplyObjectTypeForm(MultiplyIoModulesForm, ioMod, listNames, GuiView.TabUserControl, 1, true))
            {
                fMultiplyObjectTypeForm.MinimumAmount = 1;
                fMultiplyObjectTypeForm.MaximumAmount = GetMaximumAmount(ioModule, target, defaultAmount);
                fMultiplyObjectTypeForm.OnSetValues += ManageSetValues;
                DialogProgress.CloseForm();
                bool confirmed = fMultiplyObjectTypeForm.ShowDialog() == DialogResult.OK;
                var newCollection1 = fMultiplyObjectTypeForm.Collection as List<IoModuleLibrary>;
                collection = newCollection1.Cast<ILinked>().ToList();
                return confirmed;
            }
        }
        finally
        {
            fMultiplyObjectTypeForm = null;
        }
    }

    /// <summary>
    /// A station target with a unit source gives that station's free slots. A unit target gives its
    /// station's free slots for any source. Anything else gives the default. A station with 3 free
    /// slots therefore caps the count at 3, while a station dropped on a panel is capped at 200.
    /// </summary>
    private static int GetMaximumAmount(ILinked ioModule, FentavexBase target, int defaultValue)
    {
        switch (target)
        {
            case IoStation ioStation when ioModule is IoUnitBase:
                return ioStation.NumberOfFreeSlots;
            case IoUnitBase ioUnitBase:
                return ioUnitBase.IoStation.NumberOfFreeSlots;
            default:
                return defaultValue;
        }
    }

    /// <summary>
    /// The dialog lists each module's name and coding.
    /// </summary>
    private List<GridField> GetDisplayFieldsIoModulesForLinking()
    {
        string colCoding = "Gridheader_IoModuleCoding".GetResourceString();
        string colName = "Gridheader_Name".GetResourceString();

        var displayFields = new List<GridField>
        {
            new GridField(typeof(string), nameof(IoModuleLibrary.Name), colName, true),
            new GridField(typeof(string), nameof(IoModuleLibrary.Coding), colCoding, false)
        };

        return displayFields;
    }

    /// <summary>
    /// Brings the list to e.Count. From 5 items with count 3, indices 4 then 3 are removed and
    /// unlinked. From 2 items with count 5, three more copies are linked, each placed after the
    /// last one. Only on the add path are all codings renumbered from StartValue by StepCount.
    /// Layout is suspended during the change and resumed on error too, and the cursor is always
    /// restored.
    /// </summary>
    private void ManageSetValues(object sender, MultiplyObjectSetValuesEventArgs e)
    {
        if (!(e.OriginalCollection is List<IoModuleLibrary> collection))
            return;

        int ioModules = collection.Count;
        try
        {
            Cursor.Current = Cursors.WaitCursor;
            fMultiplyObjectTypeForm!.SuspendLayout();
            if (ioModules > e.Count)
            {                   
                #region Remove

                List<FentavexBase> collectionToUnlink = new List<FentavexBase>(ioModules - e.Count);
                // Walks from the end so RemoveAt does not shift the indices still to be visited.
                for (int i = ioModules - 1; i >= e.Count; i--)
                {
                    collectionToUnlink.Add(collection[i]);
                    collection.RemoveAt(i);
                }

                DoUnLinkIoModules(collectionToUnlink);
                    
                #endregion
            }
            else
            {
                #region Add

                for (int i = ioModules; i < e.Count; i++)
                {
                    // Each call links one more copy from the isolated sources after the current
                    // isolated target.
                    FentavexBase fentavexBase = LinkIoModules(fLinkSource, fIsolatedLinkTarget)[0] as FentavexBase;
                    collection.Add(fentavexBase as IoModuleLibrary);
                }

                // HINT: set start value and step value
                for (int i = 0; i < collection.Count; i++)
                {
                    FentavexBase fentavexBase = collection[i];
                    (fentavexBase as IoModuleLibrary).Coding = GetCoding(i, e.StartValue, e.StepCount);
                }

                #endregion
            }

            fMultiplyObjectTypeForm.RefreshData(collection);
            fMultiplyObjectTypeForm!.ResumeLayout();
        }
        catch (Exception exc)
        {
            fMultiplyObjectTypeForm!.ResumeLayout();
            TmExceptionHandler.ManageException(exc);
        }
        finally
        {
            Cursor.Current = Cursors.Default;
        }
    }

    /// <summary>
    /// With step 0 every position gets the start value unchanged, so a non-numeric start works.
    /// Otherwise the start is parsed as an integer: position 3, start "100" and step 5 give "115".
    /// A non-numeric start then throws a FormatException, which ManageSetValues catches and
    /// reports.
    /// </summary>
    private string GetCoding(int position, string startValue, int stepCount)
    {
        if (stepCount == 0)
        {
            return startValue;
        }

        return (Convert.ToInt32(startValue) + position * stepCount).ToString();
    }

    /// <summary>
    /// Picks the link from the target type and the first source type, but links the isolated
    /// objects. A station dropped on a panel is appended. A station dropped on a station goes into
    /// that station's panel at its sequence number plus one. Units go into a station, or after a
    /// unit within its station. For products only the first is linked, then the host's hardware
    /// product values are updated. Other combinations return an empty list.
    /// </summary>
    private IList<ILinked> LinkIoModules(List<IFentavexBase> sources, FentavexBase target)
    {
        IList<ILinked> result = null;

        switch (target)
        {
            case Panel _ when sources[0] is IoStation:
                result = BusinessServices.Linker.Link(fIsolatedLinkTarget as Panel, fIsolatedLinkSources);
                break;
            case IoStation station:
            {
                switch (sources[0])
                {
                    case IoStation _:
                        result = BusinessServices.Linker.Link(((IoStation)fIsolatedLinkTarget).Panel, fIsolatedLinkSources,
                            ((FentavexOid)fIsolatedLinkTarget).SequenceNumber + 1);
                        break;
                    case IoUnitBase _:
                        result = BusinessServices.Linker.Link(fIsolatedLinkTarget as IoStation, fIsolatedLinkSources);
                        break;
                    case Product _:
                    {
                        result = BusinessServices.Linker
                            .Link((IoStation)fIsolatedLinkTarget, fIsolatedLinkSources.Take(1)).Cast<ILinked>()
                            .ToList();
                        ((IoStation)fIsolatedLinkTarget).HardwareProduct?.UpdateTmPropertiesValues();
                        break;
                    }
                }

                break;
            }
            case IoUnitBase _ when sources[0] is IoUnitBase:
                result = BusinessServices.Linker.Link(((IoUnitBase)fIsolatedLinkTarget).IoStation, fIsolatedLinkSources,
                    ((FentavexOid)fIsolatedLinkTarget).SequenceNumber + 1);
                break;
            case IoUnitBase unitBase:
            {
                if (sources[0] is Product)
                {
                    result = BusinessServices.Linker
                        .Link((IoUnitBase)fIsolatedLinkTarget, fIsolatedLinkSources.Take(1)).Cast<ILinked>()
                        .ToList();
                    ((IoUnitBase)fIsolatedLinkTarget).HardwareProduct?.UpdateTmPropertiesValues();
                }

                break;
            }
        }

        // On success the first linked item becomes the new target, so a station dropped after
        // sequence 4 lands at 5 and the next copy at 6.
        if (result != null && result.Count > 0)
        {
            fIsolatedLinkTarget = result[0] as FentavexBase;
            return result;
        }

        return new List<ILinked>();
    }

    /// <summary>
    /// Unlinks each module from its owner. Modules whose owner is neither a panel nor a station are
    /// left linked.
    /// </summary>
    private void DoUnLinkIoModules(List<FentavexBase> collectionToUnlink)
    {
        foreach (FentavexBase ioModuleFentavex in collectionToUnlink)
        {
            ILinkedOwner owner = ((IoModuleLibrary)ioModuleFentavex).GetOwner();
            if (owner is Panel or IoStation)
            {
                BusinessServices.Linker.UnLink(owner, ioModuleFentavex as ILinked);
            }
        }
    }

    /// <summary>
    /// True only for station, unit or product objects that are library roots.
    /// </summary>
    private static bool IsFromLibrary(IFentavexBase source)
    {
        return source switch
        {
            IoStation or IoUnitBase => ((IoModuleLibrary)source).IsRoot,
            Product product => product.IsRoot,
            _ => false
        };
    }

    /// <summary>
    /// The multiply dialog is shown only for library stations or units. Products, non-library
    /// objects, and null or empty sources link directly.
    /// </summary>
    private static bool ShowPopUpForm(List<IFentavexBase> source)
    {
        if (source != null && source.Count > 0)
        {
            if (source[0] is Product)
                return false;

            if (IsFromLibrary(source[0]))
                return true;
        }

        return false;
    }

    /// <summary>
    /// Drop rules mirror LinkIoModules. A panel accepts only stations. A station accepts stations
    /// (checked against its panel), units, or a product. A unit accepts units (checked against its
    /// station) or a product. An empty source list gives null from FirstOrDefault and is refused.
    /// </summary>
    public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
    {
        switch (e.Target)
        {
            case Panel panel:
                return e.XpoSources.FirstOrDefault() is IoStation && BusinessServices.Linker.Accepts(panel, e.XpoSources);
            case IoStation station:
                switch (e.XpoSources.FirstOrDefault())
                {
                    case IoStation _:
                        return BusinessServices.Linker.Accepts(station.Panel, e.XpoSources);
                    case IoUnitBase _:
                        return BusinessServices.Linker.Accepts(station, e.XpoSources);
                    case Product product:
                        return BusinessServices.Linker.Accepts(station, product);
                    default:
                        return false;
                }
            case IoUnitBase unitBase:
                switch (e.XpoSources.FirstOrDefault())
                {
                    case IoUnitBase _:
                        return BusinessServices.Linker.Accepts(unitBase.IoStation, e.XpoSources);
                    case Product product:
                        return BusinessServices.Linker.Accepts(unitBase, product);
                    default:
                        return false;
                }
            default:
                return false;
        }
    }

    protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
    {
        // NOTE: In some cases (when accepting IoCarton to ProjectStation) exception "Cannot save the property: Item with such key already exists." occurs
        // That's why we try to commit all changes on session before isolated session is created.
        BusinessServices.Data.CommitAll();
            
        // All linking happens in this isolated unit of work, which is disposed at the end of the
        // using block after a commit or cancel.
        using (var isolatedSession = BusinessServices.Data.CreateIsolatedUnitOfWork())
        {
            // Stored in fields because ManageSetValues needs them while the dialog is open.
            fLinkSource = e.XpoSources.ToList();
            FentavexBase target = e.Target as FentavexBase;
            fIsolatedLinkTarget = isolatedSession.GetNestedObject(target);
            fIsolatedLinkSources = GetIsolatedSource(fLinkSource, isolatedSession);

            try
            {
                // Direct path: link once and commit. Dialog path: link the first copy, then commit
                // only if the dialog is confirmed. Cancelling discards that first copy as well.
                if (!ShowPopUpForm(fLinkSource))
                {
                    IList<ILinked> result = LinkIoModules(fLinkSource, target);
                    BusinessServices.Data.CommitIsolatedChanges(true);
                    ClearDataIoOverviewDetail();
                    // The linked items are mapped back to parent-session objects before being
                    // returned to the caller.
                    e.LinkedItems = BusinessServices.Data.GetParentObjects(isolatedSession, result);
                }
                else
                {
                    ILinked ioModule = LinkIoModules(fLinkSource, target)[0];
                    if (MultiplyIoModules(ioModule, out IList<ILinked> resultCollection, target))
                    {
                        BusinessServices.Data.CommitIsolatedChanges(true);
                        ClearDataIoOverviewDetail();
                        e.LinkedItems = BusinessServices.Data.GetParentObjects(isolatedSession, resultCollection);
                    }
                    else
                    {
                        BusinessServices.Data.CancelIsolatedChanges();
                    }
                }

                // Linking a product can add configuration attributes, so the column count is
                // rechecked; this also runs after a cancelled dialog.
                if (fLinkSource.Any(linkSource => linkSource is IProduct))
                {
                    UpdateConfigurationColumns(false);
                }
            }
            catch (Exception exception)
            {
                // Any failure rolls back the isolated changes before the exception is reported.
                BusinessServices.Data.CancelIsolatedChanges();
                TmExceptionHandler.ManageException(exception);
            }
        }
    }

    /// <summary>
    /// Panels cannot be deleted from here, and no confirmation is asked. Anything else, including a
    /// null or empty list, is allowed with a confirmation question, and fDeleteItem is set so the
    /// next row change clears the overview.
    /// </summary>
    public override bool DoAllowDelete(List<IFentavexBase> entities, out bool showDeleteQuestion)
    {
        fDeleteItem = false;
        showDeleteQuestion = true;

        if (entities != null && entities.Count > 0)
        {
            if (entities[0] is Panel)
            {
                showDeleteQuestion = false;
                return false;
            }
        }

        fDeleteItem = true;
        return true;
    }

    /// <summary>
    /// Reloading rebuilds the whole form through BuildForm.
    /// </summary>
    protected internal override void ReloadData()
    {
        BuildForm();
    }

    /// <summary>
    /// Navigation is allowed when no product configuration window is open. Otherwise the window's
    /// Close result decides.
    /// </summary>
    protected override bool OnNavigating()
    {
        return fProductConfigurationController?.Close() ?? true;
    }
}
