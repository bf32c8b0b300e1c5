/*
 * Drives the I/O unit screen. BuildForm builds three tab pages of grids over the active company
 * standard's I/O units, one page per concrete unit type, plus a products library and the shared
 * I/O channel grid on the right. BuildForm must run before any other handler here, because it
 * loads the sorted I/O type list and creates the tab view that later handlers index by the
 * selected page. Row and selection events on the analog and field-bus grids send the selected
 * units or channels to the channel controller. The popup menu items and the detail add button open
 * a configuration dialog, and that dialog's OK handler adds channel configurations or removes them
 * and commits. The base controller's delete, add, copy and drag-and-drop hooks are narrowed to I/O
 * entities, product-to-library links and links made by dropping onto a channel.
 */
using DevExpress.Utils;
using DevExpress.Xpo;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Controllers.ImportExportOld;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Client.Controllers.Io;
using DockVisibility = DevExpress.XtraBars.Docking.DockVisibility;

namespace Fentavex.TypicalManager.Client.Controllers
{
  /// <summary>
  /// Controller for IO units
  /// </summary>
  class IoUnitController : BaseController, MenuControl.IFormPresenter
  {
    /// <summary>
    /// Field name of the unbound channel column that shows a channel's signal types as text. The
    /// channel detail fields and the unbound-data handler both use it, so the two always match.
    /// </summary>
    const string IO_TYPES_AS_STRING = "IoTypesAsString";
    /// <summary>
    /// Supplies the products grid shown in the library tab on the right.
    /// </summary>
    readonly ProductsController fProductsController;
    /// <summary>
    /// Owns the channel configuration grid. Its BaseGridUC is docked on the right and is refreshed
    /// whenever the unit or channel selection changes.
    /// </summary>
    readonly IoChannelController fIoChannelController;
    /// <summary>
    /// I/O types of the active standard, sorted by name and loaded by BuildForm. When the list is
    /// empty, channels cannot be added or configured.
    /// </summary>
    List<IoType> fIoTypes;

    /// <summary>The active company standard, whose library holds the I/O units.</summary>
    CompanyStandard ActiveCompany => (CompanyStandard)BusinessServices.Configuration;
    /// <summary>
    /// TabViewUC for all IO unit types
    /// </summary>
    TabViewUC fIoUnits;
    /// <summary>
    /// Visibility of the second details dock panel, saved when the utilities tab hides that panel
    /// and restored when an analog or field-bus tab is shown again.
    /// </summary>
    DockVisibility fPreviousVisibility;
    /// <summary>
    /// Backing field for DisplayFieldsBuilder, filled on first access.
    /// </summary>
    IIoUnitControllerDisplayFieldsBuilder fDisplayFieldsBuilder;
    /// <summary>
    /// Set by DoOnSelectionChanged and cleared by GridView_RowClick.
    /// </summary>
    bool fIsSelectionChanged;

    /// <summary>
    /// Initializes a new instance of the <see cref="IoUnitController"/> class.
    /// </summary>
    /// <param name="view">The view.</param>
    public IoUnitController(GuiView view)
      : base(view)
    {
      // Both helper controllers are created once per controller instance and are reused when the
      // form is rebuilt.
      fProductsController = new ProductsController(view);
      fIoChannelController = new IoChannelController();
      // Handlers are attached here, once, and not in BuildForm, so rebuilding the form through
      // ReloadData does not subscribe the import handler a second time.
      SetIoChannelDelegates();
    }

    //---------------------------------------------------------------------------------
    IIoUnitControllerDisplayFieldsBuilder DisplayFieldsBuilder
    {
      get
      {
        // Resolved lazily, so the two event subscriptions below happen only once, however many
        // grids ask for display fields.
        if (fDisplayFieldsBuilder == null)
        {
          fDisplayFieldsBuilder = ServiceLocator.Resolve<IIoUnitControllerDisplayFieldsBuilder>();
          fDisplayFieldsBuilder.OnDeleteProduct += DoDeleteProduct;
          fDisplayFieldsBuilder.OnConfigureIoChannels += DoConfigureIoChannels;
        }
        return fDisplayFieldsBuilder;
      }
    }

