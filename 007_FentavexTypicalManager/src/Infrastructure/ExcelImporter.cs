using System.Collections.Generic;
using System.Data;
using System.Linq;
using ClosedXML.Excel;
using Fentavex.TypicalManager.Interface.ImportExport;

namespace Fentavex.TypicalManager.Utils
{
    /// <summary>
    /// Which worksheets an import reads.
    /// </summary>
    public class ExcelImportOptions
    {
        public bool IncludeObsoleteValues { get; private set; }

        public List<string> WorksheetsToImport { get; } = new List<string>();

        public static ExcelImportOptions All(bool includeObsoleteValues) => new ExcelImportOptions { IncludeObsoleteValues = includeObsoleteValues };

        public static ExcelImportOptions Create(bool includeObsoleteValues) => All(includeObsoleteValues);
    }

    /// <summary>
    /// Reads import sheets of an xlsx file: the first used row holds the column captions, each later row one record.
    /// Behind the sheets' columns the table gets the import's own: the flags that the review of an import sets on a row,
    /// and each row's sheet and index.
    /// </summary>
    public class ExcelImporter
    {
        public static readonly string[] SystemColumnNames = { "HasWrongCell", "HasUnknownCell", "HasChangedCell", "HasNewCell", "HasObsoleteCell", "SystemSheet", "SystemRowIdx" };

        private readonly ExcelImportOptions fOptions;

        public ExcelImporter(ExcelImportOptions options)
        {
            fOptions = options;
        }

        public ExcelImporter() : this(ExcelImportOptions.All(false))
        {
        }

        public List<string> ExcelWorkbookSheetNames(string fileName, ImportMandatoryRulesDto rules) => GetWorksheetNames(fileName, rules);

        public DataTable ReadData(string fileName, IEnumerable<string> worksheets) => GetImportTable(fileName, worksheets);

        /// <summary>
        /// The worksheets that hold every column of at least one mandatory set; all of them when there are no sets.
        /// </summary>
        public List<string> GetWorksheetNames(string fileName, ImportMandatoryRulesDto rules)
        {
            using (var workbook = new XLWorkbook(fileName))
            {
                return workbook.Worksheets
                    .Where(sheet => rules == null || !rules.Sets.Any() || rules.Sets.Any(set => !set.ColumnsNames.Except(GetCaptions(sheet)).Any()))
                    .Select(sheet => sheet.Name).ToList();
            }
        }

        /// <summary>
        /// One table of all rows of the named worksheets (all worksheets when none is named); columns are joined by caption.
        /// </summary>
        public DataTable GetImportTable(string fileName, IEnumerable<string> worksheets)
        {
            var table = new DataTable();
            var names = (worksheets ?? fOptions.WorksheetsToImport).ToList();
            var sheets = new List<string>();
            using (var workbook = new XLWorkbook(fileName))
            {
                foreach (var sheet in workbook.Worksheets.Where(s => names.Count == 0 || names.Contains(s.Name)))
                {
                    var range = sheet.RangeUsed();
                    if (range == null)
                    {
                        continue;
                    }
                    var captions = GetCaptions(sheet);
                    foreach (var caption in captions.Where(c => c.Length > 0 && !table.Columns.Contains(c)))
                    {
                        table.Columns.Add(caption, typeof(string)).Caption = caption;
                    }
                    foreach (var sheetRow in range.RowsUsed().Skip(1))
                    {
                        var row = table.NewRow();
                        for (var i = 0; i < captions.Count; i++)
                        {
                            if (captions[i].Length > 0)
                            {
                                row[captions[i]] = CellText(sheetRow.Cell(i + 1));
                            }
                        }
                        table.Rows.Add(row);
                        sheets.Add(sheet.Name);
                    }
                }
            }
            foreach (var name in SystemColumnNames)
            {
                table.Columns.Add(name, name == "SystemSheet" ? typeof(string) : name == "SystemRowIdx" ? typeof(int) : typeof(bool));
            }
            for (var i = 0; i < table.Rows.Count; i++)
            {
                SystemColumnNames.Take(5).ToList().ForEach(flag => table.Rows[i][flag] = false);
                table.Rows[i]["SystemSheet"] = sheets[i];
                table.Rows[i]["SystemRowIdx"] = i;
            }
            return table;
        }

        /// <summary>A cell as the sheet shows it; a true/false cell as True or False (its formatted text is 1 or 0).</summary>
        private static string CellText(IXLCell cell) => (cell.DataType == XLDataType.Boolean ? cell.GetBoolean().ToString() : cell.GetFormattedString()).Trim();

        private static List<string> GetCaptions(IXLWorksheet sheet)
        {
            var range = sheet.RangeUsed();
            return range == null ? new List<string>() : range.FirstRow().Cells().Select(c => c.GetFormattedString().Trim()).ToList();
        }
    }
}
