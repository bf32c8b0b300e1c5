/*
 * Builds the display field list for a grid that shows imported rows, with one GridField for each
 * column of the DataTable. Each field is typed as string and takes its name and caption from the
 * column. Marker and bookkeeping columns are then hidden or grouped by their names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal class GridFieldHelper
    {
        internal const string FieldNameImportDate = "Import date";
        internal const string FieldNameImportSeqNumber = "SequenceNumber";

        public GridFieldHelper()
        {
        }

        public List<GridField> CreateImportDisplayFields(DataTable dataTable)
        {
            return dataTable.Columns.Cast<DataColumn>().Select(CreateGridFieldForImport).ToList();
        }

        private GridField CreateGridFieldForImport(DataColumn column)
        {
            // Every field starts as a string field with the column's name and caption.
            var gridField = new GridField(typeof(string), column.ColumnName, column.Caption, true);
            switch (column.ColumnName)
            {
                // The SystemSheet column is the only one marked for grouping.
                case "SystemSheet":
                    gridField.Group = true;
                    break;
                case "SystemRowIdx":
                case FieldNameImportSeqNumber:
                    gridField.Visible = false;
                    break;
                // These marker columns are hidden and also left out of the customization form, so
                // users cannot show them again. The two columns above are only hidden.
                case "HasWrongCell":
                case "HasChangedCell":
                case "HasUnknownCell":
                case "HasNewCell":
                case "HasObsoleteCell":
                    gridField.Visible = false;
                    gridField.ShowInCustomizationForm = false;
                    break;
                // The import date column is hidden, but it is given a DateTime type and display so
                // it behaves as a date if shown.
                case FieldNameImportDate:
                    gridField.DisplayType = GridFieldDisplayFieldType.DateTime;
                    gridField.FieldType = typeof(DateTime);
                    gridField.Visible = false;
                    break;
            }
            // This runs after the switch, so no field can be removed, whatever its name.
            gridField.AllowRemove = false;
            return gridField;
        }
    }
}
