/*
 * Maps the columns of an imported DataTable to grid field names. It compares each trimmed,
 * lower-cased column name with the trimmed, lower-cased header of every importable field, and
 * records the field's Name with the column's position. The caller's validator then inspects the
 * finished mapping before it is returned.
 */
using System.Collections.Generic;
using System.Data;
using Fentavex.TypicalManager.Client.Interfaces.Import;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Extensions;

namespace Fentavex.TypicalManager.Client.Controllers.Support
{
    internal class ImportColumnMapperCreator
    {
        public ImportColumnMapperCreator(IImportableGridFields importable)
        {
            Importable = importable;
        }

        private IImportableGridFields Importable { get; }

        internal List<INameIndexMapping> Create(ImportingDataSourceAndRulesDto dataSourceAndRules,
            System.Action<List<INameIndexMapping>> validator)
        {
            var mapColumns = new List<INameIndexMapping>();
            List<GridField> gridFields = Importable.GetImportable();

            // Columns with no matching field are skipped, so positions can have gaps. For example,
            // the columns [Notes, Tag Id] yield a single mapping at position 1.
            for (int position = 0; position < dataSourceAndRules.DataSource.Columns.Count; position++)
            {
                DataColumn column = dataSourceAndRules.DataSource.Columns[position];
                string columnName = FindGridName(column.ColumnName, gridFields);
                if (!columnName.IsNullOrEmpty())
                {
                    mapColumns.Add(new NameIndexIndexMappingDto(columnName, position));
                }
            }


            // If the validator throws, Create returns nothing and the exception reaches the
            // caller.
            validator(mapColumns);

            return mapColumns;
        }

        private string FindGridName(string columnName, List<GridField> gridFields)
        {
            columnName = Trim(columnName);
            // Returns the first field whose header matches, or null when none does; Create skips
            // null results. Two file columns with the same header both map to the same name.
            return gridFields.Find(x => columnName.Equals(Trim(x.ColumnHeader)))?.Name;
        }

        /// <summary>
        /// Lower-casing makes the match case-insensitive, so " TAG ID " matches "Tag Id".
        /// </summary>
        private static string Trim(string s)
        {
            return s
                .Trim()
                .ToLower();
        }
    }
}
