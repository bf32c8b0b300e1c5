using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Engineering;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.UserControls.ToolTip;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Extensions;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// UI controller for the Engineering TabPage. Provides a TabControl,
    ///  an Attribute Filter view, a Settings view and an Information view.
    /// </summary>
    internal sealed partial class EngineeringProjectController : BaseController, IEngineeringProjectController
    {
        #region ************************ private fields and properties **********************************************

        private IEngineeringUC fEngineeringUC;
        private EngineeringSettingsUC fEngineeringSettingsUC;
        private InformationDetailViewUC fInformationUC;
        private BaseTreeViewUC fAttributeFilterUC;
        private IEnumerable<AttributeFilter> fAttributeFilterCollection;

        private readonly IEngineeringTabViewController fEngineeringTabViewController;
        private readonly IToggleValueSetContextMenuExtender fToggleValueSetContextMenuExtender;
        private readonly IEngineeringDisplayFieldsBuilder fEngineeringDisplayFieldsBuilder;

        private bool fAttributeFiltersReloading;

        /// <summary>
        /// Initializes a new instance of the Engineering controller.
        /// </summary>
        public EngineeringProjectController() : base(GuiView.Engineering)
        {
            fToggleValueSetContextMenuExtender = ServiceLocator.Get<IToggleValueSetContextMenuExtender>();
            fEngineeringDisplayFieldsBuilder = ServiceLocator.Get<IEngineeringDisplayFieldsBuilder>();
            fEngineeringTabViewController = ServiceLocator.Get<IEngineeringTabViewController>();
        }

        /// <summary>
        /// Resolved from the container on first use and reused afterwards.
        /// </summary>
        private IAttributeService fAttributeService;
        
        private IAttributeService AttributeService => fAttributeService ?? (fAttributeService = ServiceLocator.Get<IAttributeService>());

        private ModuleType ActiveModuleType => ActiveTabPageController.ModuleType;

        private AttributeFilter SelectedAttributeFilter { get; set; }

        private IEngineeringTabPageController ActiveTabPageController => fEngineeringTabViewController.ActiveTabPageController;

        private IBaseGridUC ActiveView => fEngineeringUC.ActiveView;

        #endregion

        #region ************************ IEngineeringProjectController Members **************

        /// <summary>
        /// Build the entire Form.
        /// </summary>
        public void BuildForm()
        {
            using (var performanceLogger = new PerformanceLogger(this, "BuildForm"))
            {
                performanceLogger.Start();

                // Order matters. The tab view must exist before the context menu extends this UC
                // and before the filter view reads ActiveModuleType from the active tab page.
                InitEngineeringUC();
                InitEngineeringSettingsUC();
                InitContextMenu();
                InitAttributeFiltersView();
                InitInformationUC();

                // User settings are applied before RefreshData so the first page load already uses
                // the restored filter and row setting.
                InitiateViewByUserSettings();
                RefreshData();

                performanceLogger.Stop();
            }
        }

        /// <summary>
        /// Refresh all open Views for this ContextControl.
        /// </summary>
        public void RefreshData()
        {
            // The cache is cleared first so the reload reads fresh data instead of cached rows.
            fEngineeringTabViewController.ClearDataCache();

            ReloadActiveTabPage();
            DoViewChanged(fEngineeringUC, fEngineeringSettingsUC, fAttributeFilterUC, fInformationUC);
        }

        #endregion

        #region ************************ private methodes ***********************************************************

        /// <summary>
        /// Create a new Attribute Filter UC and init its data.
        /// </summary>
        private void InitAttributeFiltersView()
        {
            fAttributeFilterUC = new BaseTreeViewUC(GuiView.Engineering, DragDropMode.ReceivedTarget, Position.CentralUpper)
            {
                MultiSelectMode = false,
                Caption = _("Caption_AttributeFilters")
            };

            // The full collection is kept so a tab change can refilter it by module type without
            // querying the service again.
            fAttributeFilterCollection = AttributeService.GetBasicAttributeFilters();
            var gridFields = fEngineeringDisplayFieldsBuilder.GetDisplayFieldsLibraryFilterAttributes();
            var detailTypes = fEngineeringDisplayFieldsBuilder.GetAttributeFilterDetails();

            // Only filters whose SelectedModuleTypes contain the active module type are shown.
            // ReloadAttributeFilters uses the same predicate.
            fAttributeFilterUC.GridController.Configure(fAttributeFilterUC,
                fAttributeFilterCollection.Where(x => x.SelectedModuleTypes.Contains(ActiveModuleType)),
                gridFields, detailTypes);

            fAttributeFilterUC.RowChanged += DoOnAttributeFilterChange;
            fAttributeFilterUC.OnRowRefocused += AttributeFilterOnRowRefocused;
            fAttributeFilterUC.GridControl.ToolTipController.GetActiveObjectInfo += DoToolTipController_GetActiveObjectInfo;
            fAttributeFilterUC.BeforeLoadUserControl += BeforeLoadUserControl_AttributeFilter;
            fAttributeFilterUC.AfterLoadUserControl += AfterLoadUserControl_AttributeFilter;
            fAttributeFilterUC.AllowDrop = true;

            SetTags(fAttributeFilterUC, fAttributeFilterUC.Position);
            SetDelegates(fAttributeFilterUC);
        }

        /// <summary>
        /// Init the Engineering View UI according to the settings of the user.
        /// </summary>
        private void InitiateViewByUserSettings()
        {
            SetSettingsCheckboxesFromUserSetting();
            SetAttributeFilterFromUserSetting();
        }

        /// <summary>
        /// Creates the Engineering View and sets its tabpages.
        /// </summary>
        private void InitEngineeringUC()
        {
            fEngineeringUC = UserControlBuilder.BuildEngineeringUC();
            SetTags(fEngineeringUC, fEngineeringUC.Position);
            fEngineeringUC.TabPagesControl = InitTabPages();

            SetEvents(fEngineeringUC);
        }

        /// <summary>
        /// Set Events for the given EngineeringUC.
        /// </summary>
        /// <param name="engineeringUC"></param>
        private void SetEvents(IEngineeringUC engineeringUC)
        {
            engineeringUC.ActiveView.GridView.ValidatingEditor += OnValidatingEditor;
            engineeringUC.ImportExportAttributes += ManageImportExportAttributes;
        }

        /// <summary>
        /// Init the context menu extender for the Engineering UC.
        /// </summary>
        void InitContextMenu()
        {
            fToggleValueSetContextMenuExtender.ExtendUC(fEngineeringUC);
            fToggleValueSetContextMenuExtender.ValueSetActivated += RefreshRelatedAttributes;
        }

        /// <summary>
        /// Refreshes attribute values in the grid which are related to the given module.
        /// </summary>
        /// <param name="module">The module</param>
        private void RefreshRelatedAttributes(IModuleBase module)
        {
            // Only attributes that are the source of their own relation are refreshed. The grid
            // may refresh once per such attribute.
            foreach (var attribute in module.Attributes.Where(a => a.HasRelation && a.AttributeRelation.SourceAttribute != null && a.AttributeRelation.SourceAttribute.GlobalId == a.GlobalId))
            {
                RefreshRelatedAttributes(attribute);
            }
        }

        /// <summary>
        /// Refreshes the grid if an attribute value has changed.
        /// </summary>
        /// <param name="attribute"></param>
        private void RefreshRelatedAttributes(IAttributeBase attribute)
        {
            // The grid is redrawn only when the service reports that the value list changed.
            if (!AttributeService.RefreshValueListAttribute(attribute)) return;

            ActiveView.GridView.RefreshData();
        }

        /// <summary>
        /// true, if all columns of an engineering tab page are to be shown.
        /// </summary>
        private bool ShowAllColumns => fEngineeringSettingsUC.ShowAllColumns;

        /// <summary>
        /// true, if all rows of an engineering tab page are to be shown.
        /// </summary>
        private bool ShowAllRows => fEngineeringSettingsUC.ShowAllRows;

        /// <summary>
        /// Create a new EngineeringSettings UC.
        /// </summary>
        private void InitEngineeringSettingsUC()
        {
            fEngineeringSettingsUC = new EngineeringSettingsUC();

            SetTags(fEngineeringSettingsUC, Position.CentralUpper);
            fEngineeringSettingsUC.OnValueChanged += EngineeringSettings_ValueChanged;
        }

        /// <summary>
        /// If any value changes on UserControl EngineeringSettingsUC, update all 
        /// accordingly bound fields.
        /// </summary>
        /// <param name="sender">sender of the event</param>
        /// <param name="e">additional parameters</param>
        private void EngineeringSettings_ValueChanged(object sender, EventArgs e)
        {
            // Settings are persisted only once the settings UC is loaded, so values set during
            // initialization are not written back. The page is reloaded either way.
            if (fEngineeringSettingsUC.IsLoaded)
            {
                BusinessServices.UserSetting.Set(DefaultUserSettingKeys.SelectedEngineeringShowAllColumnsKey, ShowAllColumns.ToString());

                BusinessServices.UserSetting.Set(DefaultUserSettingKeys.SelectedEngineeringShowAllRowsKey, ShowAllRows.ToString());
            }

            ReloadActiveTabPage();
        }

        /// <summary>
        /// Inits the tabpages and returns tabviewuc.
        /// </summary>
        private ITabViewUC InitTabPages()
        {
            // LoggedIn always opens tab 0 and Projects tab 1. Other menu items reopen the stored
            // tab, raised to at least 2. For example, a stored 0 or 1 becomes 2, and a stored 4
            // stays 4.
            var tabIndex = MenuItem == MenuItemType.LoggedIn ? 0 : MenuItem == MenuItemType.Projects ? 1 : (UserSettingTabPageIndex < 2 ? 2 : UserSettingTabPageIndex);
            var tabView = fEngineeringTabViewController.CreateTabView(tabIndex);

            fEngineeringTabViewController.OnSelectedPageChanged -= EngineeringTabViewController_OnSelectedPageChanged;
            fEngineeringTabViewController.OnSelectedPageChanged += EngineeringTabViewController_OnSelectedPageChanged;

            return tabView;
        }

        /// <summary>
        /// Index of the engineering tab page stored in the user settings.
        /// </summary>
        private int UserSettingTabPageIndex => BusinessServices.UserSetting.GetValue<int>(DefaultUserSettingKeys.SelectedEngineeringTab, 0);

        /// <summary>
        /// Event handler for OnSelectedPageChanged.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EngineeringTabViewController_OnSelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            ReloadAttributeFilters();
            ReloadActiveTabPage();
        }

        /// <summary>
        /// Reloads the engineering tab page and keeps the current attribute filter selected
        /// </summary>
        private void ReloadAttributeFilters()
        {
            try
            {
                // While the flag is set, DoOnAttributeFilterChange still updates
                // SelectedAttributeFilter but skips saving the setting and reloading the page. The
                // caller reloads the page right after this method returns.
                fAttributeFiltersReloading = true;
                var selectedAttributeFilter = SelectedAttributeFilter;
                fAttributeFilterUC.GridControl.BeginUpdate();

                var filterBindings = fAttributeFilterCollection.Where(x => x.SelectedModuleTypes.Contains(ActiveModuleType)).ToList();
                fAttributeFilterUC.GridControl.DataSource = filterBindings;

                if (filterBindings.Contains(selectedAttributeFilter))
                    fAttributeFilterUC.SetActiveRow(selectedAttributeFilter);
                else
                {
                    // The previous filter is not among the rows for the new module type, or none
                    // was selected. The flag is cleared first so the row change raised here is
                    // handled fully: the first filter is stored in the user settings and the page
                    // is reloaded.
                    fAttributeFiltersReloading = false;
                    fAttributeFilterUC.SetFirstRowActive();
                }
            }
            finally
            {
                fAttributeFilterUC.GridControl.EndUpdate();
                // Reset in finally so an exception while rebinding cannot leave the change handler
                // silenced for good.
                fAttributeFiltersReloading = false;
            }
        }

        /// <summary>
        /// Reloads the engineering tab page with the given settings.
        /// </summary>
        private void ReloadActiveTabPage()
        {
            // Detached while the page reloads so rebinding does not update the memo on every focus
            // change. Removing before adding also keeps repeated reloads from attaching the
            // handler twice. The memo is set once afterwards.
            ActiveView.GridView.FocusedRowChanged -= EngineeringGridView_FocusedRowChanged;

            fEngineeringTabViewController.ReloadActiveTabPage(SelectedAttributeFilter, ShowAllColumns, ShowAllRows);

            ActiveView.GridView.FocusedRowChanged += EngineeringGridView_FocusedRowChanged;

            SetMemoDescription();
        }

        #region Event-Handler

        /// <summary>
        /// Sets the MemoDescription of the InformationUC when the focused row changes
        /// </summary>
        private void EngineeringGridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            SetMemoDescription();
        }

        /// <summary>
        /// Manages the import export of the attributes.
        /// </summary>
        private void ManageImportExportAttributes()
        {
            if (ActiveView == null) return;

            // An empty grid, or a first row that is not an EngineeringWrapper, stops the
            // import/export with a localized FunctionalException.
            if (!(ActiveView.GridView.GetRow(0) is EngineeringWrapper))
            {
                throw new FunctionalException(_("Error_ImportNoData"));
            }

            var visibleRows = ActiveTabPageController.GetVisibleRows();
            var controller = new ImportExportOld.ImportExportEngineeringController(visibleRows, ActiveModuleType, SelectedAttributeFilter,
                fEngineeringSettingsUC.ShowAllRows, fEngineeringSettingsUC.ShowAllColumns);

            // register events:
            controller.OnGetCustomColumnData += ActiveTabPageController.DoManageCustomUnboundColumnData;
            controller.OnGetDtoCellValueType += ActiveTabPageController.GetCellValueAttributeType;
            controller.OnGetRowCellStyle += ActiveTabPageController.DoManageRowCellSetStyleEvent;
            // After an import the page is reloaded so the grid shows the imported values.
            controller.OnAfterImport += ReloadActiveTabPage;

            controller.ShowImportExportForm();
        }

        /// <summary>
        /// Sets the SettingsCheckBoxes according to the user settings stored in the property values.
        /// </summary>
        private void SetSettingsCheckboxesFromUserSetting()
        {
            // Detached so that restoring the stored value neither writes the setting back nor
            // reloads the page. BuildForm reloads afterwards.
            fEngineeringSettingsUC.OnValueChanged -= EngineeringSettings_ValueChanged;

            var selectedShowAllRows = BusinessServices.UserSetting.Get(DefaultUserSettingKeys.SelectedEngineeringShowAllRowsKey);

            // Only ShowAllRows is read here. Convert.ToBoolean accepts "True"/"False" in any case,
            // as written by bool.ToString(), and throws FormatException for other text.
            if (selectedShowAllRows.IsNotNullOrEmpty())
                fEngineeringSettingsUC.ShowAllRows = Convert.ToBoolean(selectedShowAllRows);

            fEngineeringSettingsUC.OnValueChanged += EngineeringSettings_ValueChanged;
        }

        /// <summary>
        /// Look for <param name="attributeName"/> in <param name="module"/>.
        ///  Engineering often displays "Unbound" columns. Those columns will be 
        ///  prefixed with this information.
        /// </summary>
        /// <param name="module">containing attributes see <see cref="IModuleBase.Attributes"/></param>
        /// <param name="attributeName">name of the column displayed in the GridControl</param>
        /// <returns></returns>
        private IAttributeBase GetAttributeFromModule(IModuleBase module, string attributeName)
        {
            // Only unbound columns map to attributes. For example, "Unbound_Length" looks up
            // "Length" ignoring case; attributes that are missing or not Selected give null, so no
            // tooltip is shown.
            if (!attributeName.StartsWith("Unbound_"))
                return null;

            attributeName = attributeName.Remove(0, "Unbound_".Length);

            var attribute = module?.Attributes.FirstOrDefault(x => x.Name.EqualIgnoreCase(attributeName));

            return attribute == null || !attribute.Selected
                ? null
                : attribute;
        }

        #endregion Event-Handler

        /// <summary>
        /// Init the Information UC with the default settings.
        /// </summary>
        private void InitInformationUC()
        {
            fInformationUC = new InformationDetailViewUC(true);
            SetTags(fInformationUC, Position.CentralLower);
        }

        /// <summary>
        /// Sets the MemoDescription of the InformationUC to the textContent of the focused MemoAttribute
        /// </summary>
        private void SetMemoDescription()
        {
            // Does nothing until InitInformationUC has created the information view.
            fInformationUC?.SetMemoData(ActiveView.GetFocusedRecord<EngineeringWrapper>());
        }

        /// <summary>
        /// Event handler invoked, if the current attribute filter changes.
        /// </summary>
        /// <param name="sender">the AttributeFilterUC that invoked the event</param>
        /// <param name="fentavexObject">Attribute filter that has been selected</param>
        private void DoOnAttributeFilterChange(object sender, IFentavexBase fentavexObject)
        {
            var oldAttributeFilter = SelectedAttributeFilter;
            SelectedAttributeFilter = GetActiveAttributeFilter();

            // A focused record that is neither a filter nor a filter link keeps the previous
            // selection. Nothing is saved or reloaded.
            if (SelectedAttributeFilter == null)
            {
                SelectedAttributeFilter = oldAttributeFilter;
                return;
            }

            if (fAttributeFiltersReloading)
                return;

            if (SelectedAttributeFilter != null && oldAttributeFilter != SelectedAttributeFilter)
            {
                // first save the users settings, so that after "ReloadData" they are still in place.
                if (fAttributeFilterUC.IsLoaded)
                {
                    BusinessServices.UserSetting.Set(GetAttributeFilterUserSettingKey(), (SelectedAttributeFilter as FentavexOid).GlobalId.ToString());
                }

                ReloadActiveTabPage();
            }

            // Runs after any reload so the column is looked up in the view that is now shown.
            if (fentavexObject is AttributeFilterLink filterLink)
            {
                SetFocusOnAttributeInActiveView(filterLink);
            }
        }

        /// <summary>
        /// Gets the selected attribute filter or null.
        /// </summary>
        /// <returns></returns>
        private AttributeFilter GetActiveAttributeFilter()
        {
            switch (fAttributeFilterUC.GetFocusedRecord())
            {
                case AttributeFilter attributeFilter:
                    return attributeFilter;
                case AttributeFilterLink attributeFilterLink:
                    return attributeFilterLink.AttributeFilter;
            }

            return null;
        }

        /// <summary>
        /// Event handler invoked, if a the focus of the filter link in change.
        /// </summary>
        /// <param name="sender">the AttributeFilterUC that invoked the event</param>
        /// <param name="fentavexObject">Attribute filter that has been selected</param>
        private void AttributeFilterOnRowRefocused(GridView sender, IFentavexBase fentavexObject)
        {
            SetFocusOnAttributeInActiveView(fentavexObject as AttributeFilterLink);
        }

        /// <summary>
        /// Set's the focus in active view on the column which belongs to the given attribute filter link.
        /// </summary>
        /// <param name="filterLink">The attribute filter link which attribute should be focused in active view.</param>
        private void SetFocusOnAttributeInActiveView(AttributeFilterLink filterLink)
        {
            if (filterLink == null)
                return;

            // The column name uses the same "Unbound_" prefix that GetAttributeFromModule strips.
            // If the attribute has no column in the current view, focus stays unchanged.
            var column = ActiveView.GridView.Columns["Unbound_" + filterLink.Attribute.Name];
            if (column == null)
                return;

            // The column is set as focused before the grid takes focus and scrolls, so
            // MakeColumnVisible scrolls to the new column.
            ActiveView.GridView.FocusedColumn = column;

            ActiveView.GridView.Focus();
            ActiveView.GridView.MakeColumnVisible(ActiveView.GridView.FocusedColumn);
        }

        /// <summary>
        /// Creates the tooltip of a attribute per row.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void DoToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // the attribute display name is not shown if date/time values exceed their default length,
            // e.g. LastEditDate = 12/31/2016 10:33:34 AM / timestamp = 1483154014
            // workaround is to increase the ToolTipDuration to e.g. 15s
            if (!(e.SelectedControl is DevExpress.XtraGrid.GridControl grid) ||
                !(grid.GetViewAt(e.ControlMousePosition) is GridView view)) return;

            GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);

            // Tooltips appear only over data cells, not over headers, group rows or empty space.
            if (hitInfo.HitTest != GridHitTest.RowCell) return;

            object tooltip;
            var row = view.GetRow(hitInfo.RowHandle);
            switch (row)
            {
                case AttributeFilter filter:
                    tooltip = filter.Description;
                    // The id joins the row handle and the field name, so each cell gets its own
                    // tooltip. For example, row 3 and field "Name" give "3Name".
                    e.Info = new ToolTipControlInfo(hitInfo.RowHandle + hitInfo.Column.FieldName, tooltip as string);
                    break;
                case IModuleBase module:
                    grid.ToolTipController.SetToolTipDuration(15);

                    var attribute = GetAttributeFromModule(module, hitInfo.Column.FieldName);
                    if (attribute != null)
                    {
                        string id = hitInfo.RowHandle + hitInfo.Column.FieldName;
                        var presenter = new GuiToolTipPresenter();
                        e.Info = presenter.GetToolTipControlInfo(id, attribute);
                    }
                    break;
            }
        }

        /// <summary>
        /// Prepare the loading of a user control by de-registering the event handler.
        /// </summary>
        /// <param name="sender">The FilterUC to save.</param>
        /// <param name="e">additional parameters</param>
        private void BeforeLoadUserControl_AttributeFilter(object sender, EventArgs e)
        {
            // RowChanged is detached while the filter UC loads so that filling its rows does not
            // save settings or reload the page. AfterLoadUserControl_AttributeFilter reattaches
            // it.
            fAttributeFilterUC.RowChanged -= DoOnAttributeFilterChange;
        }

        /// <summary>
        /// Re-set's the EventHandler of the FilterUC
        /// </summary>
        /// <param name="sender">sender object, a BaseTreeUC from type attributefilter</param>
        /// <param name="e">additional parameters</param>
        private void AfterLoadUserControl_AttributeFilter(object sender, EventArgs e)
        {
            fAttributeFilterUC.RowChanged += DoOnAttributeFilterChange;

            // After loading, the stored filter is applied again, or the first row if none is
            // stored.
            SetAttributeFilterFromUserSetting();
        }

        /// <summary>
        /// Sets the attribute filter from user setting.
        /// </summary>
        private void SetAttributeFilterFromUserSetting()
        {
            var selectedAttributeFilter = BusinessServices.UserSetting.Get(GetAttributeFilterUserSettingKey());

            // A missing, empty or non-Guid setting fails to parse, and an id with no matching
            // filter returns null. Both cases fall through to the first row.
            if (Guid.TryParse(selectedAttributeFilter, out var selectedAttributeFilterId))
            {
                var attributeFilter = AttributeService.GetAttributeFilter(selectedAttributeFilterId);
                if (attributeFilter != null)
                {
                    SelectedAttributeFilter = attributeFilter;
                    // SelectedAttributeFilter is assigned first, so a RowChanged raised by
                    // SetActiveRow is compared against this filter rather than the previous one.
                    fAttributeFilterUC.SetActiveRow(attributeFilter);

                    return;
                }
            }

            // With no filters, nothing is selected and SelectedAttributeFilter keeps its current
            // value.
            if (fAttributeFilterCollection.Any())
                fAttributeFilterUC.SetFirstRowActive();
        }

        /// <summary>
        /// gets the attribute filter user setting key
        /// </summary>
        /// <returns>setting key for user setting</returns>
        private string GetAttributeFilterUserSettingKey()
        {
            // One key per menu item, so each menu item remembers its own filter. For example, the
            // Projects key ends in "_Projects".
            return $"{DefaultUserSettingKeys.SelectedAttributeFilter}_{MenuItem}";
        }

        /// <summary>
        /// Validates the edited value and closes the grid editor if the value set attribute
        /// of the focused cell has changed.
        /// </summary>
        /// <param name="sender">The sender object</param>
        /// <param name="e">Event arguments</param>
        private void OnValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            if (sender is GridView gridView)
            {
                // Rows that are not an EngineeringWrapper are skipped without checking.
                var currentEngineeringWrapper = gridView.GetRow(gridView.FocusedRowHandle) as EngineeringWrapper;
                if (currentEngineeringWrapper == null) return;

                // The attribute is looked up by the column caption, not its field name.
                var attribute = ActiveTabPageController.GetAttribute(currentEngineeringWrapper, gridView.FocusedColumn.Caption);

                if (ValueSetHelper.Instance.OnValueSetAttributeValueChanged(attribute))
                {
                    // The editor is closed only when the value set attribute of the focused cell
                    // has changed.
                    gridView.HideEditor();
                }
            }
        }
        #endregion ********************** private methodes *************************************************************

        #region ************************ IController zusätzliche Members ********************************************

        /// <summary>
        /// Get all data from the BOS. 
        /// </summary>
        protected internal override void ReloadData()
        {
            // Reloading rebuilds the whole form: new user controls, event subscriptions and
            // settings.
            base.ReloadData();

            BuildForm();
        }

        #endregion ContextControl zusätzliche Members ****************************************************************
        #region ************************ IDisposable Members ********************************************************

        /// <inheritdoc />
        /// <summary>
        /// Performs cleanup of managed resources owned by object.
        /// </summary>
        /// <param name="disposing">true when disposing, false when garbage collecter is disposing.</param>
        protected override void Dispose(bool disposing)
        {
            // The base is disposed first. Owned controls are disposed only on an explicit Dispose,
            // and their fields are nulled so later calls skip them.
            base.Dispose(disposing);

            // dispose only owned managed bbjects
            if (!disposing) return;

            (fEngineeringUC as IDisposable)?.Dispose();
            fEngineeringUC = null;

            fEngineeringSettingsUC?.Dispose();
            fEngineeringSettingsUC = null;

            fAttributeFilterUC?.Dispose();
            fAttributeFilterUC = null;

            fInformationUC?.Dispose();
            fInformationUC = null;

            // The tab view controller is readonly, so it is disposed but not nulled.
            fEngineeringTabViewController.Dispose();
        }

        #endregion ************* IDisposable Members *****************************************************************
    }
}
