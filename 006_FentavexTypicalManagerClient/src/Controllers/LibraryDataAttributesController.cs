/*
 * Shows engineering library data (products, I/O, logical, SCADA, electrical and document modules,
 * and their templates) in DevExpress grids, one tab per module type, with one column for each
 * attribute. BuildForm creates the settings panel, the tabbed data control, the attribute-filter
 * tree, the two-row view-type grid and the information memo, then restores the user's saved
 * choices. Tab, filter and settings changes all end in ReloadActiveView, which loads an XPO
 * collection for the tab's module type and rebinds its grid. Grid events then fill the "Unbound_"
 * columns, read and write attribute values, choose cached per-cell editors, colour cells and lock
 * editing, depending on whether the data view or the relation view is active. Import and export
 * reuse the same column definitions and handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.Builders;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Controllers.DataSource;
using Fentavex.TypicalManager.Client.Controllers.ImportExportOld;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.UserControls.ToolTip;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Extensions;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Fentavex.TypicalManager.Client.Controllers.Import;
using LanguageManager = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    #region LibraryDataAttributesController

    /// <summary>
    /// Presenter for the library data form. Its state is shared between the grid event handlers:
    /// the active view type, the base-column name sets used to recognise key columns, and a cache
    /// of per-cell editors.
    /// </summary>
    internal class LibraryDataAttributesController : BaseController, IFormPresenter
    {
        #region private readonly constant string fields

        /// <summary>
        /// Field names of the fixed unbound columns that lead every module grid. They all carry the
        /// "Unbound_" prefix, which DoManageCustomUnboundColumnData checks before computing them.
        /// Attribute columns use the same prefix followed by the attribute name.
        /// </summary>
        private const string ColumnNameUnboundId = "Unbound_Id";
        private const string ColumnNameUnboundRootId = "Unbound_Root_Id";
        private const string ColumnNameUnboundName = "Unbound_Name";
        private const string ColumnNameUnboundNameExtra = "Unbound_NameExtra";
        private const string ColumnNameUnboundIdAsPath = "Unbound_IdAsPath";
        private const string ColumnNameUnboundStructureId = "Unbound_StructureId";
        private const string ColumnNameUnboundCodeDescription = "Unbound_TagCodeDescription";
        private const string ColumnNameUnboundCodeDescriptionExtra = "Unbound_TagCodeDescriptionExtra";

        #endregion

        /// <summary>
        /// Backing fields for the lazily created helpers and services below. Each one is filled on
        /// first access and then reused for the lifetime of the controller.
        /// </summary>
        private EngineeringImageHelper fEngineeringImageHelper;
        private EngineeringDetailAttributeFilterController fAttributeFilterController;

        /// <summary>
        /// The two rows of the view-type grid. SelectViewType and SetViewTypeFromUserSetting find
        /// these exact instances, so they are created once per controller and never replaced.
        /// </summary>
        private readonly ViewTypeObject fDataViewType = new ViewTypeObject(LanguageManager.GetString("Caption_LibraryDataView_DataViewName"),
            LanguageManager.GetString("Caption_LibraryDataView_DataViewDescription"), ViewType.DataView);

        private readonly ViewTypeObject fLinkedViewType = new ViewTypeObject(LanguageManager.GetString("Caption_LibraryDataView_RelationViewName"),
            LanguageManager.GetString("Caption_LibraryDataView_RelationViewDescription"), ViewType.RelationView);

        /// <summary>
        /// Editor cache for attribute cells, keyed by definition id, object id, function and column
        /// name. It is cleared when the view type changes, on every grid reload, and on dispose, so
        /// editors built for one view type are never reused in the other.
        /// </summary>
        private readonly Dictionary<AttributeKey, RepositoryItem> fRepositoryItems =
            new Dictionary<AttributeKey, RepositoryItem>();

        private IModuleIoPropertiesController fModuleIoPropertiesController;
        private IEngineeringDisplayFieldsBuilder fEngineeringDisplayFieldsBuilder;
        private IModuleIoDisplayFieldsBuilder fModuleIoDisplayFieldsBuilder;
        private IToggleValueSetContextMenuExtender fToggleValueSetContextMenuExtender;
        private AttributeController fAttributeController;
        private EngineeringUC fLibraryDataUc;
        private InformationDetailViewUC fInformationUC;
        private EngineeringSettingsUC fLibrarySettingsUC;
        private BaseGridUC fViewTypesUC;
        private BaseTreeViewUC fAttributeFilterUC;
        /// <summary>
        /// Lazily built single-column field lists for the four template tabs; they are built on
        /// first request and cleared on dispose.
        /// </summary>
        private List<GridField> fDisplayFieldsLogicalTemplate;
        private List<GridField> fDisplayFieldsScadaTemplate;
        private List<GridField> fDisplayFieldsElectricalTemplate;
        private List<GridField> fDisplayFieldsDocumentTemplate;
        /// <summary>
        /// Which view-type row is active. It starts at Unknown until SetViewTypeUC selects the data
        /// view. While it is Unknown, HandleAttributeColumnData and DoBeforeShowingGridEditor leave
        /// values and editors untouched.
        /// </summary>
        private ViewType fActiveViewType;
        private List<ViewTypeObject> fViewTypeCollection;
        /// <summary>
        /// Names of the base (non-attribute) columns from the most recent GetDisplayFields call.
        /// IsKeyColumn tests against these, and ReloadModule uses their count to decide which
        /// columns to best-fit. fImportBaseFields holds the same for the import/export form.
        /// </summary>
        private HashSet<string> fBaseFields;
        private HashSet<string> fImportBaseFields;

        /// <summary>
        /// Lazy accessors: the first read creates the helper or resolves it through ServiceLocator,
        /// and later reads return the same instance.
        /// </summary>
        private EngineeringImageHelper EngineeringImageHelper => fEngineeringImageHelper ??= new EngineeringImageHelper();

        private EngineeringDetailAttributeFilterController AttributeFilterController =>
            fAttributeFilterController ??= new EngineeringDetailAttributeFilterController();

        /// <summary>
        /// Resolved once from ServiceLocator. It takes over ModuleIo rows for styling, editors,
        /// unbound data and display text.
        /// </summary>
        private IModuleIoPropertiesController ModuleIoPropertiesController =>
            fModuleIoPropertiesController ??= ServiceLocator.Get<IModuleIoPropertiesController>();

        private IEngineeringDisplayFieldsBuilder EngineeringDisplayFieldsBuilder =>
            fEngineeringDisplayFieldsBuilder ??= new EngineeringDisplayFieldsBuilder();

        private IModuleIoDisplayFieldsBuilder ModuleIoDisplayFieldsBuilder =>
            fModuleIoDisplayFieldsBuilder ??= ServiceLocator.Get<IModuleIoDisplayFieldsBuilder>();

        private IToggleValueSetContextMenuExtender ToggleValueSetContextMenuExtender =>
            fToggleValueSetContextMenuExtender ??= ServiceLocator.Get<IToggleValueSetContextMenuExtender>();

        private AttributeController AttributeController => fAttributeController ??= new AttributeController();

        public LibraryDataAttributesController(GuiView view) : base(view)
        {
        }

        #region public methods

        #region bus methods

        /// <summary>
        /// Builds the whole form in a fixed order. The settings panel must exist before the data
        /// control, because building each tab's columns can read ShowAllColumns. The information
        /// panel must exist before SetViewsFromUserSettings, because restoring the tab reaches
        /// SetMemoDescription, which returns early when the panel is missing. ReloadData calls this
        /// again to rebuild everything.
        /// </summary>
        public void BuildForm()
        {
            SetLibrarySettingUC();
            SetLibraryDataUC();
            SetAttributeFilterUC();
            SetViewTypeUC();
            InitInformationUC();

            SetViewsFromUserSettings();
            DoViewChanged(fLibraryDataUc, fLibrarySettingsUC, fAttributeFilterUC, fViewTypesUC, fInformationUC);
            SetMemoDescription(GetSelectedModuleBase());
        }

        #endregion

        #endregion

        #region private methods

        #region bus methods

        /// <summary>
        /// Restores the checkboxes first, so that the reload triggered by restoring the tab uses
        /// the saved ShowAllRows and ShowAllColumns values. GetActiveTabFromUserSetting runs last
        /// because it is what loads the visible grid.
        /// </summary>
        private void SetViewsFromUserSettings()
        {
            SetSettingsCheckboxesFromUserSetting();
            SetViewTypeFromUserSetting();
            AttributeFilterController.SetAttributeFilterFromUserSetting();
            GetActiveTabFromUserSetting();
        }

        /// <summary>
        /// Creates the tabbed data control. Every tab's grid is built up front by GetTabPages, then
        /// the toggle value-set context menu and the event handlers are attached.
        /// </summary>
        private void SetLibraryDataUC()
        {
            fLibraryDataUc = new EngineeringUC();
            SetTags(fLibraryDataUc, fLibraryDataUc.Position);

            var tabViewUC = new TabViewUC(GetTabPages());
            fLibraryDataUc.TabPagesControl = tabViewUC;

            ToggleValueSetContextMenuExtender.ExtendUC(fLibraryDataUc);
            SetDelegates(fLibraryDataUc, tabViewUC);
        }

        /// <summary>
        /// Wires the import/export request, editor validation on the active grid and tab switching.
        /// The validation handler is attached to whichever grid is ActiveView at build time.
        /// </summary>
        private void SetDelegates(EngineeringUC libraryDataUC, TabViewUC tabViewUC)
        {
            libraryDataUC.ImportExportAttributes += ManageImportExportAttributes;
            libraryDataUC.ActiveView.GridView.ValidatingEditor += OnValidatingEditor;

            tabViewUC.OnSelectedPageChanged += DoSelectedPageChanged;
        }

        /// <summary>
        /// Runs when a grid cell editor validates its value. It finds the attribute behind the
        /// focused column of the focused row and passes it to ValueSetHelper; when that call
        /// returns true, the editor is closed. Rows that are not modules, and grids other than a
        /// GridView, are ignored. For a column without the "Unbound_" prefix the attribute passed
        /// on is null.
        /// </summary>
        internal void OnValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            if (sender is not GridView gridView ||
                gridView.GetRow(gridView.FocusedRowHandle) is not IModuleBase selectedModule)
            {
                return;
            }

            var attributeBase = GetAttributeFromModule(selectedModule, gridView.FocusedColumn.FieldName);

            if (ValueSetHelper.Instance.OnValueSetAttributeValueChanged(attributeBase))
            {
                gridView.HideEditor();
            }
        }

        /// <summary>
        /// Saves the new tab index as a user setting, reloads the filters and data for the newly
        /// shown tab, and refreshes the memo for its focused row. The saved index is positional, so
        /// it refers to whatever tab sits at that position the next time GetTabPages builds the
        /// list.
        /// </summary>
        private void DoSelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            BusinessServices.UserSetting.SetSetting("SelectedLibraryDataTab",
                fLibraryDataUc.TabPagesControl.SelectedPageIndex.ToString());
            DoSelectedPageChanging(e.Page);
            SetMemoDescription(GetSelectedModuleBase());
        }

        /// <summary>
        /// Maps a grid column name to the module's attribute. The "Unbound_" prefix is stripped and
        /// the rest is matched case-insensitively against the attribute names; for example
        /// "Unbound_Voltage" finds an attribute named "voltage". Names without the prefix, or with
        /// no matching attribute, give null.
        /// </summary>
        private IAttributeBase GetAttributeFromModule(IModuleBase module, string attributeName)
        {
            if (!attributeName.StartsWith("Unbound_"))
            {
                return null;
            }

            attributeName = attributeName.Remove(0, "Unbound_".Length);

            return module.Attributes.FirstOrDefault(x => x.Name.EqualsIgnoreCase(attributeName));
        }

        /// <summary>
        /// Creates the left-hand settings panel; changes to its checkboxes go to
        /// EngineeringSettings_ValueChanged.
        /// </summary>
        private void SetLibrarySettingUC()
        {
            fLibrarySettingsUC = new EngineeringSettingsUC();
            SetTags(fLibrarySettingsUC, Position.Left);
            fLibrarySettingsUC.OnValueChanged += EngineeringSettings_ValueChanged;
        }

        /// <summary>
        /// Persists the two checkbox values only once the panel has loaded, so values set during
        /// initialisation are not written back, but it always reloads the active grid. The
        /// "Selectedd..." keys must stay identical to the ones read in
        /// SetSettingsCheckboxesFromUserSetting.
        /// </summary>
        private void EngineeringSettings_ValueChanged(object sender, EventArgs e)
        {
            if (fLibrarySettingsUC.IsLoaded)
            {
                BusinessServices.UserSetting.SetSetting("SelecteddLibraryDataShowAllColumnsKey",
                    fLibrarySettingsUC.ShowAllColumns.ToString());
                BusinessServices.UserSetting.SetSetting("SelecteddLibraryDataShowAllRowsKey",
                    fLibrarySettingsUC.ShowAllRows.ToString());
            }

            ReloadActiveView();
        }

        /// <summary>
        /// Each tab page's first control is the BaseGridUC made by GetModuleUC, and its Tag holds
        /// the ModuleType. Pages without such a grid are ignored. The filters are reloaded for that
        /// module type before the grid is reloaded, so the data is fetched with the matching
        /// filter.
        /// </summary>
        private void DoSelectedPageChanging(XtraTabPage page)
        {
            if (page.Controls[0] is not BaseGridUC baseGridUC)
            {
                return;
            }

            var tmModuleType = (ModuleType)baseGridUC.Tag;
            AttributeFilterController.ReloadAttributeFilters(tmModuleType);
            ReloadActiveView(baseGridUC);
        }


        /// <summary>
        /// The handler is detached while the saved values are applied, so setting them neither
        /// writes the settings back nor reloads the grid. It is reattached afterwards. A value that
        /// is set but is not "True" or "False" makes Convert.ToBoolean throw a FormatException.
        /// </summary>
        private void SetSettingsCheckboxesFromUserSetting()
        {
            fLibrarySettingsUC.OnValueChanged -= EngineeringSettings_ValueChanged;
            var shouldLoad = BusinessServices.UserSetting.GetSetting("SelecteddLibraryDataShowAllColumnsKey");
            if (shouldLoad.IsSet())
                fLibrarySettingsUC.ShowAllColumns = Convert.ToBoolean(shouldLoad);
            shouldLoad = BusinessServices.UserSetting.GetSetting("SelecteddLibraryDataShowAllRowsKey");
            if (shouldLoad.IsSet())
                fLibrarySettingsUC.ShowAllRows = Convert.ToBoolean(shouldLoad);

            fLibrarySettingsUC.OnValueChanged += EngineeringSettings_ValueChanged;
        }

        /// <summary>
        /// Builds the attribute-filter tree from every engineering attribute filter and subscribes
        /// to its selection events.
        /// </summary>
        private void SetAttributeFilterUC()
        {
            var collection = GetAttributeFilterCollection();
            fAttributeFilterUC = AttributeFilterController.GetAttributeFiltersView(collection);

            SetAttributeFilterEvents();
        }

        private XPCollection<AttributeFilter> GetAttributeFilterCollection()
        {
            return BusinessServices.AttributeFilter.GetAllEngineeringAttributeFilters();
        }

        /// <summary>
        /// Detaches before attaching so the handlers stay subscribed only once. The filter
        /// controller is cached across calls, and BuildForm runs again on ReloadData.
        /// </summary>
        private void SetAttributeFilterEvents()
        {
            AttributeFilterController.OnSelectedFilterChanged -= SelectedFilterChanged;
            AttributeFilterController.OnSelectedFilterLinkChanged -= SelectedFilterLinkChanged;
            AttributeFilterController.OnSelectedFilterChanged += SelectedFilterChanged;
            AttributeFilterController.OnSelectedFilterLinkChanged += SelectedFilterLinkChanged;
        }

        /// <summary>
        /// When a filter link is chosen, focuses and scrolls to the grid column "Unbound_" + the
        /// link's attribute name. It does nothing if no link is selected or the active grid has no
        /// such column.
        /// </summary>
        private void SelectedFilterLinkChanged(object sender, EventArgs e)
        {
            if (AttributeFilterController.SelectedAttributeFilterLink == null)
            {
                return;
            }

            var column = ActiveView.GridView.Columns["Unbound_" + AttributeFilterController.SelectedAttributeFilterLink.Attribute.Name];
            if (column == null)
                return;
            ActiveView.GridView.FocusedColumn = column;
            ActiveView.GridView.Focus();
            ActiveView.GridView.MakeColumnVisible(ActiveView.GridView.FocusedColumn);
        }

        private void SelectedFilterChanged(object sender, EventArgs e)
        {
            AttributeFilterChanged();
        }

        /// <summary>
        /// A different filter changes both the attribute columns and the loaded rows, so the grid
        /// is fully reloaded and the memo refreshed for the new focused row.
        /// </summary>
        protected void AttributeFilterChanged()
        {
            ReloadActiveView();
            SetMemoDescription(GetSelectedModuleBase());
        }

        /// <summary>
        /// Creates the small grid that lists the data view and the relation view as rows. Single
        /// selection and fixed columns keep exactly one view active. The data view is selected
        /// initially; SetViewTypeFromUserSetting may switch it afterwards.
        /// </summary>
        private void SetViewTypeUC()
        {
            fViewTypesUC = new BaseGridUC(GuiView.Tree, DragDropMode.None, Position.Left)
            {
                AllowColumnMoving = false,
                MultiSelectMode = false
            };

            fViewTypeCollection = new List<ViewTypeObject>
            {
                fDataViewType,
                fLinkedViewType
            };

            var viewTypeHeader = GetViewTypeGridFields();
            fViewTypesUC.GridController.Configure(fViewTypeCollection, viewTypeHeader);
            fViewTypesUC.GridView.BestFitColumns();
            fViewTypesUC.GridView.FocusedRowChanged += GridView_FocusedRowChanged;

            fViewTypesUC.Caption = LanguageManager.GetString("Caption_LibraryDataViewType");
            SelectViewType(fViewTypesUC.GridView, fDataViewType);
        }

        /// <summary>
        /// Finds the row holding this exact ViewTypeObject (ViewTypeObject does not override
        /// Equals, so the match is by reference). It clears any other selection, selects and
        /// focuses that row, and records its ViewType. When no row matches, nothing changes.
        /// </summary>
        private void SelectViewType(GridView view, ViewTypeObject activeObject)
        {
            for (var i = 0; i < view.DataRowCount; i++)
            {
                if (view.GetRow(i).Equals(activeObject))
                {
                    foreach (var selectedRow in view.GetSelectedRows())
                    {
                        view.UnselectRow(selectedRow);
                    }

                    view.SelectRow(i);
                    view.FocusedRowHandle = i;
                    fActiveViewType = activeObject.ViewType;
                    return;
                }
            }
        }

        /// <summary>
        /// Reacts to the user picking a view type. It is ignored until the grid has loaded, so the
        /// initial selection made in code does not save a setting. A real change is persisted, and
        /// the editor cache is cleared because relation-view editors are read-only strings. Visible
        /// rows are then refreshed so the cells show values or relation ids.
        /// </summary>
        private void GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (!fViewTypesUC.IsLoaded ||
                sender is not GridView gridView ||
                gridView.GetRow(e.FocusedRowHandle) is not ViewTypeObject viewTypeObject)
            {
                return;
            }

            var oldView = fActiveViewType;
            fActiveViewType = viewTypeObject.ViewType;

            if (oldView != fActiveViewType)
            {
                BusinessServices.UserSetting.SetSetting("SelectedLibraryDataViewType", fActiveViewType.ToString());
                fRepositoryItems?.Clear();
            }

            ActiveView?.GridController.RefreshVisibleRows();
        }

        /// <summary>
        /// The field names "ViewName" and "ViewDescription" must match the ViewTypeObject property
        /// names they bind to.
        /// </summary>
        private List<GridField> GetViewTypeGridFields()
        {
            var header = LanguageManager.GetString("Gridheader_Name");
            var description = LanguageManager.GetString("Gridheader_Description");
            var viewTypeHeader = new List<GridField>
            {
                new GridField(typeof(string), "ViewName", header),
                new GridField(typeof(string), "ViewDescription", description)
            };
            return viewTypeHeader;
        }

        /// <summary>
        /// The setting holds the enum name, for example "RelationView", and is compared with
        /// ViewType.ToString(). A missing setting or an unknown name leaves the current selection
        /// as it is.
        /// </summary>
        private void SetViewTypeFromUserSetting()
        {
            var userSetting = BusinessServices.UserSetting.GetSetting("SelectedLibraryDataViewType");
            if (userSetting.IsNotSet()) return;

            var activeObject = fViewTypeCollection.FirstOrDefault(x => x.ViewType.ToString() == userSetting);
            if (activeObject == null)
            {
                return;
            }

            SelectViewType(fViewTypesUC.GridView, activeObject);
        }

        /// <summary>
        /// Creates the bottom information panel that SetMemoDescription fills.
        /// </summary>
        private void InitInformationUC()
        {
            fInformationUC = new InformationDetailViewUC(true);
            SetTags(fInformationUC, Position.Bottom);
        }

        /// <summary>
        /// Does nothing before the panel exists. Otherwise it always clears the memo and fills it
        /// only when a module is given, so a null module leaves the memo empty.
        /// </summary>
        private void SetMemoDescription(ModuleBase moduleBase)
        {
            if (fInformationUC == null)
            {
                return;
            }

            fInformationUC.ClearMemo();

            if (moduleBase != null)
            {
                fInformationUC.SetMemoData(moduleBase);
            }
        }

        /// <summary>
        /// Product and I/O tabs are always present. The other tabs appear only with the matching
        /// module permission: first the Documentation, Logical, SCADA and Electrical module tabs,
        /// then their template tabs in the same order. For example, with only the SCADA permission
        /// the tabs are Product, ModuleIo, Scada, ScadaTemplate.
        /// </summary>
        private List<TabViewUC.TabPage> GetTabPages()
        {
            var tabPages = new List<TabViewUC.TabPage> { CreateTabPages(ModuleType.Product), CreateTabPages(ModuleType.ModuleIo) };

            if (BusinessServices.UserPermissions.HasModulePermission(ModulePermission.Documentation))
            {
                tabPages.Add(CreateTabPages(ModuleType.Document));
            }

            if (BusinessServices.UserPermissions.HasModulePermission(ModulePermission.Logical_plc_dcs))
            {
                tabPages.Add(CreateTabPages(ModuleType.Logical));
            }

            if (BusinessServices.UserPermissions.HasModulePermission(ModulePermission.SCADA))
            {
                tabPages.Add(CreateTabPages(ModuleType.Scada));
            }

            if (BusinessServices.UserPermissions.HasModulePermission(ModulePermission.Electrical))
            {
                tabPages.Add(CreateTabPages(ModuleType.Electrical));
            }

            if (BusinessServices.UserPermissions.HasModulePermission(ModulePermission.Documentation))
            {
                tabPages.Add(CreateTabPages(ModuleType.DocumentTemplate));
            }

            if (BusinessServices.UserPermissions.HasModulePermission(ModulePermission.Logical_plc_dcs))
            {
                tabPages.Add(CreateTabPages(ModuleType.LogicalTemplate));
            }

            if (BusinessServices.UserPermissions.HasModulePermission(ModulePermission.SCADA))
            {
                tabPages.Add(CreateTabPages(ModuleType.ScadaTemplate));
            }

            if (BusinessServices.UserPermissions.HasModulePermission(ModulePermission.Electrical))
            {
                tabPages.Add(CreateTabPages(ModuleType.ElectricalTemplate));
            }

            return tabPages;
        }

        /// <summary>
        /// Builds one tab descriptor. Its Tag carries the ModuleType and its Control is a fully
        /// configured grid for that type.
        /// </summary>
        protected TabViewUC.TabPage CreateTabPages(ModuleType type)
        {
            return new TabViewUC.TabPage()
            {
                Name = type.GetCaption(),
                Tag = type,
                Control = GetModuleUC(type),
                Image = EngineeringImageHelper.GetImageForModuleType(type)
            };
        }

        /// <summary>
        /// Creates a tab's grid, configured with column definitions but no data yet;
        /// ReloadActiveView supplies the rows. Template tabs get no default-sorting handler, since
        /// their single Name column already sorts ascending. ModuleIo grids get extra delegates
        /// from the I/O controller. The ModuleType is stored in Tag, which the sorting, reload and
        /// import/export code read back.
        /// </summary>
        protected BaseGridUC GetModuleUC(ModuleType moduleType)
        {
            var fields = GetDisplayFields(moduleType);
            var baseGridUC = new BaseGridUC(GuiView.List, DragDropMode.PerDataSource);
            SetTags(baseGridUC, Position.Top);
            SetDelegates(baseGridUC);
            if (moduleType is not (ModuleType.DocumentTemplate or ModuleType.ScadaTemplate or ModuleType.ElectricalTemplate or ModuleType.LogicalTemplate))
            {
                baseGridUC.OnGetDefaultSorting += DoGetDefaultSorting;
            }

            if (moduleType == ModuleType.ModuleIo)
            {
                ModuleIoPropertiesController.SetModuleIoBaseDelegates(baseGridUC, TmFunction);
            }

            SetBeforeLookUpEvent(baseGridUC, moduleType);

            baseGridUC.GridController.Configure(null, fields);
            baseGridUC.Tag = moduleType;

            var guiToolTipPresenter = new GuiToolTipPresenter();
            guiToolTipPresenter.ExtendUserControl(baseGridUC, false);

            return baseGridUC;
        }

        /// <summary>
        /// Lookup filtering is attached only to non-template tabs with a real module type.
        /// </summary>
        protected void SetBeforeLookUpEvent(IBaseGridUC baseGridUC, ModuleType moduleType)
        {
            if (!IsModuleTypeTemplateType(moduleType) && moduleType != ModuleType.None)
            {
                baseGridUC.GridController.OnLookUpBeforePopup += OnLookUpBeforePopup;
            }
        }

        /// <summary>
        /// True for the four template module types, false for every other value.
        /// </summary>
        private bool IsModuleTypeTemplateType(ModuleType moduleType)
        {
            switch (moduleType)
            {
                case ModuleType.LogicalTemplate:
                case ModuleType.ScadaTemplate:
                case ModuleType.ElectricalTemplate:
                case ModuleType.DocumentTemplate:
                    return true;
            }

            return false;
        }

        /// <summary>
        /// Restricts the lookup list to the items allowed by the attribute of the focused column.
        /// </summary>
        private void OnLookUpBeforePopup(object sender, EventArgs e)
        {
            // The lookup must be a LookUpEdit; other editors are left alone.
            if (sender is not LookUpEdit lookUp)
            {
                return;
            }

            // The attribute is matched on the column Caption, not on its field name, among the
            // focused row's attributes. SingleOrDefault throws InvalidOperationException if two
            // attributes carry that caption.
            var focusedValueSetAttribute = GetAttributes(ActiveView.GridView.GetFocusedRow())?.SingleOrDefault(x =>
                x.Name == ActiveView.GridView.FocusedColumn.Caption);

            if (focusedValueSetAttribute == null)
            {
                return;
            }

            // When the attribute takes its values through a relation, the related value attribute
            // decides the allowed items.
            var valueSetAttribute = focusedValueSetAttribute.AttributeRelationValueAttribute ?? focusedValueSetAttribute;

            if (valueSetAttribute is not IAttributeLookUp attributeLookUp)
            {
                return;
            }

            // Only an EntityCollection data source is filtered; any other source makes dataSource
            // null and leaves the lookup as it is.
            var collection = lookUp.Properties.DataSource as EntityCollection<ILookUpListItem>;
            var dataSource = collection?.Where(x => attributeLookUp.AllowedLookUpListItems.Contains(x));

            if (dataSource == null)
            {
                return;
            }

            lookUp.Properties.DataSource = dataSource;
            // The drop-down is sized to show every allowed item, so with 4 allowed items it opens
            // 4 rows high.
            lookUp.Properties.DropDownRows = dataSource.Count();
        }

        /// <summary>
        /// Returns the attributes of the known module kinds. Any other row, including templates and
        /// null, gives an empty sequence rather than null.
        /// </summary>
        protected IEnumerable<IAttributeBase> GetAttributes(object focusedRowObject)
        {
            switch (focusedRowObject)
            {
                case IProduct product:
                    return product.Attributes;
                case IModuleIo moduleIo:
                    return moduleIo.Attributes;
                case IModuleDocument moduleDocument:
                    return moduleDocument.Attributes;
                case IModuleLogical moduleLogical:
                    return moduleLogical.Attributes;
                case IModuleScada moduleScada:
                    return moduleScada.Attributes;
                case IModuleElectrical moduleElectrical:
                    return moduleElectrical.Attributes;
            }

            return Enumerable.Empty<IAttributeBase>();
        }

        /// <summary>
        /// Replaces the collection the grid is about to show with a re-ordered typed copy. The type
        /// is taken from the sending grid's Tag. Template tabs never reach here, and collections
        /// that are not XPO collections are left as they are.
        /// </summary>
        private void DoGetDefaultSorting(object sender, SortingEventArgs e)
        {
            if (e.Collection is not XPBaseCollection baseCollection)
            {
                return;
            }

            switch ((ModuleType)(sender as BaseGridUC).Tag)
            {
                case ModuleType.Product:
                    e.Collection =
                        SortProductsToDefaultSorting(new XPCollection<Product>(baseCollection));
                    break;

                case ModuleType.Electrical:
                    e.Collection =
                        SortModuleElectricalToDefaultSorting(new XPCollection<ModuleElectrical>(baseCollection));
                    break;

                case ModuleType.Logical:
                    e.Collection =
                        SortModuleLogicalToDefaultSorting(new XPCollection<ModuleLogical>(baseCollection));
                    break;

                case ModuleType.Scada:
                    e.Collection =
                        SortModuleScadaToDefaultSorting(new XPCollection<ModuleScada>(baseCollection));
                    break;

                case ModuleType.Document:
                    e.Collection =
                        SortModuleDocumentToDefaultSorting(new XPCollection<ModuleDocument>(baseCollection));
                    break;

                case ModuleType.ModuleIo:
                    e.Collection =
                        SortModuleIoToDefaultSorting(new XPCollection<ModuleIo>(baseCollection));
                    break;
            }
        }

        /// <summary>
        /// Products are ordered by the position id of their product structure.
        /// </summary>
        private XPCollection<Product> SortProductsToDefaultSorting(XPCollection<Product> products)
        {
            var withPosition = products.OrderBy(x => x.ProductStructureBase.PositionId);
            return new XPCollection<Product>(products.Session, withPosition);
        }

        /// <summary>
        /// Modules without a product come first, ordered by name, followed by attached modules
        /// ordered by product position and then sequence number. For example, A (no product), B
        /// (position 2, seq 1), C (position 1, seq 5) and D (no product) end up as A, D, C, B. The
        /// electrical, document, SCADA and logical variants below follow the same rule.
        /// </summary>
        private XPCollection<ModuleIo> SortModuleIoToDefaultSorting(XPCollection<ModuleIo> modules)
        {
            var attached = modules.Where(x => x.Product != null).OrderBy(x => x.Product.ProductStructureBase.PositionId)
                .ThenBy(x => x.SequenceNumber);
            var unattached = modules.Where(x => x.Product == null).OrderBy(x => x.Name);

            var modulesIo = new XPCollection<ModuleIo>(modules.Session, unattached);
            modulesIo.AddRange(attached);

            return modulesIo;
        }

        private XPCollection<ModuleElectrical> SortModuleElectricalToDefaultSorting(
            XPCollection<ModuleElectrical> modules)
        {
            var attached = modules.Where(x => x.Product != null).OrderBy(x => x.Product.ProductStructureBase.PositionId)
                .ThenBy(x => x.SequenceNumber);
            var unattached = modules.Where(x => x.Product == null).OrderBy(x => x.Name);

            var modulesElectrical = new XPCollection<ModuleElectrical>(modules.Session, unattached);
            modulesElectrical.AddRange(attached);

            return modulesElectrical;
        }

        private XPCollection<ModuleDocument> SortModuleDocumentToDefaultSorting(
            XPCollection<ModuleDocument> modules)
        {
            var attached = modules.Where(x => x.Product != null)
                .OrderBy(x => x.Product.ProductStructureBase.PositionId)
                .ThenBy(x => x.SequenceNumber);
            var unattached = modules.Where(x => x.Product == null).OrderBy(x => x.Name);

            var modulesDocument = new XPCollection<ModuleDocument>(modules.Session, unattached);
            modulesDocument.AddRange(attached);

            return modulesDocument;
        }

        private XPCollection<ModuleScada> SortModuleScadaToDefaultSorting(XPCollection<ModuleScada> modules)
        {
            var attached = modules.Where(x => x.Product != null).OrderBy(x => x.Product.ProductStructureBase.PositionId)
                .ThenBy(x => x.SequenceNumber);
            var unattached = modules.Where(x => x.Product == null).OrderBy(x => x.Name);

            var modulesScada = new XPCollection<ModuleScada>(modules.Session, unattached);
            modulesScada.AddRange(attached);

            return modulesScada;
        }

        private XPCollection<ModuleLogical> SortModuleLogicalToDefaultSorting(
            XPCollection<ModuleLogical> modules)
        {
            var attached = modules.Where(x => x.Product != null)
                .OrderBy(x => x.Product.ProductStructureBase.PositionId)
                .ThenBy(x => x.SequenceNumber);
            var unattached = modules.Where(x => x.Product == null).OrderBy(x => x.Name);

            var modulesLogical = new XPCollection<ModuleLogical>(modules.Session, unattached);
            modulesLogical.AddRange(attached);

            return modulesLogical;
        }

        /// <summary>
        /// Base columns for the module type, followed by one column per attribute of the selected
        /// filter, honouring ShowAllColumns. As a side effect, GetBaseDisplayFields overwrites the
        /// key-column name set, so every call changes what IsKeyColumn reports.
        /// </summary>
        private List<GridField> GetDisplayFields(ModuleType activeViewType, bool import = false)
        {
            var baseGridFieldList =
                GetBaseDisplayFields(activeViewType, import);

            if (AttributeFilterController.SelectedAttributeFilter != null)
            {
                baseGridFieldList.AddRange(
                    EngineeringDisplayFieldsBuilder.GetAttributeDisplayFields(AttributeFilterController.SelectedAttributeFilter,
                        fLibrarySettingsUC.ShowAllColumns));
            }
          
            return baseGridFieldList;
        }

        /// <summary>
        /// Chooses the base columns by module type; ModuleType.None yields an empty list. The
        /// import flag selects which name set is refreshed: the import form's set or the main
        /// grid's set.
        /// </summary>
        private List<GridField> GetBaseDisplayFields(ModuleType activeModule, bool import)
        {
            var gridFields = new List<GridField>();
            switch (activeModule)
            {
                case ModuleType.Product:
                    gridFields.AddRange(GetDisplayFieldsProduct(import));
                    break;
                case ModuleType.Logical:
                    gridFields.AddRange(GetDisplayFieldsModuleLogical(import));
                    break;
                case ModuleType.Scada:
                    gridFields.AddRange(GetDisplayFieldsModuleScada(import));
                    break;
                case ModuleType.Electrical:
                    gridFields.AddRange(GetDisplayFieldsModuleElectrical(import));
                    break;
                case ModuleType.Document:
                    gridFields.AddRange(GetDisplayFieldsModuleDocument(import));
                    break;
                case ModuleType.ModuleIo:
                    gridFields.AddRange(GetDisplayFieldsModuleIo(import));
                    break;
                case ModuleType.LogicalTemplate:
                    gridFields.AddRange(GetDisplayFieldsTemplateLogical());
                    break;
                case ModuleType.ScadaTemplate:
                    gridFields.AddRange(GetDisplayFieldsTemplateScada());
                    break;
                case ModuleType.ElectricalTemplate:
                    gridFields.AddRange(GetDisplayFieldsTemplateElectrical());
                    break;
                case ModuleType.DocumentTemplate:
                    gridFields.AddRange(GetDisplayFieldsTemplateDocument());
                    break;
            }

            if (import)
            {
                fImportBaseFields = new HashSet<string>(gridFields.Select(x => x.Name));
            }
            else
            {
                fBaseFields = new HashSet<string>(gridFields.Select(x => x.Name));
            }

            return gridFields;
        }

        /// <summary>
        /// Eight fixed product columns; the root-id column is visible only in the import/export
        /// form.
        /// </summary>
        private IEnumerable<GridField> GetDisplayFieldsProduct(bool import)
        {
            var gridFields = new List<GridField>
            {
                new GridField(typeof(UnboundColumnType),
                    ColumnNameUnboundIdAsPath, LanguageManager.GetString("Gridheader_ProductIdPath")),
                new GridField(typeof(UnboundColumnType),
                    ColumnNameUnboundId, LanguageManager.GetString("Gridheader_ProductId")),
                new GridField(typeof(UnboundColumnType),
                    ColumnNameUnboundRootId, LanguageManager.GetString("Gridheader_RootProductId")) {Visible = import},
                new GridField(typeof(UnboundColumnType),
                    ColumnNameUnboundName, LanguageManager.GetString("Gridheader_ProductName")),
                new GridField(typeof(UnboundColumnType),
                    ColumnNameUnboundNameExtra, LanguageManager.GetString("Gridheader_ProductNameExtra")),
                new GridField(typeof(UnboundColumnType),
                    ColumnNameUnboundStructureId, LanguageManager.GetString("Gridheader_ProductStructureId")),
                new GridField(typeof(UnboundColumnType),
                    ColumnNameUnboundCodeDescription, LanguageManager.GetString("Gridheader_TagCodeDescription")),
                new GridField(typeof(UnboundColumnType), ColumnNameUnboundCodeDescriptionExtra,
                    LanguageManager.GetString("Gridheader_TagCodeDescriptionExtra"))
            };
            return gridFields;
        }

        /// <summary>
        /// The same eight columns as products, plus the module's Name and Function, for ten base
        /// columns in all. moduleHeader is used as the Name column caption.
        /// </summary>
        private List<GridField> GetDisplayFieldsModule(string moduleHeader, bool import)
        {
            var gridFields = new List<GridField>
            {
                new GridField(typeof(UnboundColumnType),
                    ColumnNameUnboundIdAsPath, LanguageManager.GetString("Gridheader_ProductIdPath")),
                new GridField(typeof(UnboundColumnType),
                    ColumnNameUnboundId, LanguageManager.GetString("Gridheader_ProductId")),
                new GridField(typeof(UnboundColumnType),
                    ColumnNameUnboundRootId, LanguageManager.GetString("Gridheader_RootProductId")) {Visible = import},
                new GridField(typeof(UnboundColumnType),
                    ColumnNameUnboundName, LanguageManager.GetString("Gridheader_ProductName")),
                new GridField(typeof(UnboundColumnType),
                    ColumnNameUnboundNameExtra, LanguageManager.GetString("Gridheader_ProductNameExtra")),
                new GridField(typeof(UnboundColumnType),
                    ColumnNameUnboundStructureId, LanguageManager.GetString("Gridheader_ProductStructureId")),
                new GridField(typeof(UnboundColumnType),
                    ColumnNameUnboundCodeDescription, LanguageManager.GetString("Gridheader_TagCodeDescription")),
                new GridField(typeof(UnboundColumnType), ColumnNameUnboundCodeDescriptionExtra,
                    LanguageManager.GetString("Gridheader_TagCodeDescriptionExtra")),
                new GridField(typeof(string), "Name", moduleHeader),
                new GridField(typeof(string), "Function", LanguageManager.GetString("Gridheader_ModuleFunction"))
            };
            return gridFields;
        }

        /// <summary>
        /// The I/O builder takes the ten standard columns and returns them together with its own
        /// I/O columns.
        /// </summary>
        private IEnumerable<GridField> GetDisplayFieldsModuleIo(bool isImport)
        {
            var gridFields = GetDisplayFieldsModule(LanguageManager.GetString("Gridheader_IoModule"), isImport);
            return ModuleIoDisplayFieldsBuilder.GetDisplayFieldsModuleIo(gridFields, TmFunction, isImport);
        }

        private IEnumerable<GridField> GetDisplayFieldsModuleLogical(bool isImport)
        {
            return GetDisplayFieldsModule(LanguageManager.GetString("Gridheader_LogicalModule"), isImport);
        }

        private IEnumerable<GridField> GetDisplayFieldsModuleScada(bool isImport)
        {
            return GetDisplayFieldsModule(LanguageManager.GetString("Gridheader_ScadaModule"), isImport);
        }

        private IEnumerable<GridField> GetDisplayFieldsModuleDocument(bool isImport)
        {
            return GetDisplayFieldsModule(LanguageManager.GetString("Gridheader_DocumentModule"), isImport);
        }

        private IEnumerable<GridField> GetDisplayFieldsModuleElectrical(bool isImport)
        {
            return GetDisplayFieldsModule(LanguageManager.GetString("Gridheader_ElectricalModule"), isImport);
        }

        /// <summary>
        /// A template grid has one Name column, captioned with templateHeader and sorted ascending.
        /// </summary>
        private List<GridField> GetDisplayFieldsTemplate(string templateHeader)
        {
            var gridFields = new List<GridField>
            {
                new GridField(typeof(string), "Name", templateHeader, true,
                    ColumnSortOrder.Ascending)
            };
            return gridFields;
        }

        private IEnumerable<GridField> GetDisplayFieldsTemplateLogical()
        {
            // Built on first use and then returned from the field. The electrical, SCADA and
            // document variants below do the same.
            return fDisplayFieldsLogicalTemplate ??
                   (fDisplayFieldsLogicalTemplate = GetDisplayFieldsTemplate(LanguageManager.GetString("Gridheader_LogicalTemplate")));
        }

        private IEnumerable<GridField> GetDisplayFieldsTemplateScada()
        {
            return fDisplayFieldsScadaTemplate ??
                   (fDisplayFieldsScadaTemplate = GetDisplayFieldsTemplate(LanguageManager.GetString("Gridheader_ScadaTemplate")));
        }

        private IEnumerable<GridField> GetDisplayFieldsTemplateElectrical()
        {
            return fDisplayFieldsElectricalTemplate ??
                   (fDisplayFieldsElectricalTemplate = GetDisplayFieldsTemplate(LanguageManager.GetString("Gridheader_PageModule")));
        }

        private IEnumerable<GridField> GetDisplayFieldsTemplateDocument()
        {
            return fDisplayFieldsDocumentTemplate ??
                   (fDisplayFieldsDocumentTemplate = GetDisplayFieldsTemplate(LanguageManager.GetString("Gridheader_DocumentTemplate")));
        }

        /// <summary>
        /// The focused row of the active grid as a ModuleBase, or null when there is no active
        /// grid.
        /// </summary>
        private ModuleBase GetSelectedModuleBase()
        {
            return ActiveView?.GetFocusedRecord<ModuleBase>();
        }

        /// <summary>
        /// Switches to the saved tab only when the setting parses, differs from the current index
        /// and is within range. That switch raises the page-changed event, and the event handler
        /// performs the load. In every other case no event would fire, so the current page is
        /// loaded directly; this is the step that fills the first grid on startup.
        /// </summary>
        private void GetActiveTabFromUserSetting()
        {
            if (int.TryParse(BusinessServices.UserSetting.GetSetting("SelectedLibraryDataTab"), out var selectedIndex) &&
                fLibraryDataUc.TabPagesControl.SelectedPageIndex != selectedIndex &&
                (fLibraryDataUc.TabPagesControl.TabPages.Count - 1) >= selectedIndex)
            {
                fLibraryDataUc.TabPagesControl.SelectedPageIndex = selectedIndex;
            }
            else
            {
                DoSelectedPageChanging(fLibraryDataUc.TabPagesControl.SelectedPage);
            }
        }

        /// <summary>
        /// Reloads whichever grid is active, if any.
        /// </summary>
        private void ReloadActiveView()
        {
            ReloadActiveView(ActiveView);
        }

        /// <summary>
        /// Fetches the rows for the grid's module type through the matching business service,
        /// applying the selected attribute filter and ShowAllRows. A wait cursor and progress
        /// dialog are shown meanwhile. The finally block always restores the default sort order,
        /// the cursor and the dialog, even when loading throws. A module type outside the switch
        /// leaves the collection null, and the grid is configured without data.
        /// </summary>
        private void ReloadActiveView(IBaseGridUC activeView)
        {
            if (activeView == null)
            {
                return;
            }

            var cursor = Cursor.Current;
            XPCollection collection = null;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                DialogProgress.ShowForm(WaitAction.LoadingData);

                var module = (ModuleType)(activeView as IBaseUC).Tag;
                var attributeFilter = AttributeFilterController.SelectedAttributeFilter;
                switch (module)
                {
                    case ModuleType.Product:
                        collection =
                            BusinessServices.Product.GetAttachedProductBases(attributeFilter,
                                fLibrarySettingsUC.ShowAllRows);
                        break;
                    case ModuleType.ModuleIo:
                        collection =
                            BusinessServices.ModuleIo.GetModuleIoDisplayBases(attributeFilter,
                                fLibrarySettingsUC.ShowAllRows);
                        break;
                    case ModuleType.Logical:
                        collection =
                            BusinessServices.ModuleLogical.GetModuleLogicalDisplayBases(attributeFilter,
                                fLibrarySettingsUC.ShowAllRows);
                        break;
                    case ModuleType.Scada:
                        collection =
                            BusinessServices.ModuleScada.GetModuleScadaDisplayBases(attributeFilter,
                                fLibrarySettingsUC.ShowAllRows);
                        break;
                    case ModuleType.Electrical:
                        collection = BusinessServices.ModuleElectrical.GetModuleElectricalDisplayBases(
                            attributeFilter, fLibrarySettingsUC.ShowAllRows);
                        break;
                    case ModuleType.Document:
                        collection =
                            BusinessServices.ModuleDocument.GetModuleDocumentDisplayBases(attributeFilter,
                                fLibrarySettingsUC.ShowAllRows);
                        break;
                    case ModuleType.LogicalTemplate:
                        collection = BusinessServices.TemplateLogical.GetTemplateLogicalDisplayBases(
                            attributeFilter, fLibrarySettingsUC.ShowAllRows);
                        break;
                    case ModuleType.ScadaTemplate:
                        collection =
                            BusinessServices.TemplateScada.GetTemplateScadaDisplayBases(attributeFilter,
                                fLibrarySettingsUC.ShowAllRows);
                        break;
                    case ModuleType.ElectricalTemplate:
                        collection = BusinessServices.TemplateElectrical.GetTemplateElectricalDisplayBases(
                            attributeFilter, fLibrarySettingsUC.ShowAllRows);
                        break;
                    case ModuleType.DocumentTemplate:
                        collection =
                            BusinessServices.TemplateDocument.GetTemplateDocumentDisplayBases(attributeFilter,
                                fLibrarySettingsUC.ShowAllRows);
                        break;
                }

                ReloadModule(activeView, collection);
            }
            finally
            {
                activeView.SortWithDefaultOrder();
                Cursor.Current = cursor;
                DialogProgress.CloseForm();
            }
        }

        /// <summary>
        /// Rebinds the grid with the loaded rows and freshly built columns. Grid events are
        /// detached during Configure and reattached in finally, so an exception still leaves them
        /// connected, and they are never attached twice. The editor cache is then cleared, because
        /// it was built for the previous rows and columns.
        /// </summary>
        private void ReloadModule(IBaseGridUC moduleUC, XPCollection moduleCollection)
        {
            var moduleType = (ModuleType)(moduleUC as IBaseUC).Tag;
            var fields = GetDisplayFields(moduleType);

            #region load grid

            try
            {
                SetEvents(false, moduleUC);
                moduleUC.BeginDataUpdate();
                moduleUC.GridController.Configure(moduleCollection, fields, false);
            }
            finally
            {
                SetEvents(true, moduleUC);
                moduleUC.EndDataUpdate();
            }

            #endregion

            ClearGridFieldsAndRepositoryItemsInCache(moduleType);

            // Best-fit measures at most 75 rows, and only the columns from index fBaseFields.Count
            // - 1 onward are fitted. For example, a product grid with 8 base columns and 12
            // columns in total best-fits indexes 7 to 11.
            moduleUC.GridView.OptionsView.BestFitMaxRowCount = 75;
            try
            {
                moduleUC.GridView.BeginUpdate();

                for (var i = fBaseFields.Count - 1; i < moduleUC.GridView.Columns.Count; i++)
                {
                    moduleUC.GridView.Columns[i].BestFit();
                }
            }
            finally
            {
                moduleUC.GridView.EndUpdate();
            }
        }

        /// <summary>
        /// Attaches or detaches the same eight handlers as a matched pair. Calling it with true
        /// twice without false in between would attach every handler twice.
        /// </summary>
        private void SetEvents(bool enable, IBaseGridUC moduleUC)
        {
            if (enable)
            {
                moduleUC.GridController.DoCustomUnboundColumnData += DoManageCustomUnboundColumnData;
                moduleUC.RowCellSetStyleEvent += DoManageRowCellSetStyleEvent;
                moduleUC.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
                moduleUC.GridController.DoButtonEditOnClickEvent += DoClickEditButtonArticleAttribute;
                moduleUC.GridController.OnGetXpoCellValueType += DoGetCellValueAttributeType;
                moduleUC.GridControl.ToolTipController.GetActiveObjectInfo += DoToolTipController_GetActiveObjectInfo;
                moduleUC.GridView.CustomRowCellEdit += DoCustomRowCellEdit;
                moduleUC.GridController.OnCustomDisplayTextEvent += GridController_OnCustomDisplayTextEvent;
            }
            else
            {
                moduleUC.GridController.DoCustomUnboundColumnData -= DoManageCustomUnboundColumnData;
                moduleUC.RowCellSetStyleEvent -= DoManageRowCellSetStyleEvent;
                moduleUC.BeforeShowingGridEditor -= DoBeforeShowingGridEditor;
                moduleUC.GridController.DoButtonEditOnClickEvent -= DoClickEditButtonArticleAttribute;
                moduleUC.GridController.OnGetXpoCellValueType -= DoGetCellValueAttributeType;
                moduleUC.GridControl.ToolTipController.GetActiveObjectInfo -= DoToolTipController_GetActiveObjectInfo;
                moduleUC.GridView.CustomRowCellEdit -= DoCustomRowCellEdit;
                moduleUC.GridController.OnCustomDisplayTextEvent -= GridController_OnCustomDisplayTextEvent;
            }
        }

        /// <summary>
        /// Colours one cell. The I/O controller may fully handle I/O rows. Otherwise key columns
        /// get the disabled colour, a missing attribute gets the not-exists colour, a
        /// non-displayable attribute the disabled colour, and a value-set key attribute the key
        /// colour. Derived value-set attributes are then shown in italics when they have no
        /// relation or propagate their value.
        /// </summary>
        protected void DoManageRowCellSetStyleEvent(object gridViewObject, RowCellStyleEventArgs e)
        {
            var gridSource = GridSourceConverter.ConvertToGridSource(gridViewObject, e);
            if (gridSource == null || !gridSource.HasRowData)
            {
                return;
            }

            if (gridSource.XpoObject is not IModuleBase module)
            {
                return;
            }

            var keyColumn = IsKeyColumn(gridSource.GridView, e.Column.FieldName);

            if (gridSource.ModuleIo != null && ModuleIoPropertiesController.SetModuleIoRowCellStyle(gridSource, keyColumn))
            {
                return;
            }

            if (keyColumn)
            {
                e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
                return;
            }

            var attributeBase = GetAttributeFromModule(module, e.Column.FieldName);

            // either no attribute -> not existing for this product/module or attribute error
            if (attributeBase == null)
            {
                e.Appearance.BackColor = GuiSupport.Appearance.ItemNotExistsColor;
                return;
            }

            // if the attribute was disabled
            if (!attributeBase.IsDisplayable())
            {
                e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
                // if it is key
            }
            else if (attributeBase.IsValueSetKeyAttribute)
            {
                e.Appearance.BackColor = GuiSupport.Appearance.ItemValueSetKeyColor;
            }

            // setting italic for non set valueset attributes
            if (attributeBase.IsValueSetAttributeWithValueSet() && attributeBase.AttributeIsDerived())
            {
                if (!attributeBase.HasRelation || attributeBase.IsDerivedAttributeWithPropagation())
                {
                    e.Appearance.FontStyleDelta = FontStyle.Italic;
                }
            }
        }

        /// <summary>
        /// Builds cell tooltips. Attribute-filter rows show the filter description. Module rows
        /// show the attribute's tooltip from GuiToolTipPresenter. The id joins row handle and field
        /// name, for example 3 and "Unbound_Voltage" give "3Unbound_Voltage", so each cell gets its
        /// own tooltip. Cells without an attribute, and hits outside row cells, show none.
        /// </summary>
        protected void DoToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl is not GridControl gridControl ||
                gridControl.GetViewAt(e.ControlMousePosition) is not GridView gridView)
            {
                return;
            }

            var hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
            if (hitInfo.HitTest != GridHitTest.RowCell)
            {
                return;
            }

            if (gridView.GetRow(hitInfo.RowHandle) is AttributeFilter attributeFilter)
            {
                var tooltipText = attributeFilter.Description;
                e.Info = new ToolTipControlInfo(hitInfo.RowHandle + hitInfo.Column.FieldName, tooltipText);
            }
            else if (gridView.GetRow(hitInfo.RowHandle) is IModuleBase moduleBase)
            {
                gridControl.ToolTipController.SetToolTipDuration(15);

                var attributeBase = GetAttributeFromModule(moduleBase, hitInfo.Column.FieldName);

                if (attributeBase != null)
                {
                    var id = hitInfo.RowHandle + hitInfo.Column.FieldName;
                    var guiToolTipPresenter = new GuiToolTipPresenter();
                    e.Info = guiToolTipPresenter.GetToolTipControlInfo(id, attributeBase);
                }
            }
        }

        /// <summary>
        /// Only I/O rows need custom cell editors here; attribute-cell editors are supplied through
        /// DoGetCellValueAttributeType instead.
        /// </summary>
        protected void DoCustomRowCellEdit(object gridViewObject, CustomRowCellEditEventArgs e)
        {

            var gridSource = GridSourceConverter.ConvertToGridSource(gridViewObject, e);
            if (gridSource == null || !gridSource.HasRowData)
            {
                return;
            }

            if (gridSource.ModuleIo != null)
            {
                ModuleIoPropertiesController.RowCellEdit(gridSource, IsKeyColumn(gridSource.GridView, e.Column.FieldName));
            }
        }

        /// <summary>
        /// Use this method to easily process imported/exported data.
        /// </summary>
        private void ManageImportExportAttributes()
        {
            // Opens the import/export form for the active tab. The columns are built in import
            // mode, which also refreshes the import key-column set. Outside the data view every
            // column is read-only and import is disabled. The first grid row must exist and be a
            // FentavexBase; otherwise a FunctionalException reports that there is no data. The
            // form reuses this controller's cell-data and style handlers and reloads the grid
            // after an import.
            if (ActiveView == null)
            {
                return;
            }

            var moduleType = (ModuleType)(ActiveView as IBaseUC).Tag;

            var exportFields = GetDisplayFields(moduleType, true);
            if (fActiveViewType != ViewType.DataView)
            {
                exportFields.ForEach(x => x.DisplayType = GridFieldDisplayFieldType.ReadOnly);
            }

            if (ActiveView.GridView.GetRow(0) is not FentavexBase baseObject)
            {
                throw new FunctionalException(LanguageManager.GetString("Error_ImportNoData"), (string)null);
            }

            var columnView = GetImportExportCollection(baseObject);
            var objectsToProcess = GridHelper.GetObjectToProcess<IModuleBase>(ActiveView.GridView, false);
            columnView.AddRange(objectsToProcess);

            var consoleController = new ImportExportLibraryDataAttributesController(columnView, exportFields, moduleType,
                AttributeFilterController.SelectedAttributeFilter, fLibrarySettingsUC.ShowAllRows);

            consoleController.OnGetCustomColumnData += DoManageCustomUnboundColumnData;
            consoleController.OnGetRowCellStyle += DoManageRowCellSetStyleEvent;
            consoleController.OnAfterImport += ReloadActiveView;
            if (fActiveViewType != ViewType.DataView)
            {
                consoleController.DisableImport();
            }

            consoleController.ShowImportExportForm();
        }

        /// <summary>
        /// Creates a collection typed by the first row's interface. Cases are tried in order, so an
        /// object implementing several of these interfaces gets the first match. Any other type
        /// throws NotSupportedException.
        /// </summary>
        protected EntityCollection<IModuleBase> GetImportExportCollection(IFentavexBase baseObject)
        {
            switch (baseObject)
            {
                case IProduct _:
                    return new EntityCollection<IModuleBase>(typeof(IProduct));
                case IModuleElectrical _:
                    return new EntityCollection<IModuleBase>(typeof(IModuleElectrical));
                case IModuleIo _:
                    return new EntityCollection<IModuleBase>(typeof(IModuleIo));
                case IModuleScada _:
                    return new EntityCollection<IModuleBase>(typeof(IModuleScada));
                case IModuleLogical _:
                    return new EntityCollection<IModuleBase>(typeof(IModuleLogical));
                case IModuleDocument _:
                    return new EntityCollection<IModuleBase>(typeof(IModuleDocument));
                case ITemplateElectrical _:
                    return new EntityCollection<IModuleBase>(typeof(ITemplateElectrical));
                case ITemplateLogical _:
                    return new EntityCollection<IModuleBase>(typeof(ITemplateLogical));
                case ITemplateScada _:
                    return new EntityCollection<IModuleBase>(typeof(ITemplateScada));
                case ITemplateDocument _:
                    return new EntityCollection<IModuleBase>(typeof(ITemplateDocument));
            }

            throw new NotSupportedException($"Moduletype {baseObject.GetType()} is not supported");
        }

        /// <summary>
        /// Shows the changed entity in the memo when it is a module and comes from a grid.
        /// </summary>
        public override void DoOnChanged(GridView gridView, IFentavexBase entity)
        {
            if (gridView != null)
            {
                if (entity is ModuleBase module)
                {
                    SetMemoDescription(module);
                }
            }
        }

        /// <summary>
        /// Decides whether a cell editor opens read-only. For I/O rows the I/O controller goes
        /// first and may mark the event handled. Key columns keep whatever the grid decided. In the
        /// data view, cells whose attribute is missing or not displayable are locked; in the
        /// relation view every attribute cell is locked.
        /// </summary>
        private void DoBeforeShowingGridEditor(object gridViewObject, BeforeShowingGridEditorEventArgs e)
        {
            var gridSource = GridSourceConverter.ConvertToGridSource(gridViewObject, e);
            if (gridSource == null || !gridSource.HasRowData)
            {
                return;
            }

            if (gridSource.XpoObject is not ModuleBase module)
            {
                return;
            }

            var keyColumn = IsKeyColumn(gridSource.GridView, gridSource.GridEditor.Column.FieldName);

            if (gridSource.ModuleIo != null)
            {
                ModuleIoPropertiesController.SetColumnReadOnly(gridSource, keyColumn);

                if (e.Handled)
                {
                    return;
                }
            }

            if (keyColumn)
            {
                return;
            }

            if (fActiveViewType == ViewType.DataView)
            {
                IAttributeBase attributeBase = GetAttributeFromModule(module, e.Column.FieldName);
                // In the data view missing attributes and attributes that are not displayable are locked.
                e.ReadOnly = attributeBase == null || !attributeBase.IsDisplayable();
            }
            else if (fActiveViewType == ViewType.RelationView)
            {
                e.ReadOnly = true;
            }
        }

        /// <summary>
        /// A column is a key column when its name is one of the base columns from the latest
        /// GetDisplayFields call. Grids tagged as the import form use the import set, which
        /// ManageImportExportAttributes fills before opening that form. A null grid uses the main
        /// set. A non-null Tag is unboxed to TmForms, so grids passed here carry either no Tag or a
        /// TmForms value.
        /// </summary>
        protected bool IsKeyColumn(GridView gridView, string columnName)
        {
            if (gridView != null && gridView.Tag != null && (TmForms)gridView.Tag == TmForms.ImportLibraryDataAttributeForm)
            {
                return fImportBaseFields.Contains(columnName);
            }

            return fBaseFields.Contains(columnName);
        }

        /// <summary>
        /// Attribute button clicks in the main grids go through this controller's shared
        /// AttributeController.
        /// </summary>
        private void DoClickEditButtonArticleAttribute(object sender, ButtonPressedEventArgs e)
        {
            DoClickEditButtonAttribute(sender, e, AttributeController);
        }

        /// <summary>
        /// Handles a button click inside a grid attribute cell. It acts on the first selected row,
        /// lets the attribute controller change the value, and refreshes that row and, when the
        /// active filter shows the attribute, the grid data. When the edited attribute is a
        /// value-set key, every value-set attribute of the same module is refreshed as well, since
        /// their allowed values depend on the key.
        /// </summary>
        internal void DoClickEditButtonAttribute(object sender, ButtonPressedEventArgs e,
            AttributeController attributeController)
        {
            if (sender is not ButtonEdit buttonEdit ||
                buttonEdit.Parent is not GridControl gridControl ||
                gridControl.FocusedView is not GridView gridView)
            {
                return;
            }

            var index = gridView.GetSelectedRows()[0];

            if (gridView.GetRow(index) is not IModuleBase moduleBase)
            {
                return;
            }

            var attributeBase = GetAttributeFromModule(moduleBase, gridView.FocusedColumn.FieldName);
            attributeController.ManageAttributeValueChange(attributeBase, e, gridView);

            gridView.RefreshRow(index);
            RefreshRelatedAttributes(attributeBase);

            // check also attributes which have valueset as this one (e.g. when a product family key of an artice is changed also "Description_1" and all others need to be checked for values) 
            if (!attributeBase.IsValueSetKeyAttribute)
            {
                return;
            }

            attributeBase.Module.Attributes.Where(a => a.ValueSetType != AttributeValueSetType.NoValueSet)
                .ForEach(RefreshRelatedAttributes);
        }

        /// <summary>
        /// Refreshes all data of the active grid, but only when the current filter has a column for
        /// this attribute; otherwise the change is not visible and nothing happens.
        /// </summary>
        protected void RefreshRelatedAttributes(IAttributeBase attribute)
        {
            if (BusinessServices.AttributeFilter.HasColumnForCurrentFilter(attribute) == false)
            {
                return;
            }

            ActiveView.GridView.RefreshData();
        }

        /// <summary>
        /// Supplies the editor for an attribute cell through e.RepositoryItem and returns null on
        /// every path. Key columns and non-module rows get nothing. Editors are cached per owner
        /// definition id (Guid.Empty when there is no owner), object Oid, function and column. In
        /// the relation view the editor is a read-only string editor, because those cells show
        /// relation ids.
        /// </summary>
        private GridField DoGetCellValueAttributeType(IFentavexBase fentavexBase, CustomRowCellEditEventArgs e)
        {
            if (fentavexBase is not ModuleBase moduleBase)
            {
                return null;
            }

            var attributeName = e.Column.FieldName;
            var oid = moduleBase.Oid;
            var function = moduleBase.Function;
            var definitionId = Guid.Empty;
            if (IsKeyColumn(null, attributeName))
            {
                return null;
            }

            if (moduleBase.GetOwner() != null)
            {
                definitionId = moduleBase.GetOwner().DefinitionId;
            }

            var attributeKey = new AttributeKey(definitionId, oid, function, attributeName);

            if (fRepositoryItems.Keys.Contains(attributeKey))
            {
                e.RepositoryItem = fRepositoryItems[attributeKey];
                return null;
            }

            var attributeGridFieldHelper = new AttributeGridFieldHelper(GetAttributeFromModule(moduleBase, attributeName));
            var gridField = attributeGridFieldHelper.GetGridFieldForAttribute();

            if (gridField == null || ActiveView == null)
            {
                return null;
            }

            if (fActiveViewType == ViewType.RelationView)
            {
                gridField.DisplayType = GridFieldDisplayFieldType.ReadOnly;
                gridField.FieldType = typeof(string);
            }

            var repositoryItem = ActiveView.GridController.CreateRepositoryItemFromGridField(gridField);

            if (fActiveViewType == ViewType.RelationView)
            {
                repositoryItem.ReadOnly = true;
            }

            fRepositoryItems.Add(attributeKey, repositoryItem);
            e.RepositoryItem = repositoryItem;
            return null;
        }

        /// <summary>
        /// Walks up the owner chain until it reaches a LibraryProduct. It returns null when the
        /// start is null, the chain ends, or an owner is not ILinked.
        /// </summary>
        private LibraryProduct GetLibraryProduct(ILinked linkee)
        {
            if (linkee == null)
            {
                return null;
            }

            var owner = linkee.GetOwner();

            return owner switch
            {
                LibraryProduct libraryProduct => libraryProduct,
                _ => GetLibraryProduct(owner as ILinked)
            };
        }

        /// <summary>
        /// Joins product definition ids from the root down with backslashes; for example root "P1"
        /// with child "P2" gives "P1\P2". A null product gives null.
        /// </summary>
        private string GetIdAsPath(LibraryProduct libraryProduct)
        {
            if (libraryProduct == null)
            {
                return null;
            }

            var uniqueId = libraryProduct.ProductDefinition.Id;
            return libraryProduct.IsRoot
                ? uniqueId
                : $"{GetIdAsPath(libraryProduct.Parent)}\\{uniqueId}";
        }

        /// <summary>
        /// Follows Parent links until it reaches a root product.
        /// </summary>
        private LibraryProduct GetTopParentLibraryProduct(LibraryProduct libraryProduct)
        {
            return libraryProduct.IsRoot
                ? libraryProduct
                : GetTopParentLibraryProduct(libraryProduct.Parent);
        }

        private void GridController_OnCustomDisplayTextEvent(object sender, CustomDisplayTextEventArgs e)
        {
            ModuleIoPropertiesController.SetDisplayText(e);
        }

        /// <summary>
        /// Computes the fixed unbound columns from the row's library product when data is read.
        /// StructureId and path are taken as they are, even when null; Id is the product's own id;
        /// RootId, Name and NameExtra come from the top root product; the code descriptions come
        /// from the product's tag. When there is no library product, or the column is an attribute
        /// column or data is being written, control falls through to the I/O controller and then to
        /// the attribute handling.
        /// </summary>
        internal void DoManageCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            var fieldName = e.Column.FieldName;
            var moduleBase = e.Row as ModuleBase;
            if (e.IsGetData && fieldName.StartsWith("Unbound_"))
            {
                var libraryProduct = GetLibraryProduct(moduleBase);
                switch (e.Column.FieldName)
                {
                    case ColumnNameUnboundStructureId:
                        e.Value = libraryProduct?.StructureId;
                        return;
                    case ColumnNameUnboundIdAsPath:
                        e.Value = GetIdAsPath(libraryProduct);
                        return;
                    case ColumnNameUnboundId:
                        if (libraryProduct != null)
                        {
                            e.Value = libraryProduct.ProductDefinition.Id;
                            return;
                        }

                        break;
                    case ColumnNameUnboundRootId:
                        if (libraryProduct != null)
                        {
                            libraryProduct = GetTopParentLibraryProduct(libraryProduct);
                            e.Value = libraryProduct.ProductDefinition.Id;
                            return;
                        }

                        break;
                    case ColumnNameUnboundName:
                        if (libraryProduct != null)
                        {
                            libraryProduct = GetTopParentLibraryProduct(libraryProduct);
                            e.Value = libraryProduct.ProductDefinition.Name;
                            return;
                        }

                        break;
                    case ColumnNameUnboundNameExtra:
                        if (libraryProduct != null)
                        {
                            libraryProduct = GetTopParentLibraryProduct(libraryProduct);
                            e.Value = libraryProduct.ProductDefinition.NameExtra;
                            return;
                        }

                        break;
                    case ColumnNameUnboundCodeDescription:
                        if (libraryProduct != null)
                        {
                            e.Value = libraryProduct.Tag.CodeDescription;
                            return;
                        }

                        break;
                    case ColumnNameUnboundCodeDescriptionExtra:
                        if (libraryProduct != null)
                        {
                            e.Value = libraryProduct.Tag.CodeDescriptionExtra;
                            return;
                        }

                        break;
                }
            }

            if (!IsUnboundColumnHandled(moduleBase, e))
            {
                HandleAttributeColumnData(moduleBase, fieldName, e);
            }
        }

        /// <summary>
        /// I/O rows are offered to the I/O controller first; true means it has supplied the cell
        /// value itself.
        /// </summary>
        private bool IsUnboundColumnHandled(IModuleBase module, CustomColumnDataEventArgs e)
        {
            return module is ModuleIo && ModuleIoPropertiesController.SetCustomUnboundColumnData(e.Row as IModuleIo, e);
        }

        /// <summary>
        /// Data view: writing stores the cell value into the attribute and refreshes related
        /// columns, and reading returns the attribute value, or null when the attribute is missing.
        /// Relation view: reading shows the relation id only when the attribute has a relation, and
        /// writes are ignored. Other view types leave the cell untouched.
        /// </summary>
        private void HandleAttributeColumnData(IModuleBase module, string fieldName, CustomColumnDataEventArgs e)
        {
            var attributeBase = GetAttributeFromModule(module, fieldName);

            switch (fActiveViewType)
            {
                case ViewType.DataView when e.IsSetData:
                    if (attributeBase == null)
                    {
                        return;
                    }

                    attributeBase.ValueAsObject = e.Value;
                    RefreshRelatedAttributes(attributeBase);
                    break;
                case ViewType.DataView when e.IsGetData:
                    e.Value = attributeBase?.ValueAsObject;
                    break;
                case ViewType.RelationView when e.IsGetData:
                    {
                        if (attributeBase == null)
                        {
                            return;
                        }

                        if (attributeBase.HasRelation)
                        {
                            e.Value = attributeBase.AttributeRelationId;
                        }

                        break;
                    }
            }
        }
        #endregion

        #region bus methods

        /// <summary>
        /// After the base reload, the whole form is rebuilt from scratch through BuildForm.
        /// </summary>
        protected internal override void ReloadData()
        {
            base.ReloadData();
            BuildForm();
        }

        /// <summary>
        /// Empties the attribute editor cache; for the I/O tab the I/O controller's editor cache is
        /// emptied too.
        /// </summary>
        public void ClearGridFieldsAndRepositoryItemsInCache(ModuleType moduleType)
        {
            fRepositoryItems.Clear();

            if (moduleType == ModuleType.ModuleIo)
            {
                ModuleIoPropertiesController.ClearRepositoryItemsInCache();
            }
        }

        #endregion

        #endregion

        #region properties

        /// <summary>
        /// Active grid of the library data control
        /// </summary>
        protected IBaseGridUC ActiveView => fLibraryDataUc.ActiveView;

        /// <summary>
        /// Possible views for the data
        /// </summary>
        private enum ViewType
        {
            /// <summary>
            /// Unknown is the default value, held until SetViewTypeUC selects a row.
            /// </summary>
            Unknown,
            DataView,
            RelationView
        }

        #endregion

        #region IDisposable implementation

        /// <summary>
        /// dispose method of this instance of the controller
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The user controls are disposed and the field lists and editor cache emptied only on
            // explicit disposal, not from a finaliser.
            base.Dispose(disposing);

            if (!disposing)
            {
                return;
            }

            fLibraryDataUc?.Dispose();
            fLibraryDataUc = null;

            fInformationUC?.Dispose();
            fInformationUC = null;

            fLibrarySettingsUC?.Dispose();
            fLibrarySettingsUC = null;

            fViewTypesUC?.Dispose();
            fViewTypesUC = null;

            fDisplayFieldsLogicalTemplate?.Clear();
            fDisplayFieldsLogicalTemplate = null;

            fDisplayFieldsScadaTemplate?.Clear();
            fDisplayFieldsScadaTemplate = null;

            fDisplayFieldsElectricalTemplate?.Clear();
            fDisplayFieldsElectricalTemplate = null;

            fDisplayFieldsDocumentTemplate?.Clear();
            fDisplayFieldsDocumentTemplate = null;

            fRepositoryItems?.Clear();
        }

        #endregion

        #region static view model

        /// <summary>
        /// Row model for the view-type grid. Instances are compared by reference, and the property
        /// names are bound by the grid field names "ViewName" and "ViewDescription".
        /// </summary>
        private class ViewTypeObject
        {
            public ViewTypeObject(string name, string description, ViewType type)
            {
                ViewDescription = description;
                ViewName = name;
                ViewType = type;
            }

            public string ViewName { get; }

            public string ViewDescription { get; }

            public ViewType ViewType { get; }
        }

        #endregion
    }

    #endregion
}
