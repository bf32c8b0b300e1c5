using System;
using System.Data;
using System.IO;
using ClosedXML.Excel;

namespace AppBootstrap
{
    /// <summary>
    /// Writes each table of a data set into the sheet of the same name of an Excel template
    /// workbook (a new sheet when the template has none): the column captions in the first row,
    /// the rows below.
    /// </summary>
    internal sealed class ExcelWriter : IDisposable
    {
        private XLWorkbook fWorkbook;

        public void WriteToExcel(DataSet dataSet, string templateFile)
        {
            fWorkbook?.Dispose();
            fWorkbook = File.Exists(templateFile) ? new XLWorkbook(templateFile) : new XLWorkbook();
            foreach (DataTable table in dataSet.Tables)
            {
                IXLWorksheet sheet;
                if (!fWorkbook.TryGetWorksheet(table.TableName, out sheet))
                    sheet = fWorkbook.Worksheets.Add(table.TableName);
                for (int column = 0; column < table.Columns.Count; column++)
                    sheet.Cell(1, column + 1).Value = table.Columns[column].Caption;
                for (int row = 0; row < table.Rows.Count; row++)
                    for (int column = 0; column < table.Columns.Count; column++)
                    {
                        object value = table.Rows[row][column];
                        sheet.Cell(row + 2, column + 1).Value = value == DBNull.Value ? string.Empty : value;
                    }
            }
        }

        public void SaveToFile(string fileName)
        {
            fWorkbook.SaveAs(fileName);
        }

        public void Dispose()
        {
            fWorkbook?.Dispose();
            fWorkbook = null;
        }
    }
}
