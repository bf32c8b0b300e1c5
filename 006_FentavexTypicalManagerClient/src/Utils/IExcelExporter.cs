using System.Data;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Writes a table to a spreadsheet file.
    /// </summary>
    public interface IExcelExporter
    {
        void ExportData(DataTable dataTable, string fileName);
    }
}
