/*
 * Drives a modal preview dialog in which imported project-structure rows are checked before they
 * reach the application. ShowFileToApplicationDialog stores the rows and the source DataTable,
 * builds grid fields from the table's columns, records which columns are empty, counts cells per
 * status and wires the grid events before showing the form. While the form is open, the grid
 * handlers colour each cell, set its text and build its tooltip from the import element that
 * GetImportElement finds by column caption. Choosing Keep, Delete or ReplaceBy for obsolete items
 * updates those elements, optionally with their obsolete children, and relinks replacement rows
 * through the import service. Each such change then revalidates, recounts the statuses and
 * refreshes the grid.
 */
using System;
using MoreLinq;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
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
using JetBrains.Annotations;
using Fentavex.TypicalManager.BusinessLayer.ImportExport;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.Controllers.Import;
using DialogResult = System.Windows.Forms.DialogResult;

namespace Fentavex.TypicalManager.Client.Controllers.ImportExportOld
{
    internal sealed class ImportProjectStructureToApplicationFormController : ClientControllerContext, IImportProjectStructureToApplicationFormController, IDisposable
    {
        #region Fields

        /// <summary>
        /// Each fColumn* field holds a localized header text from TextValue. The same string serves
        /// as a DataTable column name, a grid column caption and the key GetImportElement compares
        /// against, so all three must match exactly.
        /// </summary>
        private readonly string fColumnRefId;
        private readonly string fColumnStructureId;
        private readonly string fColumnStructureCode;
        private readonly string fColumnTagId;
        private readonly string fColumnTagCode;
        private readonly string fColumnTagCodeDescription;
        private readonly string fColumnTagCodeDescriptionExtra;
        private readonly string fColumnTagStructureFormat;
        private readonly string fColumnProductId;
        private readonly string fColumnProductName;
        private readonly string fColumnProductNameExtra;
        private readonly string fColumnPanel;
        private readonly string fColumnActionToObsoleteItem;
        private readonly string fColumnImportDate;
        private readonly string fColumnExternalRefId;

        /// <summary>
        /// Resolved lazily through ContextMenuExtender on first use; never assign it directly.
        /// </summary>
        private IObsoleteItemContextMenuExtender fObsoleteItemContextMenuExtender;
        private ImportProjectStructureType fImportType;

        private DataTable fImportedTable;
        private FileToApplicationForm fExcelToApplicationForm;
        /// <summary>
        /// Turns a status's row count and cell count into the filter label text.
        /// </summary>
        private readonly ImportFilterTextCreator fTextCreator;
        private List<GridField> fDisplayFields;
        private List<ImportRowProjectStructure> fImportRows;
        /// <summary>
        /// Captions of columns in which no import row has a value. The show/hide-empty-columns
        /// toggle uses it, and InitializeColumnsToHide only ever appends to it.
        /// </summary>
        private readonly List<string> fEmptyColumns;
        /// <summary>
        /// Filled by GetDisplayFieldFromColumn and read by GetImportElement and the unbound-data
        /// handler to decide where a column's value comes from. A caption is placed in exactly one
        /// of these three sets, in the order attribute, configuration attribute, unknown.
        /// </summary>
        private readonly HashSet<string> fAttributeColumns;
        private readonly HashSet<string> fConfigurationAttributeColumns;
        private readonly HashSet<string> fUnknownColumns;
        /// <summary>
        /// Captions excluded from the unknown-column set and from empty-column toggling. They are
        /// the five unbound status columns and two system columns.
        /// </summary>
        private readonly HashSet<string> fHiddenColumns;

        private Dictionary<string, string> fSystemFieldDictionary;
        /// <summary>
        /// Per status, how many rows and how many cells carry it. Rebuilt by
        /// InitializeStatusFilters after every validation.
        /// </summary>
        private Dictionary<ImportValueStatus, StatusFilter> fStatusFilter;
        /// <summary>
        /// Per status, the rows that have at least one cell with it. The unbound Has*Cell columns
        /// answer from this set.
        /// </summary>
        private Dictionary<ImportValueStatus, HashSet<ImportRowProjectStructure>> fHasStatusDictionary;
        private readonly IImportService fImportService;

        #endregion

        /// <summary>
        /// Only sets up captions and empty collections; the grid and rows are supplied later by
        /// ShowFileToApplicationDialog. Throws when importService is null.
        /// </summary>
        public ImportProjectStructureToApplicationFormController([NotNull] IImportService importService)
        {
            fColumnRefId = TextValue.Of("Gridheader_RefId");
            fColumnStructureId = TextValue.Of("Gridheader_StructureId");
            fColumnStructureCode = TextValue.Of("Gridheader_StructureCode");
            fColumnTagId = TextValue.Of("Gridheader_TagId");
            fColumnTagCode = TextValue.Of("Gridheader_TagCode");
            fColumnTagCodeDescription = TextValue.Of("Gridheader_TagCodeDescription");
            fColumnTagCodeDescriptionExtra = TextValue.Of("Gridheader_TagCodeDescriptionExtra");
            fColumnTagStructureFormat = TextValue.Of("GridheaderTagStructureFormat");
            fColumnProductId = TextValue.Of("Gridheader_ProductId");
            fColumnProductName = TextValue.Of("Gridheader_ProductName");
            fColumnProductNameExtra = TextValue.Of("Gridheader_ProductNameExtra");
            fColumnPanel = TextValue.Of("Gridheader_PanelName");
            fColumnActionToObsoleteItem = TextValue.Of("GridHeaderActionToObsoleteItem");
            fColumnImportDate = TextValue.Of("Gridheader_ImportDateTime");
            fColumnExternalRefId = TextValue.Of("GridHeader_ExternalRefId");

            fTextCreator = new ImportFilterTextCreator();

            fEmptyColumns = new List<string>();
            fAttributeColumns = new HashSet<string>();
            fConfigurationAttributeColumns = new HashSet<string>();
            fUnknownColumns = new HashSet<string>();
            // Keys here are compared against column names and captions. None of these columns is
            // ever offered as an unknown import column or toggled as empty.
            fHiddenColumns = new HashSet<string>
            {
                "HasChangedCell",
                "HasNewCell",
                "HasUnknownCell",
                "HasWrongCell",
                "HasObsoleteCell",

                //Systemfields
                "SystemSheet",
                "SystemRowIdx"
            };

            fStatusFilter = new Dictionary<ImportValueStatus, StatusFilter>();
            fHasStatusDictionary = new Dictionary<ImportValueStatus, HashSet<ImportRowProjectStructure>>();

            fImportService = importService ?? throw new ArgumentNullException("IImportService");
        }