    //---------------------------------------------------------------------------------
    public void BuildForm()
    {
      // Sorted by name and turned into a list. Later Count checks and the configuration dialog use
      // this snapshot until the next BuildForm.
      fIoTypes = BusinessServices.IoTypeService.GetIoTypesForStandard(BusinessServices.Data.CurrentSession, BusinessServices.Configuration, true)
        .OrderBy(x => x.Name)
        .ToList();

      // The order of this list sets the tab order: units, CPUs, utilities. Each page's control
      // carries its IoUnitType in Tag, and the tab change handler reads it back from there.
      var ioUnits = new List<TabViewUC.TabPage>(3)
      {
        GetTabPageIoUnit(),
        GetTabPageIoCPU(),
        GetTabPageIoUtility()
      };

      fIoUnits = new TabViewUC(ioUnits);
      SetTags(fIoUnits, Position.None);
      fIoUnits.OnSelectedPageChanged += IoUnitTabPageChanged;

      var libraryUC = GetLibraryUC();
      // The library view and the channel grid are both tagged for the right-hand side.
      SetTags(libraryUC, Position.Right);
      SetTags(fIoChannelController.BaseGridUC, Position.Right);

      // Hands the main tab view and the two right-hand controls to the base view, in this order.
      DoViewChanged(fIoUnits, libraryUC, fIoChannelController.BaseGridUC);
      // Raising the page change by hand sets the details panel visibility and the channel grid for
      // the page selected at start, because no user change has fired yet.
      fIoUnits.ForceSelectedPageChangedEvent();
    }

    //---------------------------------------------------------------------------------
    void SetIoChannelDelegates()
    {
      // Attaches the base controller's delegates to the channel grid, then turns on its
      // import/export button.
      SetDelegates(fIoChannelController.BaseGridUC);
      fIoChannelController.BaseGridUC.ShowImportExportButton = true;
      // Import opens the additional values import for the channel configurations currently bound
      // to the channel grid.
      fIoChannelController.BaseGridUC.OnImport += OnImport;
    }

    //---------------------------------------------------------------------------------
    public override bool DoAllowDelete(List<IFentavexBase> entities, out bool showDeleteQuestion)
    {
      // Only the first entity decides the case, so a mixed selection is judged by its first item.
      // An empty list gives null, which matches no type pattern and reaches the default branch,
      // which throws.
      var entity = entities.FirstOrDefault();
      switch (entity)
      {
        case IIoChannel channel:
          return DoAllowDeleteIoChannel(channel, out showDeleteQuestion);

        // Start address rows can never be deleted, and no question is shown for them.
        case IIoTypeStartAddress _:
          showDeleteQuestion = false;
          return false;

        // Rows of any of the three unit kinds follow the base controller's rule.
        case IIoUnitCpu _:
        case IIoUnit _:
        case IIoUnitUtility _:
          return base.DoAllowDelete(entities, out showDeleteQuestion);

        default:
          throw new TechnicalException($"Unhandled entity: {entities.FirstOrDefault()?.GetType()}");
      }
    }

    //---------------------------------------------------------------------------------
    bool DoAllowDeleteIoChannel(IIoChannel channel, out bool showDeleteQuestion)
    {
      // A channel bound to a locked module is refused with a warning before the in-use check runs.
      if (IsDeletingChannelWithLockedModule(channel))
      {
        FormDialog.ShowWarningDialog("Warning_RemoveChannelWithLockedModule".i18n());

        showDeleteQuestion = false;
        return false;
      }

      // For a unit in use, the normal delete question is replaced by a warning: Yes allows the
      // delete without asking again, No blocks it. For an unused unit the delete is allowed and
      // the caller asks its usual question.
      var inUse = channel?.IoUnit.InUse ?? false;
      showDeleteQuestion = !inUse;

      return !inUse || FormDialog.ShowWarningYesNoDialog("Information_AskEditIoUnitInUse".i18n()) == DialogResult.Yes;
    }

    //---------------------------------------------------------------------------------
    bool IsDeletingChannelWithLockedModule(IIoChannel channel)
    {
      // Wraps the single channel in an array. The result is true only when the channel has a
      // module and that module is locked.
      return new[] { channel }.Any(c => c.ModuleIo?.IsLocked ?? false);
    }

