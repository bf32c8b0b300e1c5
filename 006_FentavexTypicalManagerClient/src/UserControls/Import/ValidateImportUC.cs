/*
 * Shows import validation results in a grid, with a legend of status filters and a
 * hide-empty-columns checkbox above it. CreateGridControl builds the grid once. FillGrid then
 * binds data, sizes columns, colours and wires the legend, asks the host for legend texts and
 * restores the saved filter and checkbox state. Grid events are re-raised as this control's own
 * events, so the host supplies unbound data, cell styles, tooltips and editors. Ticking legend
 * items builds an "Or"-joined ActiveFilterString over boolean row columns. CreateGridControl must
 * run before FillGrid and before any member that uses ValidateGridUC.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Ninject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Components;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu;
using CloseUpEventHandler = DevExpress.XtraEditors.Controls.CloseUpEventHandler;
using Fentavex.TypicalManager.Client.Business;
using IUserSettingsDA = Fentavex.TypicalManager.Services.IUserSettingsStore;
using ObjectExtension = Fentavex.TypicalManager.Guard;

namespace Fentavex.TypicalManager.Client.UserControls.Import
{
    public partial class ValidateImportUC : UserControl, IValidateImportUC
    {
        #region Constructor

        /// <summary>
        /// SetEvents comes after InitializeComponent because it hooks chkHideEmptyColumns, which
        /// InitializeComponent creates.
        /// </summary>
        public ValidateImportUC()
        {
            InitializeComponent();
            SetEvents();
        }
        #endregion

        #region Events
        /// <summary>
        /// Raised from HandleCustomUnboundColumnData, so the host fills unbound grid columns.
        /// </summary>
        public event OnCustomUnboundColumnData CustomUnBoundColumnData;

        public event RowCellStyleEventHandler RowCellSetStyleEvent;

        public event ColumnHeaderCustomDrawEventHandler CustomDrawColumnHeaderEvent;

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetToolTipInfo;

        public event BeforeShowingGridEditorEventHandler BeforeShowingGridEditor;

        public event CustomRowCellEditEventHandler CustomRowCellEdit;

        /// <summary>
        /// Raised with the grid and the wanted visibility whenever the hide-empty-columns checkbox
        /// changes.
        /// </summary>
        public event ValidateImportByUserDelegate.ShowEmptyColumns OnShowEmptyColumns;

        /// <summary>
        /// Called once per legend status in SetFilterControl; with no subscriber, the legend texts
        /// are left as they are.
        /// </summary>
        public event ValidateImportByUserDelegate.GetFilterText OnGetFilterText;

        #endregion

        #region Properties

        /// <summary>
        /// Null until CreateGridControl runs; the members below use it without a null check.
        /// </summary>
        BaseGridUC ValidateGridUC { get; set; }

        #endregion

        #region interface members
        #region IValidateImportUC Interface

        public void ExportToExcel() => ValidateGridUC.ExportToExcel();

        public string GridFilterString => ValidateGridUC.GridView.ActiveFilterString;

        /// <summary>
        /// Gives "True" or "False" from bool.ToString, the form bool.Parse reads back in
        /// RestoreUserSettings.
        /// </summary>
        public string HideEmptyColumns => chkHideEmptyColumns.Checked.ToString();

        /// <summary>
        /// Its integer value is part of the user-settings key built by UserSettingBaseFormName.
        /// </summary>
        internal TmForms TmForm { get; set; }

        internal void SetObsoleteItemContextMenu(IObsoleteItemContextMenuExtender extender, ImportProjectStructureType importType)
        {
            extender.ExtendUC(ValidateGridUC, importType);
        }

        /// <summary>
        /// These accessors pass subscriptions straight to the grid, so subscribing before
        /// CreateGridControl throws a NullReferenceException.
        /// </summary>
        public event CloseUpEventHandler OnCloseUpLookUpEditor
        {
            add { ValidateGridUC.GridController.OnCloseUpLookUpEditor += value; }
            remove { ValidateGridUC.GridController.OnCloseUpLookUpEditor -= value; }
        }

        public event EventHandler OnLookUpBeforePopup
        {
            add { ValidateGridUC.GridController.OnLookUpBeforePopup += value; }
            remove { ValidateGridUC.GridController.OnLookUpBeforePopup -= value; }
        }

        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText
        {
            add { ValidateGridUC.CustomColumnDisplayText += value; }
            remove { ValidateGridUC.CustomColumnDisplayText -= value; }
        }

        public void HideEditor() => ValidateGridUC.GridView.HideEditor();

        public GridView GridView => ValidateGridUC.GridView;

        /// <summary>
        /// Safe to call repeatedly: a second call finds the grid already built and returns.
        /// </summary>
        public void CreateGridControl()
        {
            if (ValidateGridUC != null)
                return;
            ValidateGridUC = CreateValidateGrid();
            panelControlContent.Controls.Add(ValidateGridUC);
        }

        /// <summary>
        /// Columns are best-fitted while BestFitMaxRowCount is still 30 (set in
        /// CreateValidateGrid), so only the first rows are measured; it is then set to -1 so later
        /// best fits measure every row. The legend handlers are attached in SetupLegend before
        /// RestoreUserSettings sets the saved check states.
        /// </summary>
        public void FillGrid(object dataSource, List<GridField> gridFields)
        {
            ValidateGridUC.GridController.Configure(dataSource, gridFields);
            ValidateGridUC.GridView.BestFitColumns();
            SetFocusOnFirstColumn();
            SetupLegend();
            SetupTextFilters();
            RestoreUserSettings();
            ValidateGridUC.GridView.BestFitMaxRowCount = -1;
        }
        #endregion
        #endregion

        #region Private Methods

        /// <summary>
        /// The editor handler that forces ReadOnly is subscribed before the forwarding one, so host
        /// BeforeShowingGridEditor handlers run after it and see e.ReadOnly already true.
        /// </summary>
        private BaseGridUC CreateValidateGrid()
        {
            BaseGridUC gridUC = new BaseGridUC(BaseGridUC.GridMode.GridView, GuiView.ListView, DragDropMode.None, Position.Left);
            gridUC.GridController.DoCustomUnboundColumnData += HandleCustomUnboundColumnData;
            gridUC.GridControl.ToolTipController.GetActiveObjectInfo += OnGetActiveObjectInfo;
            gridUC.RowCellSetStyleEvent += HandleRowCellSetStyleEvent;
            gridUC.GridView.CustomDrawColumnHeader += HandleCustomDrawColumnHeader;
            gridUC.BeforeShowingGridEditor += OnBeforeShowingGridEditor;
            gridUC.OnGetDefaultSorting += ClearAllSorting;
            gridUC.GridView.CustomRowCellEdit += GridView_CustomRowCellEdit;
            gridUC.BeforeShowingGridEditor += BaseGridUC_BeforeShowingGridEditor;
            gridUC.MultiSelectMode = true;
            gridUC.ShowDeletingButton = false;
            gridUC.AllowColumnMoving = false;
            gridUC.EnableSelectMode = true;
            gridUC.GridView.OptionsBehavior.AutoExpandAllGroups = true;
            gridUC.GridView.BestFitMaxRowCount = 30;
            return gridUC;
        }

        /// <summary>
        /// A filter with no "Or" holds at most one condition, so unchecking any item just clears
        /// the whole filter. For example, "[HasWrongCell] = 'True'" with Wrong unchecked becomes
        /// empty. Statuses without a case here, such as UnChangedValue, leave the filter untouched.
        /// </summary>
        private void FilterRows(ImportValueStatus valueStatus, bool enable)
        {
            var filter = ValidateGridUC.GridView.ActiveFilterString;
            if (!filter.Contains("Or") && !enable)
            {
                ValidateGridUC.GridView.ActiveFilterString = string.Empty;
                return;
            }
            switch (valueStatus)
            {
                case ImportValueStatus.WrongValue:
                    SetGridFilter("HasWrongCell", enable, filter);
                    break;
                case ImportValueStatus.UnknownValue:
                    SetGridFilter("HasUnknownCell", enable, filter);
                    break;
                case ImportValueStatus.NewValue:
                    SetGridFilter("HasNewCell", enable, filter);
                    break;
                case ImportValueStatus.ChangedValue:
                    SetGridFilter("HasChangedCell", enable, filter);
                    break;
                case ImportValueStatus.ObsoleteValue:
                    SetGridFilter("HasObsoleteCell", enable, filter);
                    break;
            }
        }

        /// <summary>
        /// The condition reads "[Column] = 'True'", because {true} is formatted as "True". Enabling
        /// New on "[HasWrongCell] = 'True'" gives "[HasWrongCell] = 'True' Or [HasNewCell] =
        /// 'True'". Disabling Wrong on that string removes "[HasWrongCell] = 'True' Or ", leaving
        /// "[HasNewCell] = 'True'". Disabling New instead removes " Or [HasNewCell] = 'True'".
        /// </summary>
        private void SetGridFilter(string columnName, bool enable, string activeFilter)
        {
            var filter = $"[{columnName}] = '{true}'";
            if (enable)
            {
                // The column is already in the filter, so adding it again would only duplicate the
                // condition.
                if (activeFilter.Contains(columnName))
                    return;

                if (!string.IsNullOrEmpty(activeFilter))
                    filter = " Or " + filter;
                var gridView = ValidateGridUC.GridView;
                gridView.ActiveFilterString += filter;
            }
            else
            {
                filter = activeFilter.StartsWith(filter) ? filter + " Or " : " Or " + filter;
                activeFilter = activeFilter.Replace(filter, "");
                ValidateGridUC.GridView.ActiveFilterString = activeFilter;
            }
        }

        /// <summary>
        /// The Unchanged item shows no colour and has no checkbox, because FilterRows has no filter
        /// for it. The Obsolete item is shown only when the bound data has a HasObsoleteCell
        /// column.
        /// </summary>
        private void SetupLegend()
        {
            filterItemWrongValue.FilterColor = GuiSupport.Appearance.ImportWrongColor;
            filterItemChangedValue.FilterColor = GuiSupport.Appearance.ImportChangedColor;
            filterItemUnknownValue.FilterColor = GuiSupport.Appearance.ImportUnknownColor;
            filterItemNewValue.FilterColor = GuiSupport.Appearance.ImportOkColor;
            filterItemObsoleteValue.FilterColor = GuiSupport.Appearance.ImportObsoleteColor;
            filterItemUnchangedValue.FilterColor = Color.Empty;
            filterItemUnchangedValue.ShowFilterCheckbox = false;

            filterItemWrongValue.FilterCheckedChanged += FilterItemWrongValues_CheckedChanged;
            filterItemChangedValue.FilterCheckedChanged += FilterItemChangedValues_CheckedChanged;
            filterItemUnknownValue.FilterCheckedChanged += FilterItemUnknownValues_CheckedChanged;
            filterItemNewValue.FilterCheckedChanged += FilterItemNewValues_CheckedChanged;
            filterItemObsoleteValue.FilterCheckedChanged += FilterItemObsoleteValues_CheckedChanged;
            filterItemObsoleteValue.Visible = ValidateGridUC.GridView.Columns.ColumnByFieldName("HasObsoleteCell") != null;
        }

        /// <summary>
        /// Every item except Unchanged also gets the hovered appearance after its text is set.
        /// </summary>
        public void SetupTextFilters()
        {
            SetFilterControl(filterItemWrongValue, ImportValueStatus.WrongValue);
            SetFilterControl(filterItemChangedValue, ImportValueStatus.ChangedValue);
            SetFilterControl(filterItemUnknownValue, ImportValueStatus.UnknownValue);
            SetFilterControl(filterItemNewValue, ImportValueStatus.NewValue);
            SetFilterControl(filterItemObsoleteValue, ImportValueStatus.ObsoleteValue);
            SetFilterControl(filterItemUnchangedValue, ImportValueStatus.UnChangedValue, false);
        }

        private void SetFilterControl(FilterItem filter, ImportValueStatus status, bool setHovered = true)
        {
            if (OnGetFilterText == null)
                return;
            filter.FilterText = OnGetFilterText(status);
            if (setHovered)
                filter.SetAppearanceHovered();
        }

        private void SetEvents()
        {
            chkHideEmptyColumns.MouseEnter += CheckHideEmptyColumns_MouseEnter;
            chkHideEmptyColumns.MouseLeave += CheckHideEmptyColumns_MouseLeave;
        }

        /// <summary>
        /// Selects the first row and focuses the column GridHelper picks as the first editable one.
        /// </summary>
        private void SetFocusOnFirstColumn()
        {
            ValidateGridUC.GridView.SelectRow(0);
            ValidateGridUC.GridView.FocusedColumn =
                GridHelper.GetFirstEditableColumn(ValidateGridUC.GridView);
        }

        /// <summary>
        /// Skipped in the designer, where the settings service is not used. A saved filter with no
        /// setting becomes an empty string, which unchecks every item. Each item is checked when
        /// its column name appears anywhere in the saved text.
        /// </summary>
        private void RestoreUserSettings()
        {
            if (DesignMode)
                return;

            var userSettingsDA = ServiceLocator.Get<IUserSettingsDA>();
            var filterSetting = userSettingsDA.GetByKey("ImportFormActiveFilter", null, null, UserSettingBaseFormName).FirstOrDefault()?.Data;
            var filter = filterSetting ?? string.Empty;

            if (ValidateGridUC?.GridView != null)
            {
                filterItemWrongValue.Checked = filter.Contains("HasWrongCell");
                filterItemUnknownValue.Checked = filter.Contains("HasUnknownCell");
                filterItemChangedValue.Checked = filter.Contains("HasChangedCell");
                filterItemNewValue.Checked = filter.Contains("HasNewCell");
                filterItemObsoleteValue.Checked = filter.Contains("HasObsoleteCell");
            }

            // bool.Parse accepts only "True" or "False" (any case) and throws a FormatException on
            // any other stored text.
            var hideEmptyColumnsSetting = userSettingsDA.GetByKey("ImportFormHideEmptyColumnsSetting", null, null, UserSettingBaseFormName).FirstOrDefault();

            if (hideEmptyColumnsSetting != null)
                chkHideEmptyColumns.Checked = bool.Parse(hideEmptyColumnsSetting.Data);
        }
        /// <summary>
        /// Keeps the settings separate per form; for example, a TmForm value of 3 gives
        /// "ValidateImport_3".
        /// </summary>
        private string UserSettingBaseFormName => $"ValidateImport_{(int)TmForm}";

        /// <summary>
        /// A ticked box means hide, so column visibility is the opposite of Checked.
        /// </summary>
        private void chkHideEmptyColumns_CheckedChanged(object sender, EventArgs e)
        {
            var ch = sender.SafeCast<CheckEdit>(false);
            ShowEmptyColumns(!ch.Checked);
        }

        /// <summary>
        /// Does nothing when no host has subscribed; the host decides which columns count as empty.
        /// </summary>
        private void ShowEmptyColumns(bool visible)
        {
            OnShowEmptyColumns?.Invoke(ValidateGridUC, visible);
        }

        #endregion

        #region Grid GUI Event Handling

        /// <summary>
        /// Answers the grid's request for a default sort by removing all sorting.
        /// </summary>
        private void ClearAllSorting(object sender, SortingEventArgs e)
        {
            ValidateGridUC.GridView.ClearSorting();
        }

        /// <summary>
        /// Every grid editor opens read-only on this screen.
        /// </summary>
        private void OnBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            e.ReadOnly = true;
        }

        private void OnGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            GetToolTipInfo?.Invoke(sender, e);
        }

        private void HandleCustomDrawColumnHeader(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            CustomDrawColumnHeaderEvent?.Invoke(sender, e);
        }

        /// <summary>
        /// Each legend handler passes its own status and the new check state to FilterRows.
        /// </summary>
        private void FilterItemWrongValues_CheckedChanged(object sender, FilterItemCheckChangedEventArgs e)
        {
            FilterRows(ImportValueStatus.WrongValue, e.Checked);
        }

        private void FilterItemUnknownValues_CheckedChanged(object sender, FilterItemCheckChangedEventArgs e)
        {
            FilterRows(ImportValueStatus.UnknownValue, e.Checked);
        }

        private void FilterItemChangedValues_CheckedChanged(object sender, FilterItemCheckChangedEventArgs e)
        {
            FilterRows(ImportValueStatus.ChangedValue, e.Checked);
        }

        private void FilterItemNewValues_CheckedChanged(object sender, FilterItemCheckChangedEventArgs e)
        {
            FilterRows(ImportValueStatus.NewValue, e.Checked);
        }

        private void FilterItemObsoleteValues_CheckedChanged(object sender, FilterItemCheckChangedEventArgs e)
        {
            FilterRows(ImportValueStatus.ObsoleteValue, e.Checked);
        }

        /// <summary>
        /// This handler and the ones below only re-raise grid events, and do nothing when no host
        /// has subscribed.
        /// </summary>
        private void HandleCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            CustomUnBoundColumnData?.Invoke(sender, e);
        }

        private void HandleRowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
        {
            RowCellSetStyleEvent?.Invoke(sender, e);
        }

        private void BaseGridUC_BeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            BeforeShowingGridEditor?.Invoke(sender, e);
        }

        private void GridView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            CustomRowCellEdit?.Invoke(sender, e);
        }
        #endregion

        #region GUI Event Handling

        /// <summary>
        /// Hovering underlines the checkbox caption and leaving restores regular text, marking it
        /// as clickable.
        /// </summary>
        private void CheckHideEmptyColumns_MouseLeave(object sender, EventArgs e)
        {
            chkHideEmptyColumns.Font = SetFontStyle(chkHideEmptyColumns.Font, FontStyle.Regular);
        }

        private void CheckHideEmptyColumns_MouseEnter(object sender, EventArgs e)
        {
            chkHideEmptyColumns.Font = SetFontStyle(chkHideEmptyColumns.Font, FontStyle.Underline);
        }

        /// <summary>
        /// Builds a new Font with the same name and size and only the style changed.
        /// </summary>
        private Font SetFontStyle(Font font, FontStyle style)
        {
            return new Font(font.Name, font.Size, style);
        }
        #endregion
    }
}