        private IObsoleteItemContextMenuExtender ContextMenuExtender
            => fObsoleteItemContextMenuExtender ?? (fObsoleteItemContextMenuExtender = ServiceLocator.Get<IObsoleteItemContextMenuExtender>());

        /// <summary>
        /// Removing the handler before adding it means repeated calls with the same handler leave
        /// one subscription rather than several.
        /// </summary>
        public void SetProgressUpdate(EventHandler<GuiActionProgress> onProgressUpdate)
        {
            if (fImportService.OnProgressUpdate.OnUpdate != null)
            {
                fImportService.OnProgressUpdate.OnUpdate -= onProgressUpdate;
            }
            fImportService.OnProgressUpdate.OnUpdate += onProgressUpdate;
        }

        /// <summary>
        /// All per-import state is replaced here before the form is built. Display fields must
        /// exist before empty columns and status counts are computed, because both iterate those
        /// fields. The handlers must be attached before FillGrid so the first paint already gets
        /// colours and unbound values. The call blocks until the dialog closes and returns its
        /// result; the form is disposed on leaving the using block.
        /// </summary>
        public DialogResult ShowFileToApplicationDialog(List<ImportRowProjectStructure> importRows,
                                                        DataTable importedTable,
                                                        bool enableOkButton,
                                                        TmForms tmForm,
                                                        ImportProjectStructureType importType)
        {
            fImportType = importType;
            fImportedTable = importedTable;
            fImportRows = importRows;
            fDisplayFields = GetFileToApplicationDisplayFields(fImportRows, false);
            InitializeColumnsToHide(fImportRows, fDisplayFields);
            InitializeStatusFilters(fImportRows, fDisplayFields);

            using (var excelToApplicationForm = new FileToApplicationForm(tmForm))
            {
                fExcelToApplicationForm = excelToApplicationForm;
                fExcelToApplicationForm.CreateGridControl();

                ContextMenuExtender.OnChangingImportElementActionStatus += ActionToObsoleteChanged;
                ContextMenuExtender.OnChangingAllImportElementActionStatus += ActionToAllObsolete;

                fExcelToApplicationForm.OkButtonEnabled = enableOkButton;
                fExcelToApplicationForm.ValidateImport.OnCloseUpLookUpEditor
                    += DoCloseUpLookUpEditor;
                fExcelToApplicationForm.ValidateImport.OnLookUpBeforePopup
                    += DoLookUpBeforePopup;
                fExcelToApplicationForm.ValidateImport.CustomColumnDisplayText
                    += CustomColumnDisplayText;
                fExcelToApplicationForm.ValidateImport.RowCellSetStyleEvent
                    += ImportData_RowCellSetStyleEvent;
                fExcelToApplicationForm.ValidateImport.CustomUnBoundColumnData
                    += ExcelToApplicationForm_CustomUnBoundColumnData;
                fExcelToApplicationForm.ValidateImport.OnShowEmptyColumns
                    += ExcelToApplicationForm_OnShowEmptyColumns;
                fExcelToApplicationForm.ValidateImport.OnGetFilterText
                    += GetFilterText;
                fExcelToApplicationForm.ValidateImport.GetToolTipInfo
                    += GetToolTipInfo;
                fExcelToApplicationForm.ValidateImport.BeforeShowingGridEditor
                    += SetObsoleteRowCellStyle;
                fExcelToApplicationForm.OnCancelImport
                    += CancelWrongValueImportByUser;

                fExcelToApplicationForm.FillGrid(fImportRows, fDisplayFields);
                fExcelToApplicationForm.SetObsoleteItemContextMenu(ContextMenuExtender, fImportType);

                return fExcelToApplicationForm.ShowDialog();
            }
        }

        /// <summary>
        /// Before the action lookup opens, ReplaceBy is offered only when at least one row is a new
        /// item that could serve as a replacement, and removed otherwise. A copy of the data source
        /// list is edited and then assigned back.
        /// </summary>
        private void DoLookUpBeforePopup(object sender, EventArgs e)
        {
            if (!(sender is LookUpEdit editor))
            {
                return;
            }

            var dataSource = ((List<KeyValuePair<Enum, string>>) ((RepositoryItemLookUpEditBase) editor.Properties).DataSource).ToList();
            if (fImportRows.Any(ContainsNewItems))
            {
                var item = new KeyValuePair<Enum, string>(ActionToObsolete.ReplaceBy, TextValue.Of(ActionToObsolete.ReplaceBy));
                if (!dataSource.Contains(item))
                {
                    dataSource.Add(item);
                }
            }
            else
            {
                dataSource.Remove(dataSource.Find(i => (ActionToObsolete) i.Key == ActionToObsolete.ReplaceBy));
            }
            ((RepositoryItemLookUpEditBase) editor.Properties).DataSource = dataSource;
        }

        /// <summary>
        /// A valid choice from the action lookup is applied to the focused row, and then the editor
        /// is closed so the grid shows the updated values.
        /// </summary>
        private void DoCloseUpLookUpEditor(object sender, CloseUpEventArgs e)
        {
            if (ShouldProcessNewObsoleteStatus(sender, e)
                && Enum.TryParse(e.Value.ToString(), true, out ActionToObsolete action))
            {
                SetActionToObsolete(action);
                fExcelToApplicationForm.ValidateImport.HideEditor();
            }
        }