    //---------------------------------------------------------------------------------
    void OnImport(object sender, EventArgs e)
    {
      // The grid's current sort order is passed on, together with the channel controller's default
      // sorting callback.
      var baseGridUC = fIoChannelController.BaseGridUC;
      var sorting = fIoChannelController.BaseGridUC.GridView.GetGridViewSortOrder();
      var importExportController =
        new ImportExportAdditionalValuesController(baseGridUC.GridControl.DataSource as IEnumerable<IoChannelConfiguration>, "Caption_ImportAdditionalValues".i18n());
      importExportController.OnGetDefaultSorting += fIoChannelController.OnGetDefaultIoChannelSorting;
      importExportController.SetColumnsSortOrderDictionary(sorting);
      importExportController.ShowImportExportForm();
    }

    //---------------------------------------------------------------------------------
    void IoUnitTabPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
    {
      // Without a MainForm parent there is no dock manager to adjust, so the page change is
      // ignored.
      var panels = (fIoUnits.ParentForm as MainForm)?.ActiveDockManagerDetails.Panels;

      if (panels == null)
        return;

      // The page's first control is the tree view built by GetIoUnitBaseUC, and its Tag carries
      // the unit type.
      var control = (BaseTreeViewUC)e.Page.Controls[0];
      var tag = (IoUnitType)control.Tag;
      // Analog and field-bus pages show the second details panel again if it is hidden and refresh
      // it from the focused view. The utilities page hides that panel instead.
      if (tag is IoUnitType.AnalogIo or IoUnitType.FieldBus)
      {
        if (panels[1].Visibility == DockVisibility.Hidden)
          panels[1].Visibility = fPreviousVisibility;

        var gridView = (control.GridControl.FocusedView as GridView);
        DoOnSelectedRowChanged(gridView);
      }
      else //IoUtilities
      {
        // If the panel is already hidden, returning here keeps fPreviousVisibility from being
        // overwritten with Hidden.
        if (panels[1].Visibility == DockVisibility.Hidden)
          return;

        fPreviousVisibility = panels[1].Visibility;
        panels[1].Visibility = DockVisibility.Hidden;
      }
    }

    //---------------------------------------------------------------------------------
    TabViewUC.TabPage GetTabPageIoUtility()
    {
      // Utility units get no detail levels and no channel handlers; see GetIoUnitBaseUC.
      var ioUnitsUC = GetIoUnitBaseUC<IoUnitUtility>(IoUnitType.IoUtilities);
      var tabPage = new TabViewUC.TabPage
      {
        Name = "Caption_IoUtilities".i18n(),
        Tag = IoUnitType.IoUtilities,
        Control = ioUnitsUC
      };

      return tabPage;
    }

    //---------------------------------------------------------------------------------
    TabViewUC.TabPage GetTabPageIoUnit()
    {
      // The AnalogIo type maps to IoUnit rows.
      var ioUnitsUC = GetIoUnitBaseUC<IoUnit>(IoUnitType.AnalogIo);
      var tabPage = new TabViewUC.TabPage
      {
        Name = "Caption_IoUnits".i18n(),
        Tag = IoUnitType.AnalogIo,
        Control = ioUnitsUC
      };

      return tabPage;
    }

    //---------------------------------------------------------------------------------
    TabViewUC.TabPage GetTabPageIoCPU()
    {
      // The CPU page has the FieldBus type, so it gets both the channel and the start address
      // detail levels.
      var ioUnitsUC = GetIoUnitBaseUC<IoUnitCpu>(IoUnitType.FieldBus);
      var tabPage = new TabViewUC.TabPage
      {
        Name = "Caption_IoCPUs".i18n(),
        Tag = IoUnitType.FieldBus,
        Control = ioUnitsUC
      };

      return tabPage;
    }

    //---------------------------------------------------------------------------------
    internal TabViewUC GetLibraryUC()
    {
      // The library view holds a single tab, for products.
      var tabViewUC = new TabViewUC(new List<TabViewUC.TabPage> { GetTabPageLibraryProducts() })
      {
        Caption = "Caption_LibraryDetail".i18n()
      };

      return tabViewUC;
    }

