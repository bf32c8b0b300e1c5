// Stand-in for DevExpress Spreadsheet (DevExpress.Spreadsheet): a workbook that keeps its named worksheets.
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevExpress.Spreadsheet
{
    public class Worksheet
    {
        internal Worksheet(string name) { Name = name; }
        public string Name { get; set; }
    }

    public class WorksheetCollection : List<Worksheet>
    {
        public Worksheet this[string name] => this.FirstOrDefault(w => w.Name == name);
        public Worksheet Add(string name) { var w = new Worksheet(name); Add(w); return w; }
    }

    public class Workbook : IDisposable
    {
        public Workbook() { Worksheets.Add("Sheet1"); }
        public WorksheetCollection Worksheets { get; } = new WorksheetCollection();
        public void Dispose() => Worksheets.Clear();
    }
}
