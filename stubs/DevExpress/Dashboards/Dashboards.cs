// Stand-in for DevExpress Dashboards (DevExpress.DashboardCommon, DevExpress.DashboardWin, DevExpress.DataAccess):
// a dashboard keeps its title, parameters and data sources, saves them in its XML (other elements of a loaded XML
// are kept as they were); the viewer asks the code for each data source's data through DataLoading and shows it in grids.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DevExpress.DataAccess
{
    public enum DocumentLoadingBehavior { Prompt, LoadAsIs, LoadSafely }
}

namespace DevExpress.DataAccess.Sql
{
    internal enum NamespaceAnchor { }
}

namespace DevExpress.DashboardCommon
{
    public interface IDashboardDataSource
    {
        string Name { get; set; }
        string ComponentName { get; set; }
    }

    public class DashboardObjectDataSource : IDashboardDataSource
    {
        public DashboardObjectDataSource() { }
        public DashboardObjectDataSource(string name, object dataSource) { Name = name; DataSource = dataSource; }
        public string Name { get; set; }
        public string ComponentName { get; set; }
        public object DataSource { get; set; }
    }

    public class DataSourceCollection : IEnumerable<IDashboardDataSource>
    {
        readonly List<IDashboardDataSource> items = new List<IDashboardDataSource>();
        public int Count => items.Count;
        public IDashboardDataSource this[int index] => items[index];
        public void Add(IDashboardDataSource dataSource) => items.Add(dataSource);
        public bool Remove(IDashboardDataSource dataSource) => items.Remove(dataSource);
        public void Clear() => items.Clear();
        public bool ContainsName(string componentName) => items.Any(d => d.ComponentName == componentName);
        public IEnumerator<IDashboardDataSource> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class DashboardTitle { public string Text { get; set; } }

    public class DashboardParameter
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public object Value { get; set; }
    }

    public class Dashboard : IDisposable
    {
        XElement xml = new XElement("Dashboard");
        public DashboardTitle Title { get; } = new DashboardTitle();
        public DataSourceCollection DataSources { get; } = new DataSourceCollection();
        public List<DashboardParameter> Parameters { get; } = new List<DashboardParameter>();

        public void LoadFromXml(Stream stream) => Load(XDocument.Load(stream).Root);
        public void LoadFromXml(string fileName) => Load(XDocument.Load(fileName).Root);
        public void SaveToXml(Stream stream) => Save().Save(stream);
        public void SaveToXml(string fileName) => Save().Save(fileName);

        void Load(XElement root)
        {
            xml = root;
            Title.Text = (string)root.Element("Title")?.Attribute("Text");
            DataSources.Clear(); Parameters.Clear();
            // Every child of DataSources becomes an object data source whatever its element name,
            // and Save writes each back as ObjectDataSource; the library keeps SQL, Excel and
            // other source kinds apart.
            foreach (var d in root.Element("DataSources")?.Elements() ?? Enumerable.Empty<XElement>())
                DataSources.Add(new DashboardObjectDataSource((string)d.Attribute("Name"), null) { ComponentName = (string)d.Attribute("ComponentName") });
            // Values come back as strings, since no parameter type is read, while the library's
            // parameters carry a type and typed values.
            foreach (var p in root.Element("Parameters")?.Elements() ?? Enumerable.Empty<XElement>())
                Parameters.Add(new DashboardParameter { Name = (string)p.Attribute("Name"), Description = (string)p.Attribute("Description"), Value = (string)p.Attribute("Value") });
        }

        XDocument Save()
        {
            var root = new XElement(xml);
            root.Elements().Where(e => e.Name == "Title" || e.Name == "DataSources" || e.Name == "Parameters").Remove();
            root.AddFirst(new XElement("Title", new XAttribute("Text", Title.Text ?? "")),
                new XElement("DataSources", DataSources.Select(d => new XElement("ObjectDataSource", new XAttribute("ComponentName", d.ComponentName ?? ""), new XAttribute("Name", d.Name ?? "")))),
                new XElement("Parameters", Parameters.Select(p => new XElement("Parameter", new XAttribute("Name", p.Name ?? ""), new XAttribute("Description", p.Description ?? ""), new XAttribute("Value", p.Value?.ToString() ?? "")))));
            return new XDocument(root);
        }

        public void Dispose() { }
    }

    public class DataLoadingEventArgs : EventArgs
    {
        public DataLoadingEventArgs(string dataSourceName, string dataSourceComponentName) { DataSourceName = dataSourceName; DataSourceComponentName = dataSourceComponentName; }
        public string DataSourceName { get; }
        public string DataSourceComponentName { get; }
        public object Data { get; set; }
    }

    public delegate void DataLoadingEventHandler(object sender, DataLoadingEventArgs e);
}

namespace DevExpress.DashboardWin
{
    using DevExpress.DashboardCommon;

    public class DashboardExportOptions { public bool ExportFilters { get; set; } = true; }
    public class DashboardDataSourceOptions { public DevExpress.DataAccess.DocumentLoadingBehavior ObjectDataSourceLoadingBehavior { get; set; } }

    // Shows each data source of the loaded dashboard in a grid on its own tab.
    public class DashboardViewer : Control, ISupportInitialize
    {
        readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        public DashboardViewer() { Controls.Add(tabs); }
        public DashboardViewer(IContainer container) : this() { container?.Add(this); }
        public Dashboard Dashboard { get; private set; }
        public bool AllowPrintDashboard { get; set; }
        public bool AllowPrintDashboardItems { get; set; }
        public DashboardExportOptions ExcelExportOptions { get; } = new DashboardExportOptions();
        public DashboardExportOptions PdfExportOptions { get; } = new DashboardExportOptions();
        public DashboardExportOptions ImageExportOptions { get; } = new DashboardExportOptions();
        /// <summary>
        /// DataSourceOptions and the export and print settings are only stored and nothing here
        /// reads them, whereas the library's viewer applies them when loading data sources,
        /// printing and exporting.
        /// </summary>
        public DashboardDataSourceOptions DataSourceOptions { get; } = new DashboardDataSourceOptions();
        public event DataLoadingEventHandler DataLoading;
        public void BeginInit() { }
        public void EndInit() { }

        public void LoadDashboard(Stream stream)
        {
            var d = new Dashboard();
            d.LoadFromXml(stream);
            Dashboard = d;
            ReloadData();
        }

        public void ReloadData()
        {
            tabs.TabPages.Clear();
            foreach (var ds in Dashboard.DataSources)
            {
                var e = new DataLoadingEventArgs(ds.Name, ds.ComponentName);
                DataLoading?.Invoke(this, e);
                if (ds is DashboardObjectDataSource o && e.Data != null) o.DataSource = e.Data;
                var page = new TabPage(ds.Name ?? ds.ComponentName);
                page.Controls.Add(new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, DataSource = (ds as DashboardObjectDataSource)?.DataSource });
                tabs.TabPages.Add(page);
            }
            Text = Dashboard.Title.Text;
        }

        public void ShowDashboardParametersForm()
        {
            using (var f = new Form { Text = Dashboard?.Title.Text, StartPosition = FormStartPosition.CenterParent })
            {
                f.Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObjects = Dashboard?.Parameters.Cast<object>().ToArray() ?? new object[0] });
                f.ShowDialog(this);
            }
        }
    }
}

namespace DevExpress.DashboardWin.Commands
{
    internal enum NamespaceAnchor { }
}