    //---------------------------------------------------------------------------------
    TabViewUC.TabPage GetTabPageLibraryProducts()
    {
      var tabPage = new TabViewUC.TabPage { Name = "Caption_Products".i18n() };
      // The products grid receives the base controller's delegates before InitDisplay runs.
      var productsUC = fProductsController.GetProductsViewUC();
      SetDelegates(productsUC);
      productsUC.InitDisplay();
      productsUC.MultiSelectMode = false; //Selecting more than one Module library is useless now
      tabPage.Control = productsUC;
      // Tagged for the right-hand side, like the library view that contains it.
      SetTags(productsUC, Position.Right);
      return tabPage;
    }

    //---------------------------------------------------------------------------------
    BaseTreeViewUC GetIoUnitBaseUC<T>(IoUnitType ioUnitType)
    {
      var unitGrid = new BaseTreeViewUC(GuiView.PannelView, DragDropMode.Group);
      SetTags(unitGrid, Position.None);
      // The unit type in Tag tells the tab change and selection handlers which kind of grid raised
      // an event.
      unitGrid.Tag = ioUnitType;

      base.SetDelegates(unitGrid);

      var displayFields = DisplayFieldsBuilder.GetDisplayFieldsIoUnitTypes(ioUnitType);

      // Rows are filtered on exact runtime type equality, so units of any type derived from T are
      // left out. The collection is built in the active company's session from a list of the
      // matching units.
      unitGrid.GridController.Configure(unitGrid, new XPCollection<T>(ActiveCompany.Session, ActiveCompany.IoUnitBases.Where(u => u.GetType() == typeof(T)).ToList()),
        displayFields, GetIoUnitDetails(ioUnitType));

      // These handlers are attached for all three unit kinds.
      unitGrid.OnMainShownEditor += DoMainShownEditor;
      unitGrid.GridController.DoCustomUnboundColumnData += DoManageCustomUnboundColumnData;
      unitGrid.GridController.OnLookupValueXpoChanging += DoFormatValueChanged;
      unitGrid.OnBeforeShowingPopupMenu += DoBeforeShowingPopupMenu;
      unitGrid.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;

      // Utility grids stop here, so they get no add button handling, row click or selection
      // handling, and no channel menu items.
      if (ioUnitType is not (IoUnitType.AnalogIo or IoUnitType.FieldBus))
        return unitGrid;

      unitGrid.OnAddNewObjectButtonPressed += DoOnAddNewObjectButtonPressed;
      unitGrid.GridView.RowClick += GridView_RowClick;
      // ChildViews[0] is the first detail level, the channels. It reports clicks and selections as
      // well, so the channel grid follows channel picks.
      unitGrid.ChildViews[0].RowClick += GridView_RowClick;
      unitGrid.GridView.SelectionChanged += DoOnSelectionChanged;
      unitGrid.ChildViews[0].SelectionChanged += DoOnSelectionChanged;

      var importIoChannels = new BarButtonItem { Caption = "Caption_NewChannels".i18n() };
      importIoChannels.ItemClick += DoAddNewIoChannel;
      var configure = new BarButtonItem { Caption = "Caption_Configure".i18n() };
      configure.ItemClick += DoConfigureIoChannels;
      // Configure starts hidden. DoBeforeShowingPopupMenu shows it only when a channel row is
      // focused in a detail view.
      configure.Visibility = BarItemVisibility.Never;

      unitGrid.AddCustomButtonsToPopupMenu(importIoChannels, configure);

      return unitGrid;
    }