        /// <summary>
        /// The choice is processed when the popup was closed normally and either the value changed
        /// or ReplaceBy was picked again. Re-picking ReplaceBy lets the user choose a different
        /// replacement row.
        /// </summary>
        private bool ShouldProcessNewObsoleteStatus(object sender, CloseUpEventArgs e)
            => sender is LookUpEdit editor
               && e.CloseMode == PopupCloseMode.Normal
               && (e.Value.ToString() != editor.OldEditValue.ToString()
                   || e.Value.ToString() == "ReplaceBy");

        /// <summary>
        /// Closing the dialog is cancelled only when at least one row has a Wrong cell and the user
        /// answers anything other than Yes to the warning. The Wrong entry always exists because
        /// InitializeDictionaries creates all six statuses.
        /// </summary>
        private void CancelWrongValueImportByUser(object sender, CancelEventArgs e)
        {
            e.Cancel = fStatusFilter[ImportValueStatus.Wrong].RowCount != 0 && !IsImportWithWrongValuesAcceptedByUser();
        }

        private bool IsImportWithWrongValuesAcceptedByUser()
            => FormDialog.ShowWarningYesNoDialog(TextValue.Of("ImportContainsWrongValues")) == DialogResult.Yes;

        /// <summary>
        /// For the action column, the cell shows the obsolete element's display string instead of
        /// the raw enum value. Rows without an obsolete element show no text.
        /// </summary>
        private void CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.Caption != fColumnActionToObsoleteItem
                || !(sender is GridView view)
                || !(view.DataSource is IList dataSource)
                || e.ListSourceRowIndex < 0)
            {
                return;
            }

            if (!(dataSource[e.ListSourceRowIndex] is ImportRowProjectStructure row))
            {
                return;
            }

