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
    /// </summary>
    public class ExcelImporter
    {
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
            var sheets = new List<string>();
            var names = (worksheets ?? fOptions.WorksheetsToImport).ToList();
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
                                row[captions[i]] = sheetRow.Cell(i + 1).GetFormattedString().Trim();
                            }
                        }
                        table.Rows.Add(row);
                        sheets.Add(sheet.Name);
                    }
                }
            }
            foreach (var flag in new[] { "HasWrongCell", "HasUnknownCell", "HasChangedCell", "HasNewCell", "HasObsoleteCell" })
                table.Columns.Add(flag, typeof(bool)).DefaultValue = false;
            table.Columns.Add("SystemSheet", typeof(string));
            table.Columns.Add("SystemRowIdx", typeof(int));
            for (var i = 0; i < table.Rows.Count; i++)
                table.Rows[i].ItemArray = table.Rows[i].ItemArray.Take(table.Columns.Count - 7).Concat(new object[] { false, false, false, false, false, sheets[i], i }).ToArray();
            return table;
        }

        private static List<string> GetCaptions(IXLWorksheet sheet)
        {
            var range = sheet.RangeUsed();
            return range == null ? new List<string>() : range.FirstRow().Cells().Select(c => c.GetFormattedString().Trim()).ToList();
        }
    }
}