    //---------------------------------------------------------------------------------
    List<DetailType> GetIoUnitDetails(IoUnitType ioUnitType)
    {
      // The channel detail includes the IO_TYPES_AS_STRING unbound column, whose values come from
      // DoManageCustomUnboundColumnData.
      var ioChannels = new DetailType("Caption_Channels".i18n(), "IoChannels", DisplayFieldsBuilder.GetDetailFieldsIoChannels(IO_TYPES_AS_STRING));

      switch (ioUnitType)
      {
        case IoUnitType.AnalogIo:
          return new List<DetailType> { ioChannels };
        // Field-bus units list channels first, so ChildViews[0] is the channel level, then the
        // start addresses.
        case IoUnitType.FieldBus:
          var ioTypeStartAddresses = new DetailType("Caption_IoTypeStartAddresses".i18n(), "IoTypeStartAddresses",
            DisplayFieldsBuilder.GetDetailFieldsIoStartAddresses());
          return new List<DetailType> { ioChannels, ioTypeStartAddresses };
        // Utilities and any other type get no detail levels.
        default:
          return new List<DetailType>();
      }
    }

    //---------------------------------------------------------------------------------
    void DoOnAddNewObjectButtonPressed(object sender, AddNewObjectButtonPressedEventArgs e)
    {
      // Only the add button of a detail view creates channels. In the master view Handled stays
      // false, so the grid's own add behaviour runs.
      if (!e.GridView.IsDetailView)
        return;

      AddNewIoChannel();
      e.Handled = true;
    }

    //---------------------------------------------------------------------------------
    void DoAddNewIoChannel(object sender, ItemClickEventArgs e)
    {
      AddNewIoChannel();
    }

    //---------------------------------------------------------------------------------
    void AddNewIoChannel()
    {
      // Commits when the dialog ended with OK. Otherwise it cancels all pending changes in the
      // data layer.
      if (DoAddAndConfigureIoChannels(true))
        BusinessServices.Data.CommitAll();
      else
        BusinessServices.Data.CancelAll();
    }

    //---------------------------------------------------------------------------------
    IoUnit GetIoUnitFromGridView(GridView gridView)
    {
      // In the master view the focused row is the unit itself. In a detail view the focused
      // channel's unit is used, and if the row is itself a unit, that unit is used. Any other row,
      // such as a start address, yields null.
      if (!gridView.IsDetailView)
        return gridView.GetFocusedRow() as IoUnit;

      return (gridView.GetFocusedRow() as IoChannel)?.IoUnit ?? (gridView.GetFocusedRow() as IoUnit);
    }

    //---------------------------------------------------------------------------------
    void DoBeforeShowingPopupMenu(object sender, BeforeShowingPopupMenuEventArgs e)
    {
      // Master view: every custom item is shown except Configure. Detail view with a channel
      // focused: the custom items are hidden except Configure. Detail view on any other row: the
      // menu is cancelled.
      var barVisibility = BarItemVisibility.Always;

      var isDetail = false;
      if (e.GridView.IsDetailView)
      {
        isDetail = e.GridView.GetFocusedRow() is IoChannel;
        if (!isDetail)
          e.Cancel = true;
        else
          barVisibility = BarItemVisibility.Never;
      }

      foreach (BarButtonItemLink barLink in e.PopupMenu.ItemLinks)
      {
        // Items whose captions end in New or Delete keep their own visibility.
        if (barLink.Caption.EndsWith("New") || barLink.Caption.EndsWith("Delete"))
          continue;

        // Configure is matched by its translated caption, the same one it gets in GetIoUnitBaseUC.
        barLink.Item.Visibility = barLink.Caption == "Caption_Configure".i18n()
          ? (isDetail ? BarItemVisibility.Always : BarItemVisibility.Never)
          : barVisibility;
      }
    }

    //---------------------------------------------------------------------------------
    void DoConfigureIoChannels(object sender, EventArgs e)
    {
      // Changes made through Configure are committed inside the OK handler, so the returned result
      // is not used here.
      DoAddAndConfigureIoChannels(false);
    }

