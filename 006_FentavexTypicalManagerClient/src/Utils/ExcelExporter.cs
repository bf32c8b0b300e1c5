using System.Data;
using ClosedXML.Excel;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Writes the table as the one worksheet of an xlsx workbook, its columns' captions as the header row.
    /// </summary>
    public sealed class ExcelExporter : IExcelExporter
    {
        public void ExportData(DataTable dataTable, string fileName)
        {
            using (var workbook = new XLWorkbook())
            {
                workbook.Worksheets.Add(dataTable);
                workbook.SaveAs(fileName);
            }
        }
    }
}