            e.DisplayText = row.ImportElementObsolete?.ActionAsDisplayString;
        }

        /// <summary>
        /// systemFieldOnly restricts the result to the fixed system columns, which is what the
        /// replace-by picker needs. The five unbound Has*Cell status fields are always appended
        /// after the table columns.
        /// </summary>
        private List<GridField> GetFileToApplicationDisplayFields(List<ImportRowProjectStructure> importRows, bool systemFieldOnly)
        {
            var displayFields = new List<GridField>();
            foreach (DataColumn column in fImportedTable.Columns)
            {
                var displayField = GetDisplayFieldFromColumn(importRows, systemFieldOnly, column);
                if (displayField != null)
                {
                    displayFields.Add(displayField);
                }
            }

            displayFields.Add(new GridField(typeof(UnboundColumnType), "HasChangedCell", "HasChangedCell", true, ColumnSortOrder.None, false, false));
            displayFields.Add(new GridField(typeof(UnboundColumnType), "HasNewCell", "HasNewCell", true, ColumnSortOrder.None, false, false));
            displayFields.Add(new GridField(typeof(UnboundColumnType), "HasUnknownCell", "HasUnknownCell", true, ColumnSortOrder.None, false, false));
            displayFields.Add(new GridField(typeof(UnboundColumnType), "HasWrongCell", "HasWrongCell", true, ColumnSortOrder.None, false, false));
            displayFields.Add(new GridField(typeof(UnboundColumnType), "HasObsoleteCell", "HasObsoleteCell", true, ColumnSortOrder.None, false, false));

            return displayFields;
        }

        /// <summary>
        /// The order of these checks decides a column's kind. The action column gets a lookup
        /// editor; other known headers map to row properties. Then come attribute columns,
        /// configuration-attribute columns, and finally any non-hidden leftover, which is treated
        /// as unknown. Hidden columns, and all non-system columns when systemFieldOnly is set,
        /// return null and are left out.
        /// </summary>
        private GridField GetDisplayFieldFromColumn(List<ImportRowProjectStructure> importRows, bool systemFieldOnly, DataColumn column)
        {
            if (column.ColumnName == fColumnActionToObsoleteItem
                && SystemFieldDictionary.TryGetValue(column.ColumnName, out string fieldName))
            {
                return new GridField(typeof(string), fieldName, column.Caption, true, ColumnSortOrder.None, GridFieldDisplayFieldType.Value)
                       {
                           Lookup = CreateActionToObsoleteLookUpData()
                       };
            }

            if (SystemFieldDictionary.TryGetValue(column.ColumnName, out string name))
            {
                return new GridField(typeof(string), name, column.Caption, true);
            }

            // A column is an attribute column when any row has an attribute with that name, even
            // if other rows lack it.
            if (!systemFieldOnly
                && importRows.Any(row => row.ImportAttributeBases.Any(a => a.AttributeName == column.ColumnName)))
            {
                fAttributeColumns.Add(column.ColumnName);
                return new GridField(typeof(UnboundColumnType), column.ColumnName, column.Caption, true);
            }

            if (!systemFieldOnly
                && importRows.Any(row => row.GetConfigurationAttributes().Any(a => a.ColumnName == column.ColumnName)))
            {
                fConfigurationAttributeColumns.Add(column.ColumnName);
                return new GridField(typeof(UnboundColumnType), column.ColumnName, column.Caption, true);
            }

            if (!systemFieldOnly
                && !fHiddenColumns.Contains(column.ColumnName))
            {
                fUnknownColumns.Add(column.ColumnName);
                return new GridField(typeof(UnboundColumnType), column.ColumnName, column.Caption, true);
            }

            return null;
        }

        /// <summary>
        /// Built once on first use and reused for every later column lookup.
        /// </summary>
        private Dictionary<string, string> SystemFieldDictionary => fSystemFieldDictionary ?? (fSystemFieldDictionary = InitSystemField());

        /// <summary>
        /// Maps each localized header to the property name PropertyHelper derives from the
        /// expression, which becomes the grid field name. Lookups ignore case under the current
        /// culture. Add throws if two of the fifteen captions are equal ignoring case.
        /// </summary>
        private Dictionary<string, string> InitSystemField()
        {
            var fieldDictionary = new Dictionary<string, string>(StringComparer.CurrentCultureIgnoreCase);
            fieldDictionary.Add(fColumnRefId, PropertyHelper<ImportRowProjectStructure>.GetPropertyName(x => x.ImportRefId.Value));
            fieldDictionary.Add(fColumnExternalRefId, PropertyHelper<ImportRowProjectStructure>.GetPropertyName(x => x.ImportExternalRefId.Value));
            fieldDictionary.Add(fColumnStructureId, PropertyHelper<ImportRowProjectStructure>.GetPropertyName(x => x.ImportStructureId.Value));
            fieldDictionary.Add(fColumnStructureCode, PropertyHelper<ImportRowProjectStructure>.GetPropertyName(x => x.ImportStructureCode.Value));
            fieldDictionary.Add(fColumnTagId, PropertyHelper<ImportRowProjectStructure>.GetPropertyName(x => x.ImportTagId.Value));
            fieldDictionary.Add(fColumnTagCode, PropertyHelper<ImportRowProjectStructure>.GetPropertyName(x => x.ImportTagCode.Value));
            fieldDictionary.Add(fColumnTagCodeDescription, PropertyHelper<ImportRowProjectStructure>.GetPropertyName(x => x.ImportTagCodeDescription.Value));
            fieldDictionary.Add(fColumnTagCodeDescriptionExtra, PropertyHelper<ImportRowProjectStructure>.GetPropertyName(x => x.ImportTagCodeDescriptionExtra.Value));
            fieldDictionary.Add(fColumnTagStructureFormat, PropertyHelper<ImportRowProjectStructure>.GetPropertyName(x => x.ImportTagStructureFormat.Value));
            fieldDictionary.Add(fColumnProductId, PropertyHelper<ImportRowProjectStructure>.GetPropertyName(x => x.ImportProduct.Value));
            fieldDictionary.Add(fColumnProductName, PropertyHelper<ImportRowProjectStructure>.GetPropertyName(x => x.ImportProductName.Value));
            fieldDictionary.Add(fColumnProductNameExtra, PropertyHelper<ImportRowProjectStructure>.GetPropertyName(x => x.ImportProductNameExtra.Value));
            fieldDictionary.Add(fColumnPanel, PropertyHelper<ImportRowProjectStructure>.GetPropertyName(x => x.ImportPanel.Value));
            fieldDictionary.Add(fColumnActionToObsoleteItem, PropertyHelper<ImportRowProjectStructure>.GetPropertyName(x => x.ImportElementObsolete.Action));
            fieldDictionary.Add(fColumnImportDate, PropertyHelper<ImportRowProjectStructure>.GetPropertyName(x => x.importElementDate.ImportDate));

            return fieldDictionary;
        }

        /// <summary>
        /// Colours a cell by the status of its import element. Ignored has no case, so such cells
        /// keep the default appearance.
        /// </summary>
        private void ImportData_RowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
        {
            if (!(sender is GridView gridView)
                || !(gridView.GetRow(e.RowHandle) is ImportRowProjectStructure row))
            {
                return;
            }

            switch (GetCellStatus(row, e.Column))
            {
                case ImportValueStatus.Ok:
                    e.Appearance.BackColor = Appearance.ImportOkColor;
                    break;
                case ImportValueStatus.Unknown:
                    e.Appearance.BackColor = Appearance.ImportUnknownColor;
                    break;
                case ImportValueStatus.Wrong:
                    e.Appearance.BackColor = Appearance.ImportWrongColor;
                    break;
                case ImportValueStatus.Changed:
                    e.Appearance.BackColor = Appearance.ImportChangedColor;
                    break;
                case ImportValueStatus.Obsolete:
                    e.Appearance.BackColor = Appearance.ImportObsoleteColor;
                    break;
            }
        }

        /// <summary>
        /// A column counts as empty when every row has either no element for it or an element with
        /// a null or empty Value. Status columns have no element, so they are recorded too. The
        /// show-empty handler skips them because they are in fHiddenColumns.
        /// </summary>
        private void InitializeColumnsToHide(List<ImportRowProjectStructure> importRows, List<GridField> gridFields)
        {
            foreach (var columnHeader in gridFields.Select(gridField => gridField.ColumnHeader))
            {
                if (importRows.All(x =>
                {
                    var importElement = GetImportElement(x, columnHeader);
                    return importElement == null || String.IsNullOrEmpty(importElement.Value);
                }))
                {
                    fEmptyColumns.Add(columnHeader);
                }
            }
        }

        /// <summary>
        /// Toggles visibility of the recorded empty columns. Begin/EndUpdate batch the changes, and
        /// the finally block ends the update even on the early return.
        /// </summary>
        private void ExcelToApplicationForm_OnShowEmptyColumns(BaseGridUC view, bool visible)
        {
            if (!fEmptyColumns.Any())
            {
                return;
            }
            try
            {
                view.GridView.BeginUpdate();

                foreach (var gridColumn in view.GridView.Columns.Where(x => !fHiddenColumns.Contains(x.Caption) && fEmptyColumns.Contains(x.Caption)))
                {
                    gridColumn.Visible = visible;
                }

                // Set column indexes to make column visibleindex constant
                if (!visible)
                {
                    return;
                }

                // When columns are shown again, each column's visible index is reset to its
                // position in the Columns collection. This puts restored columns back where they
                // were instead of at the end.
                foreach (var gridColumn in view.GridView.Columns.Where(x => !fHiddenColumns.Contains(x.Caption)))
                {
                    gridColumn.VisibleIndex = view.GridView.Columns.IndexOf(gridColumn);
                }
            }
            finally
            {
                view.GridView.EndUpdate();
            }
        }

        /// <summary>
        /// Only acts when no other handler has supplied tooltip info yet. It shows the status
        /// message of the cell under the mouse.
        /// </summary>
        private void GetToolTipInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (!(e.Info == null)
                || !(e.SelectedControl is GridControl grid)
                || !(grid.FocusedView is GridView view))
            {
                return;
            }

            GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);
            if (!hitInfo.InRowCell
                || !(view.GetRow(hitInfo.RowHandle) is ImportRowProjectStructure importRow))
            {
                return;
            }

            string message = GetCellStatusMessage(importRow, hitInfo.Column);
            if (!String.IsNullOrWhiteSpace(message))
            {
                // The object key is the row handle followed by the field name, for example row 3
                // in field "X" gives "3X". A distinct key per cell makes the tooltip change when
                // the mouse moves to another cell.
                e.Info = new ToolTipControlInfo(hitInfo.RowHandle.ToString() + hitInfo.Column.FieldName, message);
            }
        }

        /// <summary>
        /// Tooltip for an active in-place editor. The editor's parent is the grid, and the focused
        /// row and column are used instead of a hit test. ImmediateToolTip shows it without delay.
        /// </summary>
        private void EditorToolTip_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (!(e.Info == null)
                || !(e.SelectedControl?.Parent is GridControl grid)
                || !(grid.FocusedView is GridView view))
            {
                return;
            }

            var importElement = GridHelper.GetFocusedRow<ImportRowProjectStructure>(view);
            string message = GetCellStatusMessage(importElement, view.FocusedColumn);

            if (!String.IsNullOrWhiteSpace(message))
            {
                e.Info = new ToolTipControlInfo(
                                                view.FocusedRowHandle.ToString() + view.FocusedColumn.FieldName,
                                                message)
                         {
                             ImmediateToolTip = true
                         };
            }
        }

        /// <summary>
        /// Runs before every in-place editor opens. It attaches the editor tooltip and unlocks the
        /// action cell for rows whose obsolete element allows deletion and is not itself a
        /// replacement for another row.
        /// </summary>
        private void SetObsoleteRowCellStyle(object sender, BeforeShowingGridEditorEventArgs e)
        {
            if (!(sender is GridView view))
            {
                return;
            }

            ToolTipController toolTipController = view.ActiveEditor.ToolTipController;
            // Removing the handler before adding it keeps a single subscription, even when the
            // same editor's ToolTipController is reused across openings.
            toolTipController.GetActiveObjectInfo -= EditorToolTip_GetActiveObjectInfo;
            toolTipController.GetActiveObjectInfo += EditorToolTip_GetActiveObjectInfo;

            if (!(view.GetRow(e.RowHandle) is ImportRowProjectStructure row)
                || e.Column.Caption != fColumnActionToObsoleteItem)
            {
                return;
            }

            if (row.ImportElementObsolete != null
                && row.ImportElementObsolete.AllowDelete
                && row.ImportElementObsolete.ReplacementFor == null)
            {
                // Only unlocks the cell; in every other case the grid's ReadOnly value is left as
                // it was.
                e.ReadOnly = false;
            }
        }

        /// <summary>
        /// Lists every ActionToObsolete value except Undetermined as a key/display pair. Sorting is
        /// on the Value field, not on the display field, and delete is disabled.
        /// </summary>
        private GridFieldLookupData CreateActionToObsoleteLookUpData()
        {
            var enumList = ControllerHelper.EnumToDictionary(typeof(ActionToObsolete));
            var asList = enumList;
            // asList and enumList refer to the same collection, so removing Undetermined here also
            // removes it from the lookup data built below.
            asList.Remove(asList.FirstOrDefault(x => x.Key.Equals(ActionToObsolete.Undetermined)));
            var lookupSortField = new List<string> {"Value"};
            return new GridFieldLookupData(enumList, "Key", "Value", lookupSortField)
                   {
                       SortOnDisplayField = false,
                       EnableDelete = false
                   };
        }

        /// <summary>
        /// Context-menu handler for applying an action to many rows at once. It goes straight to
        /// the element overload, so no child question or replacement dialog is shown.
        /// </summary>
        private void ActionToAllObsolete(
            object sender,
            List<ImportRowProjectStructure> rows,
            ActionToObsolete selectedAction)
        {
            SetActionToObsolete((sender as BaseGridUC)?.GridView,
                                rows.Select(x => x.ImportElementObsolete).ToList(),
                                selectedAction);
        }

        /// <summary>
        /// Context-menu handler for the selected rows. It takes the full path with the child
        /// question and, for ReplaceBy, the replacement picker.
        /// </summary>
        private void ActionToObsoleteChanged(
            object sender,
            List<ImportRowProjectStructure> rows,
            ActionToObsolete selectedAction)
        {
            SetActionToObsolete((sender as BaseGridUC)?.GridView, rows, selectedAction);
        }

        /// <summary>
        /// Applies the action chosen in the lookup editor to the grid's focused row only.
        /// </summary>
        private void SetActionToObsolete(ActionToObsolete action)
        {
            SetActionToObsolete(fExcelToApplicationForm.ValidateImport.GridView,
                                new List<ImportRowProjectStructure>
                                {
                                    (ImportRowProjectStructure) fExcelToApplicationForm.ValidateImport.GridView.GetFocusedRow()
                                },
                                action);
        }

        /// <summary>
        /// For ReplaceBy, rows must hold exactly one row, because Single() throws otherwise. The
        /// replacement is linked first; then the obsolete element set is gathered. If the user
        /// cancels the child question, the editor is closed and nothing is changed.
        /// </summary>
        private void SetActionToObsolete(GridView gridView, List<ImportRowProjectStructure> rows, ActionToObsolete selectedAction)
        {
            if (gridView == null)
            {
                return;
            }

            if (selectedAction == ActionToObsolete.ReplaceBy)
            {
                GetReplacedImportRowFromUser(gridView, rows.Single());
            }

            if (GetObsoleteElementsToProcess(rows, selectedAction, out var obsoleteElements))
            {
                switch (selectedAction)
                {
                    case ActionToObsolete.ReplaceBy:
                        // With ReplaceBy, the selected row's own element is not given an action
                        // here. It is dropped together with any element already marked ReplaceBy,
                        // and the remaining children are set to Keep.
                        obsoleteElements.Remove(obsoleteElements.FirstOrDefault(o => o.ImportRow == rows.Single()));
                        obsoleteElements.RemoveAll(o => o.Action == ActionToObsolete.ReplaceBy);
                        SetActionToObsolete(gridView, obsoleteElements, ActionToObsolete.Keep);
                        break;
                    case ActionToObsolete.Keep:
                        // Children already replaced by another row keep their ReplaceBy link. Only
                        // the rows the user selected are reset to Keep.
                        obsoleteElements.RemoveAll(o => o.Action == ActionToObsolete.ReplaceBy && !rows.Contains(o.ImportRow));
                        SetActionToObsolete(gridView, obsoleteElements, selectedAction);
                        break;
                    case ActionToObsolete.Delete:
                        SetActionToObsolete(gridView, obsoleteElements, selectedAction);
                        break;
                }
            }
            else
            {
                gridView.CloseEditor();
            }
        }

        /// <summary>
        /// Each element is unlinked from any replacement before its new action is set, so a link
        /// cannot outlive a ReplaceBy status. Validation and the grid refresh run once, after all
        /// elements are updated.
        /// </summary>
        private void SetActionToObsolete(GridView gridView, List<ImportElementObsolete> rows, ActionToObsolete selectedAction)
        {
            if (gridView == null)
            {
                return;
            }

            rows.ForEach(x =>
                         {
                             UnlinkReplacedImportRows(x.ImportRow);
                             x.Action = selectedAction;
                         });

            ValidateAndRefreshGrid(gridView);
        }

        /// <summary>
        /// Returns false only when the user cancels the child question. For Delete, the question is
        /// asked whenever a selected row has children. For Keep and ReplaceBy it is asked only when
        /// a selected row is not already in one of those two states. Yes or OK adds the direct
        /// obsolete children; No keeps just the selected rows.
        /// </summary>
        private bool GetObsoleteElementsToProcess(List<ImportRowProjectStructure> rows,
                                                  ActionToObsolete selectedAction,
                                                  out List<ImportElementObsolete> obsoleteElements)
        {
            obsoleteElements = rows.Select(x => x.ImportElementObsolete).ToList();
            if (ShouldAskQuestion(selectedAction, rows))
            {
                if (rows.Any(x => x.ImportElementObsolete?.HasChildren == true))
                {
                    DialogResult result = RequiresToProcessChildren(selectedAction);
                    switch (result)
                    {
                        case DialogResult.OK:
                        case DialogResult.Yes:
                            obsoleteElements.AddRange(rows
                                                      .SelectMany(x => x.ImportElementObsolete
                                                                        .FindObsoleteChildren())
                                                      .Except(obsoleteElements));
                            break;
                        case DialogResult.Cancel:
                            return false;
                    }
                }
            }
            // For Keep and ReplaceBy, all obsolete descendants are added whatever the user
            // answered, skipping elements already in the list.
            if (selectedAction == ActionToObsolete.Keep
                || selectedAction == ActionToObsolete.ReplaceBy)
            {
                var childrenToHide = obsoleteElements.SelectMany(o => o.FindAllObsoleteChildren()).Except(obsoleteElements).ToList();
                obsoleteElements.AddRange(childrenToHide);
            }
            return true;
        }

        /// <summary>
        /// Example: selecting Keep on two rows that are already Keep and ReplaceBy returns false,
        /// so no dialog appears. If either row is Delete, the function returns true.
        /// </summary>
        private bool ShouldAskQuestion(ActionToObsolete selectedAction, List<ImportRowProjectStructure> rows)
        {
            if (selectedAction == ActionToObsolete.Keep ||
                selectedAction == ActionToObsolete.ReplaceBy)
            {
                return !rows.All(row => row.ImportElementObsolete?.Action == ActionToObsolete.Keep ||
                                        row.ImportElementObsolete?.Action == ActionToObsolete.ReplaceBy);
            }
            return true;
        }

        /// <summary>
        /// Delete gets an OK/Cancel notice, while Keep and ReplaceBy get a Yes/No/Cancel question.
        /// Any other action is treated as Cancel.
        /// </summary>
        private DialogResult RequiresToProcessChildren(ActionToObsolete selectedAction)
        {
            switch (selectedAction)
            {
                case ActionToObsolete.Delete:
                    return FormDialog.ShowInformationOkCancelDialog(TextValue.Of("Information_ImportProjectProductsAlsoDeleteChildren"));
                case ActionToObsolete.Keep:
                case ActionToObsolete.ReplaceBy:
                    return FormDialog.ShowQuestionYesNoCancelDialog(TextValue.Of("Question_ImportProjectProductsAlsoKeepChildren"));
                default:
                    return DialogResult.Cancel;
            }
        }

        private void DoValidate() => fImportService.DoValidate();

        /// <summary>
        /// Cells with no matching import element are reported as Unknown.
        /// </summary>
        private ImportValueStatus GetCellStatus(ImportRowProjectStructure importRow, GridColumn column)
        {
            return GetImportElement(importRow, column.Caption)?.Status ?? ImportValueStatus.Unknown;
        }

        private string GetCellStatusMessage(ImportRowProjectStructure importRow, GridColumn column)
        {
            return GetImportElement(importRow, column.Caption)?.StatusMessage ?? String.Empty;
        }

        /// <summary>
        /// Known headers are matched by exact, case-sensitive comparison to the localized captions.
        /// Other captions are looked up in the three classified column sets, and anything else
        /// returns null.
        /// </summary>
        private ImportElementBase GetImportElement(ImportRowProjectStructure importRow, string columnCaption)
        {
            if (importRow == null)
            {
                return null;
            }

            if (columnCaption.Equals(fColumnRefId))
            {
                return importRow.ImportRefId;
            }

            if (columnCaption.Equals(fColumnStructureId))
            {
                return importRow.ImportStructureId;
            }

            if (columnCaption.Equals(fColumnStructureCode))
            {
                return importRow.ImportStructureCode;
            }

            if (columnCaption.Equals(fColumnTagId))
            {
                return importRow.ImportTagId;
            }

            if (columnCaption.Equals(fColumnTagCode))
            {
                return importRow.ImportTagCode;
            }

            if (columnCaption.Equals(fColumnTagCodeDescription))
            {
                return importRow.ImportTagCodeDescription;
            }

            if (columnCaption.Equals(fColumnTagCodeDescriptionExtra))
            {
                return importRow.ImportTagCodeDescriptionExtra;
            }

            if (columnCaption.Equals(fColumnTagStructureFormat))
            {
                return importRow.ImportTagStructureFormat;
            }

            if (columnCaption.Equals(fColumnProductId))
            {
                return importRow.ImportProduct;
            }

            if (columnCaption.Equals(fColumnProductName))
            {
                return importRow.ImportProductName;
            }

            if (columnCaption.Equals(fColumnProductNameExtra))
            {
                return importRow.ImportProductNameExtra;
            }

            if (columnCaption.Equals(fColumnPanel))
            {
                return importRow.ImportPanel;
            }

            if (columnCaption.Equals(fColumnActionToObsoleteItem))
            {
                // A row without an obsolete element still gets a fresh element. Its action cell
                // therefore takes that element's own status, and is counted in the filters,
                // instead of the Unknown fallback.
                return importRow.ImportElementObsolete ?? new ImportElementBase();
            }

            if (columnCaption.Equals(fColumnImportDate))
            {
                return importRow.importElementDate;
            }

            if (columnCaption.Equals(fColumnExternalRefId))
            {
                return importRow.ImportExternalRefId;
            }

            if (fAttributeColumns.Contains(columnCaption))
            {
                return importRow.ImportAttributeBases.FirstOrDefault(x => x.AttributeName == columnCaption);
            }

            if (fConfigurationAttributeColumns.Contains(columnCaption))
            {
                return importRow.GetConfigurationAttributes().FirstOrDefault(x => x.ColumnName == columnCaption);
            }

            if (fUnknownColumns.Contains(columnCaption))
            {
                return importRow.ImportUnknownValues.FirstOrDefault(x => x.ColumnName == columnCaption);
            }

            return null;
        }

        /// <summary>
        /// Recounts from scratch on every call. For each row, the non-null elements of all display
        /// fields are grouped by status. Each group adds 1 to that status's RowCount and its size
        /// to CellCount. Example: a row with 2 Wrong and 3 Ok cells adds RowCount 1 and CellCount 2
        /// to Wrong, and RowCount 1 and CellCount 3 to Ok. A status outside the six initialized
        /// ones would throw KeyNotFoundException.
        /// </summary>
        private void InitializeStatusFilters(List<ImportRowProjectStructure> importRows, List<GridField> gridFields)
        {
            fStatusFilter = new Dictionary<ImportValueStatus, StatusFilter>();
            fHasStatusDictionary = new Dictionary<ImportValueStatus, HashSet<ImportRowProjectStructure>>();
            InitializeDictionaries();

            foreach (ImportRowProjectStructure importRow in importRows)
            {
                ILookup<ImportValueStatus, ImportElementBase> filter = gridFields
                                                                       .Select(x => GetImportElement(importRow, x.ColumnHeader))
                                                                       .Where(x => x != null)
                                                                       .ToLookup(x => x.Status);

                foreach (var item in filter)
                {
                    fStatusFilter[item.Key].RowCount++;
                    fStatusFilter[item.Key].CellCount += item.Count();
                    fHasStatusDictionary[item.Key].Add(importRow);
                }
            }
        }

        /// <summary>
        /// Pre-creates an entry for each of the six statuses, so the counting loop and the
        /// filter-text lookups can index without checks.
        /// </summary>
        private void InitializeDictionaries()
        {
            var statusEnums = new List<ImportValueStatus>
                              {
                                  ImportValueStatus.Changed,
                                  ImportValueStatus.Obsolete,
                                  ImportValueStatus.Ok,
                                  ImportValueStatus.Ignored,
                                  ImportValueStatus.Unknown,
                                  ImportValueStatus.Wrong
                              };

            foreach (var valueStatus in statusEnums)
            {
                fStatusFilter[valueStatus] = new StatusFilter();
                fHasStatusDictionary[valueStatus] = new HashSet<ImportRowProjectStructure>();
            }
        }

        /// <summary>
        /// Supplies values for unbound columns only when reading. Attribute, unknown and
        /// configuration columns show their element's Value. Every other unbound caption is treated
        /// as a status column.
        /// </summary>
        private void ExcelToApplicationForm_CustomUnBoundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (!e.IsSetData && e.Row is ImportRowProjectStructure importRow)
            {
                if (fAttributeColumns.Contains(e.Column.Caption))
                {
                    e.Value = GetImportElement(importRow, e.Column.Caption)?.Value;
                }
                else if (fUnknownColumns.Contains(e.Column.Caption))
                {
                    e.Value = GetImportElement(importRow, e.Column.Caption)?.Value;
                }
                else if (fConfigurationAttributeColumns.Contains(e.Column.Caption))
                {
                    e.Value = GetImportElement(importRow, e.Column.Caption)?.Value;
                }
                else
                {
                    e.Value = GetStatusColumnValue(importRow, e.Column.Caption);
                }
            }
        }

        /// <summary>
        /// Returns whether the row has any cell with the status. HasNewCell maps to Ok. A caption
        /// that is not one of the five status columns throws NotSupportedException.
        /// </summary>
        private object GetStatusColumnValue(ImportRowProjectStructure importRow, string columnName)
        {
            ImportValueStatus status;

            switch (columnName)
            {
                case "HasChangedCell":
                    status = ImportValueStatus.Changed;
                    break;
                case "HasNewCell":
                    status = ImportValueStatus.Ok;
                    break;
                case "HasUnknownCell":
                    status = ImportValueStatus.Unknown;
                    break;
                case "HasWrongCell":
                    status = ImportValueStatus.Wrong;
                    break;
                case "HasObsoleteCell":
                    status = ImportValueStatus.Obsolete;
                    break;
                default:
                    throw new NotSupportedException(columnName);
            }

            return fHasStatusDictionary.ContainsKey(status)
                ? (object) fHasStatusDictionary[status].Contains(importRow)
                : null;
        }

        /// <summary>
        /// Label for a status filter, built from the counts of the last InitializeStatusFilters
        /// run.
        /// </summary>
        private string GetFilterText(ImportValueStatus status)
        {
            return fTextCreator.CreateStatusText(fStatusFilter[status].RowCount, fStatusFilter[status].CellCount);
        }

        /// <summary>
        /// Opens a single-selection picker with the new rows that can still be used as
        /// replacements. Double-clicking a row accepts it, like pressing OK. On OK with a focused
        /// row, any existing link of the obsolete row is removed first, then the new pair is linked
        /// and the grid revalidated. Cancel closes the grid editor so the lookup value is
        /// discarded.
        /// </summary>
        private void GetReplacedImportRowFromUser(GridView gridView, ImportRowProjectStructure obsoleteRow)
        {
            var gridFields = GetGridFieldsForReplaceByForm();
            var importRows = GetImportRowsForReplaceByForm();

            using (var selectReplaceByForm = new BaseOKCancelForm(TmForms.SelectImportRowReplaceByForm))
            using (var selectReplaceByUserControl = new BaseGridUC(GuiView.ProjectProductImportUserControl))
            {
                selectReplaceByForm.Caption = TextValue.Of("ObsoleteItemReplaceBy");
                selectReplaceByUserControl.MultiSelectMode = false;
                selectReplaceByUserControl.GridController.Configure(importRows , gridFields);
                selectReplaceByUserControl.DoubleClickRecord += delegate(object sender, DoubleClickRecordEventArgs e)
                                             {
                                                 if (e.Item is ImportRowProjectStructure)
                                                 {
                                                     selectReplaceByForm.DialogResult = DialogResult.OK;
                                                     selectReplaceByForm.Close();
                                                 }
                                             };
                selectReplaceByForm.AddUserControl(selectReplaceByUserControl);

                if (selectReplaceByForm.ShowDialog() == DialogResult.OK)
                {
                    var rowToReplaceBy = selectReplaceByUserControl.GetFocusedRecord<ImportRowProjectStructure>();
                    if (rowToReplaceBy != null)
                    {
                        UnlinkReplacedImportRows(obsoleteRow);
                        fImportService.LinkRows(obsoleteRow, rowToReplaceBy);

                        ValidateAndRefreshGrid(gridView);
                    }
                }
                else
                {
                    gridView.CloseEditor();
                }
            }
        }

        /// <summary>
        /// The order matters: the service revalidates statuses, the counts are rebuilt from those
        /// statuses, the filter texts read the new counts, and only then does the grid repaint.
        /// </summary>
        private void ValidateAndRefreshGrid(GridView gridView)
        {
            DoValidate();
            InitializeStatusFilters(fImportRows, fDisplayFields);
            fExcelToApplicationForm?.ValidateImport.SetupTextFilters();
            gridView.RefreshData();
        }

        /// <summary>
        /// Calls the service only when the row is currently linked to a replacement.
        /// </summary>
        private void UnlinkReplacedImportRows(ImportRowProjectStructure obsoleteRow)
        {
            if (obsoleteRow?.ImportElementObsolete?.ReplacedBy == null)
            {
                return;
            }

            fImportService.UnlinkRows(obsoleteRow);
        }

        /// <summary>
        /// Reuses the system-field set, including the unbound status fields. Only the five
        /// identifier columns stay visible; every other field is hidden.
        /// </summary>
        private List<GridField> GetGridFieldsForReplaceByForm()
        {
            var gridFields = GetFileToApplicationDisplayFields(fImportRows, true);
            var fieldsNoToHide = new List<string>
                                 {
                                     fColumnTagId,
                                     fColumnStructureId,
                                     fColumnProductId,
                                     fColumnRefId,
                                     fColumnExternalRefId
                                 };
            gridFields.Where(x => !fieldsNoToHide.Contains(x.ColumnHeader)).ForEach(x => x.Visible = false);

            return gridFields;
        }

        /// <summary>
        /// Candidates are new items that are not already the replacement of some obsolete row.
        /// </summary>
        private List<ImportRowProjectStructure> GetImportRowsForReplaceByForm()
        {
            var replacedBy = fImportRows
                             .Select(x => x.ImportElementObsolete?.ReplacedBy)
                             .Where(x => x != null)
                             .ToList();

            var result = fImportRows
                         .Where(ContainsNewItems)
                         .Except(replacedBy)
                         .ToList();

            return result;
        }

        /// <summary>
        /// A row counts as new only when it has no existing ProjectProduct and the key element for
        /// the current import type has status Ok. With ProjectProductId import nothing is new. An
        /// unhandled import type throws NotSupportedException.
        /// </summary>
        private bool ContainsNewItems(ImportRowProjectStructure row)
        {
            if (row.ProjectProduct != null)
            {
                return false;
            }

            switch (fImportType)
            {
                case ImportProjectStructureType.TagId:
                    var tagId = row.ImportTagId;
                    if (tagId == null)
                    {
                        return false;
                    }
                    return tagId.Status == ImportValueStatus.Ok;
                case ImportProjectStructureType.StructureId:
                    var structureId = row.ImportStructureId;
                    if (structureId == null)
                    {
                        return false;
                    }
                    return structureId.Status == ImportValueStatus.Ok;
                case ImportProjectStructureType.ProjectProductId:
                    return false;
                case ImportProjectStructureType.ExternalRefId:
                    var externalRefId = row.ImportExternalRefId;
                    if (externalRefId == null)
                    {
                        return false;
                    }
                    return externalRefId.Status == ImportValueStatus.Ok;
                default:
                    throw new NotSupportedException(fImportType.GetType().ToString());
            }
        }

        /// <summary>
        /// Disposes the imported table and the form. The form reference is the last one shown.
        /// </summary>
        public void Dispose()
        {
            fImportedTable?.Dispose();
            fExcelToApplicationForm?.Dispose();
        }

        /// <summary>
        /// Mutable counters for one status, reset by InitializeStatusFilters and read by the filter
        /// texts and the close check.
        /// </summary>
        private sealed class StatusFilter
        {
            internal int CellCount { get; set; }
            internal int RowCount { get; set; }
        }
    }
}
