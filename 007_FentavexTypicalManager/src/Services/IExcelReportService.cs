using System.Data;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Declares Excel reporting: three report kinds each take a file name and return a string, and
    /// ExportData writes a DataTable to a named file.
    /// </summary>
    public interface IExcelReportService
    {
        string GetExcelProjectStructureDetailReport(string fileName);
        string GetExcelArticleOverviewReport(string fileName);
        string GetExcelArticleDetailsReport(string fileName);
        void ExportData(DataTable data, string fileName);
    }
}