    //---------------------------------------------------------------------------------
    bool DoAddAndConfigureIoChannels(bool addNewChannels)
    {
      // With no I/O types there is nothing to pick, so the user is told and false is returned,
      // which makes AddNewIoChannel cancel.
      if (fIoTypes.Count == 0)
      {
        FormDialog.ShowInformationDialog("Error_IoTypesAreNeededToCreateIoChannels".i18n());
        return false;
      }

      // The grid of the selected tab. Only the analog and field-bus tabs have the channel actions
      // that lead here.
      var gridTreeList = (BaseTreeViewUC)fIoUnits.TabPages[fIoUnits.SelectedPageIndex].Control;

      // Pending grid edits are saved first, and a failed save stops the action.
      if (!gridTreeList.SaveModifications())
        return false;

      // When no unit can be resolved from the focused row, for example a start address row, the
      // action stops.
      var ioUnit = GetIoUnitFromGridView(gridTreeList.GridControl.FocusedView as GridView);
      if (ioUnit == null)
        return false;

      // Editing a unit in use needs an explicit Yes.
      if (ioUnit.InUse && FormDialog.ShowWarningYesNoDialog("Information_AskEditIoUnitInUse".i18n()) != DialogResult.Yes)
        return false;

      using var form = new BaseOKCancelForm(TmForms.ConfigureIoChannelForm);

      form.Caption = "Caption_AddAndConfigureIoChannels".i18n();
      // Validation and the actual changes happen in the OK handler, which reports problems by
      // setting the event message.
      form.OkButtonPressed += ConfigIoChannelsForm_OkButtonPressed;

      IoChannel firstChannel = null;
      // When configuring, the first selected channel is passed to the control as its starting
      // channel. When adding, none is passed.
      if (!addNewChannels)
      {
        var channels = gridTreeList.GetSelectedRecords().Cast<IoChannel>().ToList();
        if (channels.Any())
          firstChannel = channels.First();
      }

      var ucConfigIoChannels = new ConfigIoChannelUC(fIoTypes, addNewChannels, firstChannel) { Dock = DockStyle.Fill };
      form.AddUserControl(ucConfigIoChannels);

      // True only when the dialog closed with OK.
      return form.ShowDialog() == DialogResult.OK;
    }

    //---------------------------------------------------------------------------------
    void ConfigIoChannelsForm_OkButtonPressed(object sender, App.MessageEventArgs e)
    {
      // Ignores events that do not come from a form whose first content control is the channel
      // configuration control.
      if (sender is not BaseOKCancelForm form ||
        form.ContentPanel.Controls[0] is not ConfigIoChannelUC ioChannelConfig)
        return;

      // At least one type entry is required, and the error text goes back to the form through the
      // message.
      if (!ioChannelConfig.IoChannelConfigurationDto.Any())
      {
        e.Message = "Error_MinimumOneIoTypeIsNeededPerIoChannel".i18n();
        return;
      }

      var gridTreeList = (BaseTreeViewUC)fIoUnits.TabPages[fIoUnits.SelectedPageIndex].Control;
      var gridView = (GridView)gridTreeList.GridControl.FocusedView;

      // Adding: creates Ammount channels on the focused unit with the chosen configurations.
      // Committing is left to AddNewIoChannel once the dialog returns OK.
      if (ioChannelConfig.AddingNewIoChannels)
      {
        var ioUnit = GetIoUnitFromGridView(gridView);

        ioUnit.AddIoChannels(ioChannelConfig.Ammount, ioChannelConfig.IoChannelConfigurationDto);

        fIoChannelController.UpdateIoChannelConfigurationUC(new List<IoUnit> { ioUnit });
      }
      else
      {
        // Configuring: the chosen configurations are removed from each selected channel.
        var channels = gridTreeList.GetSelectedRecords().Cast<IoChannel>().ToList();

        if (channels == null)
          return;// nothing to do

        // Refused when a selected channel on a locked module currently uses one of the listed
        // pairs of type and signal type.
        if (IsRemovingLockedModule(channels, ioChannelConfig.IoChannelConfigurationDto))
        {
          FormDialog.ShowWarningDialog("Warning_RemoveLockedModuleFromChannel".i18n());
          return;
        }

        // If any channel still uses one of these configurations, the user must confirm with OK
        // before anything is removed.
        if (channels.Any(channel => channel.HasIoChannelConfigurationInUse(ioChannelConfig.IoChannelConfigurationDto))
          && FormDialog.ShowWarningCancelableDialog("Remove_IOChannelConfigurations".i18n()) != DialogResult.OK)
          return;

        foreach (var channel in channels)
        {
          channel.RemoveIoChannelConfiguration(ioChannelConfig.IoChannelConfigurationDto);
        }

        // Committed here directly, because DoConfigureIoChannels does not use the dialog result.
        BusinessServices.Data.CommitAll();

        // The selected rows are refreshed so their type string column shows the reduced
        // configurations.
        foreach (var iRow in gridView.GetSelectedRows())
        {
          gridView.RefreshRow(iRow);
        }

        fIoChannelController.UpdateIoChannelConfigurationUC(channels);
      }
    }

