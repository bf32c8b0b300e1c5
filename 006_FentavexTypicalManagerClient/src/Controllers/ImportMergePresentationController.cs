/*
 * Colors, tooltips, header painting and column visibility for a grid that previews imported values
 * against per-cell validation results. SetContext has to run first: it stores the imported
 * DataTable, the validation container and the form, and works out which columns hold at least one
 * non-empty string. The grid handlers are then attached either to a modal dialog built by
 * ShowExcelToApplicationDialog or to an existing control through SetControlValidateEvents, with
 * FillGrid loading the data. Each cell handler maps a grid row back to the validation container
 * through the row's SystemRowIdx value and uses the column's absolute index as the cell's column.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Holds the context from SetContext, and every handler below reads it, so one instance serves
    /// one imported table at a time.
    /// </summary>
    public class ImportMergePresentationController
    {
        /// <summary>
        /// Shared by every call of CreateFilterStatusText.
        /// </summary>
        private readonly ImportFilterTextCreator fTextCreator = new ImportFilterTextCreator();
        private DataTable fImportedValuesTable;
        private IImportMergeGuiPresentation fValidationContainer;
        /// <summary>
        /// Indexes of imported-table columns that hold at least one non-empty string.
        /// HideEmptyColumns hides every other column. It starts empty, so hiding does nothing until
        /// SetContext has run.
        /// </summary>
        private List<int> fColumnsNotToHide = new List<int>();
        private TmForms fTmForm;

        internal void SetContext(TmForms tmForm, IImportMergeGuiPresentation validationContainer, DataTable dataSource)
        {
            fValidationContainer = validationContainer;
            fImportedValuesTable = dataSource;
            fTmForm = tmForm;
            // ToList runs the lazy scan over all cells once, instead of on every later use.
            fColumnsNotToHide = GetIndexColumnsNotToHide(dataSource).ToList();
        }

        /// <summary>
        /// Returns what ShowInDialog returns. The form is disposed when the using block ends, and
        /// the handlers subscribed here are attached to that form's own validation control.
        /// </summary>
        internal bool ShowExcelToApplicationDialog(bool enableOkButton)
        {
            var displayFieldsHelper = new GridFieldHelper();
            var gridFields = displayFieldsHelper.CreateImportDisplayFields(fImportedValuesTable);
            using (var excelToApplication = ServiceLocator.Get<IFormBuilder>().CreateFileToApplicationForm(fTmForm))
            {
                excelToApplication.CreateGridControl();

                excelToApplication.OkButtonEnabled = enableOkButton;
                excelToApplication.ValidateImport.RowCellSetStyleEvent += ImportData_RowCellSetStyleEvent;
                excelToApplication.ValidateImport.CustomDrawColumnHeaderEvent +=
                    ImportData_CustomDrawColumnHeaderEvent;

                excelToApplication.ValidateImport.OnShowEmptyColumns += ExcelToApplicationForm_OnShowEmptyColumns;
                excelToApplication.ValidateImport.OnGetFilterText += CreateFilterStatusText;
                excelToApplication.ValidateImport.GetToolTipInfo += GetToolTipInfo;

                excelToApplication.FillGrid(fImportedValuesTable, gridFields);

                return excelToApplication.ShowInDialog();
            }
        }

        /// <summary>
        /// Attaches no handlers, so an embedded control also needs SetControlValidateEvents for
        /// colors, tooltips, empty-column toggling and filter text.
        /// </summary>
        internal void FillGrid(IValidateImportUC validateImport)
        {
            var displayFieldsHelper = new GridFieldHelper();
            var gridFields = displayFieldsHelper.CreateImportDisplayFields(fImportedValuesTable);
            validateImport.CreateGridControl();
            validateImport.FillGrid(fImportedValuesTable, gridFields);
        }

        internal void SetControlValidateEvents(IValidateImportUC validateImport)
        {
            validateImport.RowCellSetStyleEvent += ImportData_RowCellSetStyleEvent;
            validateImport.CustomDrawColumnHeaderEvent +=
                ImportData_CustomDrawColumnHeaderEvent;

            validateImport.OnShowEmptyColumns += ExcelToApplicationForm_OnShowEmptyColumns;
            validateImport.OnGetFilterText += CreateFilterStatusText;
            validateImport.GetToolTipInfo += GetToolTipInfo;
        }

        private string CreateFilterStatusText(ImportValueStatus status)
        {
            return fTextCreator.CreateStatusText(fImportedValuesTable, fValidationContainer, status);
        }

        /// <summary>
        /// A tooltip is supplied only when none has been set yet and the control under the pointer
        /// is a GridControl whose focused view is a GridView. For any other control the as-casts
        /// give null and the pattern test fails.
        /// </summary>
        private void GetToolTipInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.Info != null ||
                !(((e as ToolTipControllerEventArgsBase).SelectedControl as GridControl)?.FocusedView is GridView view))
            {
                return;
            }

            GridHitInfo info = view.CalcHitInfo(e.ControlMousePosition);
            // Headers, group rows and empty grid space get no tooltip.
            if (!info.InRowCell || !info.InDataRow)
            {
                return;
            }

            // GetDataRowIndex gives -1 for a negative row handle, which has no backing DataRow to
            // look up.
            var visibleRowIdx = GetDataRowIndex(view, info.RowHandle);
            if (visibleRowIdx == -1)
            {
                return;
            }

            var cellMessage = GetCellStatusMessage(visibleRowIdx, info.Column.AbsoluteIndex);
            if (cellMessage.HasValue())
            {
                // The key joins the row index and the field name so each cell is a distinct
                // tooltip object; row 3 of field "Name" gives "3Name".
                e.Info = new ToolTipControlInfo( $"{visibleRowIdx}{info.Column.FieldName}", cellMessage);
            }
        }

        /// <summary>
        /// A lazy iterator that yields column indexes in ascending order. A column counts as
        /// non-empty only if some cell holds a string for which HasValue is true, so columns of
        /// DBNull or non-string values are skipped. With zero rows, no index is yielded.
        /// </summary>
        private IEnumerable<int> GetIndexColumnsNotToHide(DataTable importValues)
        {
            var numRows = importValues.Rows.Count;
            var numCols = importValues.Columns.Count;

            for (var colIndex = 0; colIndex < numCols; colIndex++)
            {
                var columnIsEmpty = true;

                for (var rowIndex = 0; rowIndex < numRows; rowIndex++)
                {
                    if (!(importValues.Rows[rowIndex][colIndex] is string importValue) ||
                        !importValue.HasValue())
                    {
                        continue;
                    }

                    columnIsEmpty = false;
                    break;
                }

                if (columnIsEmpty)
                {
                    continue;
                }

                yield return colIndex;
            }
        }

        private void ExcelToApplicationForm_OnShowEmptyColumns(BaseGridUC view, bool visible)
        {
            try
            {
                // BeginUpdate with EndUpdate in finally batches all visibility changes into one
                // refresh and unlocks the view even if a step throws.
                view.GridView.BeginUpdate();

                if (visible)
                {
                    ShowEmptyColumns(view);
                }
                else
                {
                    HideEmptyColumns(view);
                }
            }
            finally
            {
                view.GridView.EndUpdate();
            }
        }

        private void HideEmptyColumns(IBaseGridUC gridView)
        {
            // When no column has content, nothing is hidden, so a table with only empty columns
            // stays fully visible.
            if (!fColumnsNotToHide.Any())
            {
                return;
            }

            fColumnsNotToHide.Sort();
            for (int colIndex = 0; colIndex < fImportedValuesTable.Columns.Count; colIndex++)
            {
                if (fColumnsNotToHide.Contains(colIndex))
                {
                    continue;
                }

                // Grid column colIndex is taken to be table column colIndex, so the grid's columns
                // must be in table order.
                gridView.GridView.Columns[colIndex].Visible = false;
            }
        }

        private void ShowEmptyColumns(IBaseGridUC gridView)
        {
            // SetColumnsVisible restores the non-system columns. SetCorrectIndex then reapplies
            // positions to those columns and also to the HasObsoleteCell column.
            SetColumnsVisible(gridView.GridView.Columns);
            SetCorrectIndex(gridView.GridView.Columns);
        }

        private void SetColumnsVisible(GridColumnCollection columns)
        {
            foreach (GridColumn gridColumn in columns)
            {
                if (IsSystemGeneratedColumn(gridColumn))
                {
                    continue;
                }

                if (!gridColumn.Visible)
                {
                    gridColumn.Visible = true;
                }

                // Setting VisibleIndex to the collection position puts restored columns back in
                // their original order rather than at the end.
                gridColumn.VisibleIndex = columns.IndexOf(gridColumn);
            }
        }

        private void SetCorrectIndex(GridColumnCollection columns)
        {
            foreach (GridColumn gridColumn in columns)
            {
                // Skips system columns, except that HasObsoleteCell is still positioned here even
                // if it counts as a system column.
                if (!(gridColumn.Caption == "HasObsoleteCell" || !IsSystemGeneratedColumn(gridColumn)))
                {
                    continue;
                }

                gridColumn.VisibleIndex = columns.IndexOf(gridColumn);
            }
        }

        /// <summary>
        /// The match is on caption, not field name: names in ImportData.SystemColumnNames, plus
        /// "SequenceNumber" and "Import date".
        /// </summary>
        private bool IsSystemGeneratedColumn(GridColumn gridColumn)
        {
            return ImportData.SystemColumnNames.Contains(gridColumn.Caption) ||
                   gridColumn.Caption == "SequenceNumber" ||
                   gridColumn.Caption == "Import date";
        }

        /// <summary>
        /// Statuses not listed in the switch, including None, leave the cell's default back color.
        /// </summary>
        private void ImportData_RowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
        {
            if (!(sender is GridView view))
            {
                return;
            }

            // A negative handle gives -1, which is passed to GetCellStatus unchanged.
            int visibleRowIdx = GetDataRowIndex(view, e.RowHandle);

            switch (GetCellStatus(visibleRowIdx, e.Column.AbsoluteIndex))
            {
                case ImportValueStatus.OK:
                    e.Appearance.BackColor = GuiSupport.Appearance.ImportOkColor;
                    break;
                case ImportValueStatus.Unknown:
                    e.Appearance.BackColor = GuiSupport.Appearance.ImportUnknownColor;
                    break;
                case ImportValueStatus.Wrong:
                    e.Appearance.BackColor = GuiSupport.Appearance.ImportWrongColor;
                    break;
                case ImportValueStatus.Changed:
                    e.Appearance.BackColor = GuiSupport.Appearance.ImportChangedColor;
                    break;
                case ImportValueStatus.Obsolete:
                    e.Appearance.BackColor = GuiSupport.Appearance.ImportObsoleteColor;
                    break;
            }
        }

        private static int GetDataRowIndex(GridView view, int rowHandle)
        {
            // The index comes from the SystemRowIdx value stored in the row's DataRow, so it stays
            // attached to the data row however the view sorts or filters. Negative handles, such
            // as group rows, give -1. The value is converted through its text, so it must parse as
            // an int.
            return rowHandle < 0 ? -1 : Convert.ToInt32(view.GetDataRow(rowHandle)["SystemRowIdx"].ToString());
        }

        private ImportValueStatus GetCellStatus(int rowIdx, int colIdx)
        {
            // A missing cell maps to None, which gets no color.
            return fValidationContainer.GetCell(rowIdx, colIdx)?.Status ?? ImportValueStatus.None;
        }

        private string GetCellStatusMessage(int rowIdx, int colIdx)
        {
            // Null when the container has no cell at that position.
            return fValidationContainer.GetCell(rowIdx, colIdx)?.StatusMessage;
        }

        private void ImportData_CustomDrawColumnHeaderEvent(object sender, ColumnHeaderCustomDrawEventArgs e)
        {
            // Only headers whose caption is not a column of the imported table are custom-painted.
            // Those headers are flagged with the unknown-status color, and all others keep default
            // drawing.
            if (e.Column == null || fImportedValuesTable == null || fImportedValuesTable.Columns.Contains(e.Column.Caption))
            {
                return;
            }

            var bounds = e.Bounds;

            ControlPaint.DrawBorder3D(e.Graphics, e.Bounds);
            var brush = e.Cache.GetSolidBrush(GuiSupport.Appearance.ImportUnknownColor);
            // The fill is shrunk by one pixel on each side so the 3D border drawn first stays
            // visible.
            bounds.Inflate(-1, -1);
            e.Graphics.FillRectangle(brush, bounds);
            e.Appearance.DrawString(e.Cache, e.Info.Caption, e.Info.CaptionRect);
            // Inner elements, such as sort or filter glyphs, are painted by their own painters on
            // top of the fill.
            foreach (DrawElementInfo info in e.Info.InnerElements)
            {
                ObjectPainter.DrawObject(e.Cache, info.ElementPainter, info.ElementInfo);
            }

            // Marking the event handled stops the default header painting from drawing over this
            // output.
            e.Handled = true;
        }
    }
}
