// Stand-in for DevExpress Spreadsheet (DevExpress.Spreadsheet): a workbook that keeps its named worksheets.
using System;
using System.Collections.Generic;

namespace DevExpress.Spreadsheet
{
    public class Worksheet
    {
        internal Worksheet(string name) { Name = name; }
        public string Name { get; set; }
    }

    public class WorksheetCollection : List<Worksheet>
    {
    }

    public class Workbook : IDisposable
    {
        public Workbook() { Worksheets.Add(new Worksheet("Sheet1")); }
        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();
        public void Dispose() => Worksheets.Clear();
    }
}