    //---------------------------------------------------------------------------------
    bool IsRemovingLockedModule(List<IoChannel> ioChannels, List<IoChannelConfigurationDto> dtos)
    {
      // Each channel becomes a one-item sequence that is kept only when its module is locked. The
      // result is true at the first locked channel whose selected I/O type and signal type both
      // equal one DTO's pair. For example, a locked channel with type A and signal S, together
      // with a DTO (A, S), gives true; an unlocked channel never counts.
      var result = false;
      foreach (var channels in ioChannels.Select(c => new[] { c }.Where(dc => dc.ModuleIo?.IsLocked ?? false)))
      {
        result = channels.Any(c => dtos.Any(d => d.IoType == c.SelectedIoType && d.IoSignalType == c.SelectedIoSignalType));
        if (result)
          break;
      }

      return result;
    }

    //---------------------------------------------------------------------------------
    void GridView_RowClick(object sender, RowClickEventArgs e)
    {
      // The flag is only reset here.
      if (fIsSelectionChanged)
      {
        fIsSelectionChanged = false;
      }

      // Row clicks refresh the channel grid even when the selection itself has not changed.
      DoOnSelectedRowChanged(sender as GridView);
    }

    //---------------------------------------------------------------------------------
    void DoOnSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
      //set fIsSelectionChanged true before calling OnSelectedRowChanged
      fIsSelectionChanged = true;

      // Selection changes in the master view or the channel view refresh the channel grid.
      DoOnSelectedRowChanged(sender as GridView);
    }

    //---------------------------------------------------------------------------------
    void DoOnSelectedRowChanged(GridView gridView)
    {
      // The tree view hosting the grid carries the unit type, and utility grids are ignored.
      var ioUnitType = (IoUnitType)((BaseTreeViewUC)gridView.GridControl.Parent).Tag;

      if (ioUnitType is not (IoUnitType.AnalogIo or IoUnitType.FieldBus))
        return;

      List<IoChannel> channels;
      // In a detail view the selected rows go to the channel grid as channels, and any row that is
      // not a channel becomes a null entry.
      if (gridView.IsDetailView)
      {
        channels = gridView.GetSelectedRows().Select(rowHandle => gridView.GetRow(rowHandle) as IoChannel).ToList();
        fIoChannelController.UpdateIoChannelConfigurationUC(channels);
        return;
      }

      // In the master view the selected rows are passed as units instead.
      var ioUnits = gridView.GetSelectedRows().Select(rowHandle => gridView.GetRow(rowHandle) as IoUnit).ToList();
      fIoChannelController.UpdateIoChannelConfigurationUC(ioUnits);
    }

    //---------------------------------------------------------------------------------
    void DoManageCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
    {
      // Only supplies values; values written back from the grid are ignored.
      if (!e.IsGetData)
        return;

      if (e.Column.FieldName == "Used")
      {
        // The unit's in-use flag is shown as a sign through GridHelper.
        var inUse = ((IoUnitBase)e.Row).InUse;
        GridHelper.SetInUseSign(e, "Used", inUse);
      }

      // The channel type column shows the channel's signal types joined into one string.
      if (e.Column.FieldName == IO_TYPES_AS_STRING && e.Row is IoChannel channel)
      {
        e.Value = channel.GetIoSignalTypesAsString();
      }
    }

    //---------------------------------------------------------------------------------
    bool DoFormatValueChanged(IFentavexBase fentavexBase, object editValue, EventArgs e, GridView gv)
    {
      // Handles lookup changes only for IoUnit rows and returns false for all other rows.
      if (fentavexBase is not IoUnit ioUnit)
        return false;

      // An edit value that is not an IoFormat clears the unit's format.
      ioUnit.IoFormat = editValue as IoFormat;

      return true;
    }

