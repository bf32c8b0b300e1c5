/*
 * Runs one engineering grid tab page for a single module type. The tab and its grid are built the
 * first time the tab page is requested, and only if the user has the module's permission; each
 * reload then refills the grid from the engineering product data source. Grid events come back
 * here. Unbound columns whose caption is an attribute name are read and written through the data
 * source's attributes, and the cell style, read-only state, editors, lookup lists and tooltips are
 * worked out from those attributes. For IO modules, several handlers first pass the work to the
 * module IO properties controller, and some stop when it reports that it handled the event.
 * TabPage must be read before ReloadTabPage, SaveUserSettings or GetVisibleRows, and the per-cell
 * handlers are attached only at the end of each reload.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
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
using Ninject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Builders;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Controllers.DataSource;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Engineering;
using Fentavex.TypicalManager.Client.TreeView.DataSource;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.UserControls.ToolTip;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Extensions;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Controller for one engineering tab. It is created with a fixed module type and permission,
    /// and it reaches the grid and every attribute lookup through the injected data source.
    /// </summary>
    internal sealed class EngineeringTabPageController
        : BaseController, IEngineeringTabPageController
    {
        #region Field

        /// <summary>
        /// Selects the columns, image, caption and IO-specific paths, and is stored in the grid's
        /// Tag and FunctionId.
        /// </summary>
        private readonly ModuleType fModuleType;
        /// <summary>
        /// Checked in CreateTabPage. If it is denied, no grid is created and fModuleUC stays null.
        /// </summary>
        private readonly ModulePermission fModulePermission;
        /// <summary>
        /// Set only in InitModuleUC, so it is null until TabPage has been read once with permission
        /// granted.
        /// </summary>
        private BaseGridUC fModuleUC;
        /// <summary>
        /// Cached result of CreateTabPage. A null result is not remembered, so permission is
        /// checked again on each later read.
        /// </summary>
        private ITabPage fTabPage;
        private EngineeringImageHelper fEngineeringImageHelper;
        private IEngineeringDisplayFieldsBuilder fEngineeringDisplayFieldsBuilder;
        private AttributeController fAttributeController;
        private IEngineeringModuleIoPropertiesController fModuleIoPropertiesController;

        /// <summary>
        /// Supplies the rows, attribute lookups, attribute values, module IO records and default
        /// sort order used by all handlers.
        /// </summary>
        private readonly EngineeringProductDataSource fDataSource;

        #endregion

        #region Constructor

        /// <summary>
        /// Only stores its arguments. The grid is built lazily when the TabPage property is first
        /// read.
        /// </summary>
        internal EngineeringTabPageController(ModuleType moduleType,
            ModulePermission modulePermission,
            EngineeringProductDataSource dataSource)
            : base(GuiView.Engineering)
        {
            fModuleType = moduleType;
            fModulePermission = modulePermission;
            fDataSource = dataSource;
            // FormTag is set here and again in InitModuleUC, so it holds the same value before and
            // after the grid exists.
            FormTag = (int)TmForms.Engineering;
        }

        #endregion

        #region Property

        /// <summary>
        /// Resolved from the service locator on every access rather than kept, unlike the lazily
        /// created helpers below.
        /// </summary>
        private IEngineeringCacheManager CacheManager
        {
            get
            {
                return ServiceLocator.Get<IEngineeringCacheManager>();
            }
        }

        private EngineeringImageHelper EngineeringImageHelper
        {
            get
            {
                return fEngineeringImageHelper ?? (fEngineeringImageHelper = new EngineeringImageHelper());
            }
        }

        private IEngineeringDisplayFieldsBuilder EngineeringDisplayFieldsBuilder
        {
            get
            {
                return fEngineeringDisplayFieldsBuilder ?? (fEngineeringDisplayFieldsBuilder
                            = new EngineeringDisplayFieldsBuilder());
            }
        }

        /// <summary>
        /// Resolved from the service locator once and then reused, so every IO handler talks to the
        /// same instance.
        /// </summary>
        private IEngineeringModuleIoPropertiesController ModuleIoPropertiesController
        {
            get
            {
                return fModuleIoPropertiesController ?? (fModuleIoPropertiesController
                    = ServiceLocator.Get<IEngineeringModuleIoPropertiesController>());
            }
        }

        private AttributeController AttributeController
        {
            get
            {
                return fAttributeController ?? (fAttributeController = new AttributeController());
            }
        }

        /// <summary>
        /// Returns null when the module permission is missing. Otherwise it builds the grid through
        /// InitModuleUC and wraps it in a tab with the module type's caption and image.
        /// </summary>
        private ITabPage CreateTabPage()
        {
            var securityService = ServiceLocator.Get<ISecurityService>();
            if (!securityService.HasPermission(fModulePermission))
            {
                return null;
            }

            return UserControlBuilder.BuildTabPage(fModuleType.GetCaption(), fModuleType,
                InitModuleUC(), EngineeringImageHelper.GetImageForModuleType(fModuleType));
        }

        #endregion

        #region IEngineeringTabPageController Members

        ITabPage IEngineeringTabPageController.TabPage
        {
            get
            {
                // If CreateTabPage returned null, the field stays null, so a later read retries
                // both the permission check and the build.
                return fTabPage ?? (fTabPage = CreateTabPage());
            }
        }

        ModuleType IEngineeringTabPageController.ModuleType
        {
            get
            {
                return fModuleType;
            }
        }

        /// <summary>
        /// Refills the grid for a new attribute filter and row/column scope, and logs how long it
        /// took. Requires fModuleUC to exist, which means TabPage was read first.
        /// </summary>
        void IEngineeringTabPageController.ReloadTabPage(AttributeFilter attributeFilter, bool showAllColumns, bool showAllRows)
        {
            var tabPageReloadStopwatch = ExecutionTimer.StartNew("EngineeringTabPageController",
                $"{nameof(EngineeringTabPageController)}-{nameof(IEngineeringTabPageController.ReloadTabPage)} {fModuleType} AllRows:{showAllRows} columns:{showAllColumns} AttrFilter:{attributeFilter?.Oid}");

            DialogProgress.SetText(Resources.Preparing_Data.FormatResource(fModuleType.GetCaption()));

            try
            {
                // The layout is saved before the columns are replaced so that
                // RestoreLayoutSettings can put the user's layout back on the new column set.
                fModuleUC.SaveLayoutSettings();
                // Handlers are detached so that unbound data, style and editor callbacks do not
                // fire against a half-configured grid.
                RemoveEvents(fModuleUC);
                fModuleUC.BeginDataUpdate();
                fModuleUC.BeginUpdate();

                // Tab-level caches are cleared before new data arrives, so cached repository items
                // and values from the previous content are not reused.
                CacheManager.ClearCacheForTabPageChange();
                // When the team-work service has no usable configuration, the grid is configured
                // with an empty list instead of calling the data source.
                var engineeringWrappers = ServiceLocator.Get<IGuiTeamWorkService>().HasUsableConfiguration
                    ? fDataSource.GetDataSource(attributeFilter?.Oid, showAllRows)
                    : new List<Interfaces.EngineeringWrapper>();
                var moduleGridFields = GetDisplayFields(attributeFilter, showAllColumns);
                fModuleUC.GridController.Configure(engineeringWrappers, moduleGridFields);

                fModuleUC.AllowDrop = true;

                fModuleUC.RestoreLayoutSettings();
            }
            finally
            {
                // The finally block reattaches the handlers and ends both update scopes even when
                // loading throws, so the grid is not left frozen.
                SetEvents(fModuleUC);
                fModuleUC.EndDataUpdate();
                fModuleUC.EndUpdate();
            }

            // Sorting runs after EndUpdate, once the handlers and data are in place again.
            fModuleUC.SortWithDefaultOrder();
            tabPageReloadStopwatch.StopAndLog();
        }

        void IEngineeringTabPageController.SaveUserSettings()
        {
            fModuleUC.SaveLayoutSettings();
        }

        /// <summary>
        /// Collects the wrapper objects of the rows currently visible, in display order.
        /// </summary>
        List<Interfaces.EngineeringWrapper> IEngineeringTabPageController.GetVisibleRows()
        {
            var engineeringWrapperList = new List<Interfaces.EngineeringWrapper>();

            // GetNextVisibleRow works on visible indexes. Starting from -1 gives the first visible
            // index, and Int32.MinValue marks that there are no more.
            var rowHandle = fModuleUC.GridView.GetNextVisibleRow(-1);
            while (rowHandle != Int32.MinValue)
            {
                // Each visible index is converted to a row handle before GetRow. Rows whose object
                // is not an EngineeringWrapper are skipped.
                if (fModuleUC.GridView.GetRow(fModuleUC.GridView.GetVisibleRowHandle(rowHandle)) is Interfaces.EngineeringWrapper row)
                {
                    engineeringWrapperList.Add(row);
                }
                rowHandle = fModuleUC.GridView.GetNextVisibleRow(rowHandle);
            }

            return engineeringWrapperList;
        }

        #endregion

        #region Method

        /// <summary>
        /// Builds the grid once. Only the events attached here stay connected for the life of the
        /// control; the per-cell handlers are added by ReloadTabPage.
        /// </summary>
        private BaseGridUC InitModuleUC()
        {
            // The initial columns use no attribute filter and not all columns.
            var moduleGridFields = GetDisplayFields(null, false);

            fModuleUC = new BaseGridUC(GuiView.Engineering, DragDropMode.Engineering);
            FunctionId = (int)fModuleType;
            FormTag = (int)TmForms.Engineering;
            SetTags(fModuleUC, Position.SameAsParent);
            SetDelegates(fModuleUC);
            fModuleUC.GridView.FocusedRowChanged += GridView_FocusedRowChanged;

            // The IO-only delegates and value-change handlers are attached only for the IO module
            // type.
            if (fModuleType == ModuleType.IO)
            {
                ModuleIoPropertiesController.SetModuleIoBaseDelegates(fModuleUC, TmFunctions.Project_Maintenance_Engineering);
                fModuleUC.GridController.OnLookupValueDtoChanging += OnLookupValueDtoChanging;
                fModuleUC.GridController.OnTextValueChanged += OnTextValueDtoChanged;
            }

            SetEventForAttributeLookUpDataSource(fModuleUC, fModuleType);
            fModuleUC.OnGetDefaultSorting += DoGetDefaultSorting;
            // The grid is configured with null data so that the columns exist before the first
            // reload supplies rows.
            fModuleUC.GridController.Configure(null, moduleGridFields);
            fModuleUC.Tag = fModuleType;
            fModuleUC.AllowDrop = true;
            // Limits how many rows DevExpress examines when it calculates best-fit column widths.
            fModuleUC.GridView.BestFitMaxRowCount = 75;

            new GuiToolTipPresenter().ExtendUserControl(fModuleUC);
            return fModuleUC;
        }

        private void GridView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (sender is BaseGridUC gridUC)
            {
                var dtoEngineering = gridUC.GetFocusedRecord<Interfaces.EngineeringWrapper>();
            }
        }

        /// <summary>
        /// Passes the edit to the IO controller only for the ChannelAddress column of an IO module.
        /// Any other column returns false without further work.
        /// </summary>
        private bool OnTextValueDtoChanged(IDtoDataSource dto, object editValue,
            DevExpress.XtraGrid.Views.Grid.GridView gridView)
        {
            if (fModuleType != ModuleType.IO || gridView.FocusedColumn.FieldName != "ChannelAddress")
            {
                return false;
            }

            return ModuleIoPropertiesController.DoOnTextValueChanged(dto, editValue, gridView);
        }

        /// <summary>
        /// Attribute columns are recognised by the "Unbound_" field name prefix. Their caption is
        /// the attribute name, so the new value is written straight to that attribute and true is
        /// returned.
        /// </summary>
        private bool OnLookupValueDtoChanging(IDtoDataSource dto, ChangingEventArgs e, GridView gridView)
        {
            if (gridView.FocusedColumn.FieldName.StartsWith("Unbound_"))
            {
                UpdateAttributeValue(gridView.GetFocusedRow() as Interfaces.EngineeringWrapper, gridView.FocusedColumn.Caption, e.NewValue);
                return true;
            }

            // Outside IO modules, non-attribute lookups return true without further processing.
            // For IO modules the result comes from the IO controller.
            if (fModuleType != ModuleType.IO)
            {
                return true;
            }

            return ModuleIoPropertiesController.DoOnLookupValueDtoChanging(dto, e, gridView);
        }

        private List<GridField> GetDisplayFields(AttributeFilter attributeFilter, bool showAllColumns)
        {
            return EngineeringDisplayFieldsBuilder.GetDisplayFields(fModuleType, attributeFilter, showAllColumns);
        }

        /// <summary>
        /// Template module types and Cubicle get no popup filtering, so their attribute lookups
        /// always show the full list.
        /// </summary>
        private void SetEventForAttributeLookUpDataSource(IBaseGridUC baseGridUC, ModuleType moduleType)
        {
            if (IsModuleTypeTemplateType(moduleType) || moduleType == ModuleType.Cubicle)
            {
                return;
            }

            baseGridUC.GridController.OnLookUpBeforePopup += OnLookUpBeforePopup;
        }

        private bool IsModuleTypeTemplateType(ModuleType moduleType)
        {
            return (moduleType == ModuleType.CircuitsTemplate ||
                    moduleType == ModuleType.ModulesTemplate ||
                    moduleType == ModuleType.PanelTemplate ||
                    moduleType == ModuleType.StationTemplate);
        }

        /// <summary>
        /// Reacts only to LookUpEdit editors whose name starts with "Unbound_", meaning attribute
        /// columns.
        /// </summary>
        private void OnLookUpBeforePopup(object sender, EventArgs e)
        {
            if (!(sender is LookUpEdit lookUpEdit) || !lookUpEdit.Name.StartsWith("Unbound_"))
            {
                return;
            }

            GetAttributeLookupValues(lookUpEdit);
        }

        /// <summary>
        /// Narrows an attribute lookup's list to the items the attribute allows, and does nothing
        /// if any step fails to resolve.
        /// </summary>
        private void GetAttributeLookupValues(LookUpEdit lookUpEdit)
        {
            // The attribute is found by the focused column's caption. SingleOrDefault throws if
            // the focused row has two attributes with that name.
            var attribute = GetAttributes(fModuleUC.GridView.GetFocusedRow())
                .SingleOrDefault(a => a.Name == fModuleUC.GridView.FocusedColumn.Caption);
            if (attribute == null)
            {
                return;
            }

            // When the attribute has a relation value attribute, the allowed items are taken from
            // that attribute instead of this one.
            var relationObj = attribute.AttributeRelationValueAttribute ?? attribute;

            if (!(relationObj is IAttributeLookUp attributeLookUp))
            {
                return;
            }

            // If the DataSource is not an EntityCollection<ILookUpListItem>, the null-conditional
            // yields null and the list is left as it is.
            var lookUpList = (lookUpEdit.Properties.DataSource as EntityCollection<ILookUpListItem>)?.
                Where(x => attributeLookUp.AllowedLookUpListItems.Contains(x));

            if (lookUpList == null)
            {
                return;
            }

            lookUpEdit.Properties.DataSource = lookUpList;
            // The drop-down height is set to the filtered count. For example, 4 allowed items out
            // of 20 shows 4 rows.
            lookUpEdit.Properties.DropDownRows = lookUpList.Count();
        }

        /// <summary>
        /// Type checks are tried in order and the first match supplies the attributes. Any other
        /// row type gives an empty sequence, so lookups for it find nothing.
        /// </summary>
        private IEnumerable<IAttributeBase> GetAttributes<T>(T row)
        {
            if (row is IInstanceProduct product)
            {
                return product.Attributes;
            }
            if (row is InstanceModuleIo moduleIo)
            {
                return moduleIo.Attributes;
            }
            if (row is InstanceModuleDocument moduleDocument)
            {
                return moduleDocument.Attributes;
            }
            if (row is InstanceModuleLogical moduleLogical)
            {
                return moduleLogical.Attributes;
            }
            if (row is InstanceModuleScada moduleScada)
            {
                return moduleScada.Attributes;
            }
            if (row is InstanceModuleElectrical moduleElectrical)
            {
                return moduleElectrical.Attributes;
            }

            return Enumerable.Empty<IAttributeBase>();
        }

        /// <summary>
        /// Attaches the per-cell handlers. It must stay paired with RemoveEvents, which removes the
        /// same eight handlers, so that a reload does not subscribe them twice.
        /// </summary>
        private void SetEvents(BaseGridUC moduleUC)
        {
            moduleUC.GridController.DoCustomUnboundColumnData += DoManageCustomUnboundColumnData;
            moduleUC.RowCellSetStyleEvent += DoManageRowCellSetStyleEvent;
            moduleUC.BeforeShowingGridEditor += SetReadOnlyBeforeShowingGridEditor;
            moduleUC.GridController.DoButtonEditOnClickEvent += DoClickEditButtonArticleAttribute;
            moduleUC.GridController.OnGetDtoCellValueType += GetCellValueAttributeType;
            moduleUC.GridControl.ToolTipController.GetActiveObjectInfo += DoToolTipController_GetActiveObjectInfo;
            moduleUC.GridView.CustomRowCellEdit += DoCustomRowCellEdit;
            moduleUC.GridController.OnCustomDisplayTextEvent += DoCustomDisplayTextEvent;
        }

        private void RemoveEvents(BaseGridUC moduleUC)
        {
            moduleUC.GridController.DoCustomUnboundColumnData -= DoManageCustomUnboundColumnData;
            moduleUC.RowCellSetStyleEvent -= DoManageRowCellSetStyleEvent;
            moduleUC.BeforeShowingGridEditor -= SetReadOnlyBeforeShowingGridEditor;
            moduleUC.GridController.DoButtonEditOnClickEvent -= DoClickEditButtonArticleAttribute;
            moduleUC.GridController.OnGetDtoCellValueType -= GetCellValueAttributeType;
            moduleUC.GridControl.ToolTipController.GetActiveObjectInfo -= DoToolTipController_GetActiveObjectInfo;
            moduleUC.GridView.CustomRowCellEdit -= DoCustomRowCellEdit;
            moduleUC.GridController.OnCustomDisplayTextEvent -= DoCustomDisplayTextEvent;
        }

        /// <summary>
        /// Explicit interface member that forwards to the private handler, so outside callers use
        /// the same logic as the grid event.
        /// </summary>
        void IEngineeringTabPageController.DoManageCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            DoManageCustomUnboundColumnData(sender, e);
        }

        /// <summary>
        /// Supplies or stores values for unbound columns. The column caption is taken as the
        /// attribute name.
        /// </summary>
        private void DoManageCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // While the progress dialog is shown, its text is updated because this event fires per
            // cell during data preparation.
            if (DialogProgress.IsVisible())
            {
                DialogProgress.SetText(Resources.Preparing_Data.FormatResource(Resources.Gridheader_Attribute));
            }

            if (!(e.Row is Interfaces.EngineeringWrapper wrapper))
            {
                return;
            }

            // For IO modules the IO controller gets first chance, using the module IO record
            // looked up for the wrapper. A true result means it has set the data itself.
            if (fModuleType == ModuleType.IO && ModuleIoPropertiesController.SetCustomUnboundColumnData(fDataSource.GetModuleIo(wrapper), e))
            {
                return;
            }

            var attributeName = e.Column.Caption;
            // Writes go through UpdateAttributeValue, which also clears the attribute value cache.
            // Reads come straight from the data source.
            if (e.IsSetData)
            {
                UpdateAttributeValue(wrapper, attributeName, e.Value);
            }
            else if (e.IsGetData)
            {
                e.Value = fDataSource.GetAttributeValue(wrapper, attributeName);
            }
        }

        /// <summary>
        /// Runs when the button of an in-place ButtonEdit is clicked. The grid is found through the
        /// editor's parent GridControl and its focused view.
        /// </summary>
        private void DoClickEditButtonArticleAttribute(object sender, ButtonPressedEventArgs e)
        {
            if (!(sender is ButtonEdit buttonEdit) || !(buttonEdit.Parent is GridControl gridControl) || !(gridControl.FocusedView is GridView view))
            {
                return;
            }

            // The first selected row is used as the row being edited.
            var rowHandle = view.GetSelectedRows()[0];

            if (!(view.GetRow(rowHandle) is Interfaces.EngineeringWrapper wrapper))
            {
                return;
            }

            var attribute = GetAttribute(wrapper, view.FocusedColumn.Caption);

            AttributeController.ManageAttributeValueChange(attribute, e, view);

            // The cache is cleared and the row refreshed after the change so that its unbound
            // cells are read again with the new value.
            ClearAttributeValueCache();
            view.RefreshRow(rowHandle);
        }

        GridField IEngineeringTabPageController.GetCellValueAttributeType(IDtoDataSource dto, CustomRowCellEditEventArgs e)
        {
            return GetCellValueAttributeType(dto, e);
        }

        /// <summary>
        /// The result is null on every path. Its effect is to set e.RepositoryItem when an
        /// attribute editor is available, and otherwise leave the default editor in place.
        /// </summary>
        private GridField GetCellValueAttributeType(IDtoDataSource dto, CustomRowCellEditEventArgs e)
        {
            if (!(dto is Interfaces.EngineeringWrapper wrapper))
            {
                return null;
            }

            var repositoryItem = GetAttributeGridFieldRepositoryItem(wrapper, e.Column.Caption);
            if (repositoryItem != null)
            {
                e.RepositoryItem = repositoryItem;
            }

            return null;
        }

        /// <summary>
        /// Returns the editor for the attribute named by the column caption, creating it once per
        /// attribute global id and keeping it in the cache manager.
        /// </summary>
        private RepositoryItem GetAttributeGridFieldRepositoryItem(Interfaces.EngineeringWrapper wrapper, string fieldName)
        {
            var attribute = GetAttribute(wrapper, fieldName);
            if (attribute == null)
            {
                return null;
            }

            var attributeGlobalIdAsString = attribute.GetGlobalId().ToString();
            // Because the key is the global id as a string, all rows whose attribute shares that
            // id reuse one repository item until the cache is cleared.
            if (CacheManager.TryGetRepositoryItem(attributeGlobalIdAsString, out DevExpress.XtraEditors.Repository.RepositoryItem repItem))
            {
                return repItem;
            }

            var attributeGridFieldHelper = new AttributeGridFieldHelper(attribute);
            var gridField = attributeGridFieldHelper.GetGridFieldForAttribute();
            // A missing grid field or grid returns null without caching anything, so the next call
            // tries again.
            if (gridField == null || fModuleUC == null)
            {
                return null;
            }

            var repositoryItem = fModuleUC.GridController.CreateRepositoryItemFromGridField(gridField);
            CacheManager.SetRepositoryItem(attributeGlobalIdAsString, repositoryItem);

            return repositoryItem;
        }

        /// <summary>
        /// Supplies tooltips for grid cells only. Headers, group rows and empty space get none.
        /// </summary>
        private void DoToolTipController_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (!(e.SelectedControl is GridControl gridControl) || !(gridControl.GetViewAt(e.ControlMousePosition) is GridView view))
            {
                return;
            }

            GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);

            // Handle cell
            if (hitInfo.HitTest != GridHitTest.RowCell)
            {
                return;
            }

            var gridRow = view.GetRow(hitInfo.RowHandle);

            // AttributeFilter rows show their description. Engineering rows show an attribute
            // tooltip, but only when the column maps to an attribute.
            switch (gridRow)
            {
                case AttributeFilter attributeFilter:
                    e.Info = CreateToolTipControlInfo(hitInfo, attributeFilter.Description);
                    break;
                case Interfaces.EngineeringWrapper engineeringWrapper:
                    gridControl.ToolTipController.SetToolTipDuration(15);

                    var attribute = GetAttribute(engineeringWrapper, hitInfo.Column.Caption);
                    if (attribute != null)
                    {
                        // The key joins row handle and field name, so row 3 in column
                        // "Unbound_Voltage" gives "3Unbound_Voltage" and each cell gets its own
                        // tooltip.
                        var toolTipKey = hitInfo.RowHandle + hitInfo.Column.FieldName;
                        e.Info = new GuiToolTipPresenter().GetToolTipControlInfo(toolTipKey, attribute);
                    }
                    break;
            }
        }

        private static ToolTipControlInfo CreateToolTipControlInfo(GridHitInfo hitInfo, string attributeFilterDescription)
        {
            return new ToolTipControlInfo(hitInfo.RowHandle + hitInfo.Column.FieldName, attributeFilterDescription)
            {
                
            };
        }

        /// <summary>
        /// Only IO modules change the cell editor. The module IO record is loaded into the source
        /// before the IO controller is called with the current session.
        /// </summary>
        private void DoCustomRowCellEdit(object gridViewObject, CustomRowCellEditEventArgs e)
        {
            var source = GridSourceConverter.ConvertToGridSource(gridViewObject, e);
            if (source == null || !source.HasRowData)
            {
                return;
            }

            var isKeyColumn = IsKeyColumn(source.GridView, e.Column.FieldName);

            if (fModuleType == ModuleType.IO)
            {
                GetXpoModuleIo(source);

                ModuleIoPropertiesController.DoModuleIoCustomRowCellEdit(source, BusinessServices.Data.CurrentSession, isKeyColumn);
            }
        }

        /// <summary>
        /// The display text of every cell this event fires for is replaced by the value's localized
        /// yes/no form.
        /// </summary>
        private void DoCustomDisplayTextEvent(object sender, CustomDisplayTextEventArgs e)
        {
            e.DisplayText = e.Value.GetLocalizedBooleanYesNo();
        }

        /// <summary>
        /// Replaces the grid's collection with the data source's default ordering for this module
        /// type.
        /// </summary>
        private void DoGetDefaultSorting(object sender, SortingEventArgs e)
        {
            var wrapperCollection = e.Collection as EntityCollection<Interfaces.EngineeringWrapper>;
            if (e.Collection == null)
            {
                return;
            }

            e.Collection = fDataSource.GetDefaultSorting(fModuleType, wrapperCollection);
        }

        void IEngineeringTabPageController.DoManageRowCellSetStyleEvent(object gridViewObject, RowCellStyleEventArgs e)
        {
            DoManageRowCellSetStyleEvent(gridViewObject, e);
        }

        /// <summary>
        /// Styling order: the IO controller may fully handle the cell, then key columns get the
        /// disabled color, and all other cells are styled from their attribute.
        /// </summary>
        private void DoManageRowCellSetStyleEvent(object gridViewObject, RowCellStyleEventArgs e)
        {
            var source = GridSourceConverter.ConvertToGridSource(gridViewObject, e);
            if (source == null || !source.HasRowData)
            {
                return;
            }

            var isKeyColumn = IsKeyColumn(source.GridView, e.Column.FieldName);

            if (fModuleType == ModuleType.IO)
            {
                GetXpoModuleIo(source);
                if (ModuleIoPropertiesController.SetModuleIoRowCellStyle(source, isKeyColumn))
                {
                    return;
                }
            }

            if (isKeyColumn)
            {
                e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
                return;
            }

            SetAttributeFieldStyle(source.GetWrapper<Interfaces.EngineeringWrapper>(), e.Column.Caption, e.Appearance);
        }

        /// <summary>
        /// Key columns are the module type's base display fields matched by name. Grids tagged as
        /// the import engineering form use the overload called with false instead.
        /// </summary>
        private bool IsKeyColumn(GridView gridView, string columnName)
        {
            if (gridView == null || gridView.Tag == null || (TmForms)gridView.Tag != TmForms.ImportEngineeringForm)
            {
                return EngineeringDisplayFieldsBuilder.GetBaseDisplayFields(fModuleType).Select(x => x.Name).Contains(columnName);
            }

            return EngineeringDisplayFieldsBuilder.GetBaseDisplayFields(fModuleType, false).Select(x => x.Name).Contains(columnName);
        }

        /// <summary>
        /// Decides whether a cell editor opens read-only. Key columns keep whatever the IO step
        /// set; attribute cells are read-only when the attribute is missing or lacks read access.
        /// </summary>
        private void SetReadOnlyBeforeShowingGridEditor(object gridViewObject, BeforeShowingGridEditorEventArgs e)
        {
            var source = GridSourceConverter.ConvertToGridSource(gridViewObject, e);
            if (source == null || !source.HasRowData || e.Column == null)
            {
                return;
            }

            var columnName = e.Column.FieldName;
            var isKeyColumn = IsKeyColumn(source.GridView, columnName);
            
            // For IO modules the module IO record is loaded first so that SetColumnReadOnly can
            // judge the column. The code then stops if the event has been marked handled.
            if (fModuleType == ModuleType.IO)
            {
                GetXpoModuleIo(source);
                ModuleIoPropertiesController.SetColumnReadOnly(source, isKeyColumn);
            }

            if (e.Handled || isKeyColumn)
            {
                return;
            }

            var attributeName = e.Column.Caption;

            var attribute = GetAttribute(source.GetWrapper<Interfaces.EngineeringWrapper>(), attributeName);
            e.ReadOnly = attribute == null || !attribute.HasReadAccess();
        }

        /// <summary>
        /// The module IO record is loaded only for wrappers that have a ModuleGlobalId. Otherwise
        /// source.ModuleIo keeps its existing value.
        /// </summary>
        private void GetXpoModuleIo(GridSource source)
        {
            var wrapper = source.GetWrapper<Interfaces.EngineeringWrapper>();
            if (!wrapper.ModuleGlobalId.HasValue)
            {
                return;
            }

            source.ModuleIo = fDataSource.GetModuleIo(wrapper);
        }

        /// <summary>
        /// Silently ignores a name that does not resolve to an attribute. A successful write clears
        /// the attribute value cache so that later reads see the new value.
        /// </summary>
        private void UpdateAttributeValue(Interfaces.EngineeringWrapper wrapper, string fieldName, object value)
        {
            var attribute = GetAttribute(wrapper, fieldName);
            if (attribute == null)
            {
                return;
            }

            attribute.ValueAsObject = value;

            ClearAttributeValueCache();
        }

        IAttributeBase IEngineeringTabPageController.GetAttribute(Interfaces.EngineeringWrapper wrapper, string attributeName)
        {
            return GetAttribute(wrapper, attributeName);
        }

        private IAttributeBase GetAttribute(Interfaces.EngineeringWrapper wrapper, string attributeName)
        {
            return fDataSource.GetAttribute(wrapper, attributeName);
        }

        private void ClearAttributeValueCache()
        {
            CacheManager.ClearAttributeValueCache();
        }

        private void SetAttributeFieldStyle(Interfaces.EngineeringWrapper wrapper, string attributeName, AppearanceObject appearance)
        {
            var attribute = GetAttribute(wrapper, attributeName);
            appearance.BackColor = GetBackColor(attribute);
            appearance.FontStyleDelta = GetFontStyleDelta(attribute);
        }

        /// <summary>
        /// The checks run in priority order: missing attribute, then no read access, then value-set
        /// key. If none applies, default(Color) assigns no specific color.
        /// </summary>
        private static Color GetBackColor(IAttributeBase attribute)
        {
            if (attribute == null)
            {
                return GuiSupport.Appearance.ItemNotExistsColor;
            }

            if (!attribute.HasReadAccess())
            {
                return GuiSupport.Appearance.ItemDisabledColor;
            }

            if (attribute.IsValueSetKeyAttribute)
            {
                return GuiSupport.Appearance.ItemValueSetKeyColor;
            }

            return default;
        }

        /// <summary>
        /// Italic marks a value-set attribute that may act as one and either has no relation or is
        /// the relation's origin. Every other case, null included, is regular.
        /// </summary>
        private static FontStyle GetFontStyleDelta(IAttributeBase attribute)
        {
            if (attribute == null)
            {
                return FontStyle.Regular;
            }

            if (attribute.IsAttributeTypeValueSet() && attribute.CanBeValueSetAttribute)
            {
                if (!attribute.HasRelation || attribute.IsRelationOrigin())
                {
                    return FontStyle.Italic;
                }
            }

            return FontStyle.Regular;
        }

        /// <summary>
        /// The grid exists only if TabPage was built, hence the null-conditional before the base
        /// dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            fModuleUC?.Dispose();

            base.Dispose(disposing);
        }

        #endregion
    }
}