    //---------------------------------------------------------------------------------
    void DoMainShownEditor(object sender, EventArgs e)
    {
      if (sender is not GridView gridView) return;

      // Acts only when the lookup editor of the IoFormat! column opens.
      if (gridView.FocusedColumn.FieldName != "IoFormat!" || gridView.ActiveEditor is not LookUpEdit lookUpEdit)
        return;

      var signal = (gridView.GetRow(gridView.FocusedRowHandle) as IoUnit)?.IoFormat;

      // The formats are loaded again each time the editor opens.
      XPCollection<IoFormat> dataSource = IoFormat.LoadAll();
      // The filter is built from the current format's Oid and Enabled flag, or from 0 and true
      // when the unit has no format.
      dataSource.Filter = signal != null
        ? GridHelper.GetOnlyEnabledFilterCriteria(signal.Oid, signal.Enabled)
        : GridHelper.GetOnlyEnabledFilterCriteria(0, true);

      lookUpEdit.Properties.DataSource = dataSource;
    }

    //---------------------------------------------------------------------------------
    void DoDeleteProduct(object sender, ButtonPressedEventArgs e)
    {
      // The button's grandparent is taken as the unit tree view. When the focused unit has a
      // product, that link is removed, the editor is cleared and everything is saved.
      var ioUnit = ((sender as ButtonEdit).Parent.Parent as BaseTreeViewUC)?.GetFocusedRecord() as IoUnitBase;
      if (ioUnit == null || ioUnit.Product == null)
        return;

      BusinessServices.Linker.UnLink(ioUnit, ioUnit.Product);
      ((ButtonEdit)sender).EditValue = null;
      DoSaveAll();
    }

    //---------------------------------------------------------------------------------
    public override void DoAddBase(IFentavexBase fentavexObject)
    {
      // Only I/O unit objects are added to the company's collection; other objects are ignored.
      if (fentavexObject is IoUnitBase ioUnitBase)
        ActiveCompany.IoUnitBases.Add(ioUnitBase);
    }

    //---------------------------------------------------------------------------------
    public override void DoCopy(IFentavexBase source, IFentavexBase destination)
    {
      ((IoUnitBase)source).Copy(destination as ICopyable);
    }

    //---------------------------------------------------------------------------------
    protected internal override void ReloadData()
    {
      // Reloading rebuilds every tab and both right-hand controls from scratch.
      BuildForm();
    }

    //_________________________________________________________________________________
    #region IMultiDragDrop

    //---------------------------------------------------------------------------------
    public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
    {
      // Drops without a target or without sources are rejected.
      if (e.Target == null || e.XpoSources.Count == 0)
        return false;

      // Only the first source decides: a product may be dropped only onto an I/O module library.
      // Other sources dropped on a channel are checked against that channel's unit.
      if (e.XpoSources.FirstOrDefault() is Product)
        return e.Target is IoModuleLibrary ioModuleLibrary && BusinessServices.Linker.Accepts(ioModuleLibrary, e.XpoSources.FirstOrDefault() as ILinked);

      return e.Target is IoChannel ioChannel && BusinessServices.Linker.Accepts(ioChannel.IoUnit, e.XpoSources);
    }

    //---------------------------------------------------------------------------------
    protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
    {
      // For a product dropped on a library, the single link result is wrapped and OfType drops a
      // null result. For sources dropped on a channel, the sources are linked to its unit at the
      // channel's SequenceNumber plus one, so a channel at 3 gives position 4.
      if (e.XpoSources.FirstOrDefault() is Product && e.Target is IoModuleLibrary ioModuleLibrary)
        e.LinkedItems = new List<ILinked> { BusinessServices.Linker.Link(ioModuleLibrary, e.XpoSources.FirstOrDefault() as ILinked) }.OfType<ILinked>().ToList();
      else if (e.Target is IoChannel ioChannel)
        e.LinkedItems = BusinessServices.Linker.Link(ioChannel.IoUnit, e.XpoSources, ioChannel.SequenceNumber + 1);

      // Saves even when neither branch matched.
      DoSaveAll();
    }
    #endregion
  }
}
