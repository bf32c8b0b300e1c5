// Stand-in for DevExpress XtraReports (DevExpress.XtraReports, .UI, .Parameters, .Localization): a report is a tree of
// bands and controls with data source, bindings, parameters, calculated fields and rules; its layout is saved and
// loaded as XML (types and simple public properties of every control, except a value equal to its [DefaultValue]); nothing
// is rendered or printed.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DevExpress.XtraReports.Parameters;

namespace DevExpress.XtraReports.UI
{
    public enum ReportUnit { HundredthsOfAnInch, TenthsOfAMillimeter, Pixels }

    [AttributeUsage(AttributeTargets.Class)]
    public class XRToolboxSubcategoryAttribute : Attribute
    {
        public XRToolboxSubcategoryAttribute(int index, int position) { Index = index; Position = position; }
        public int Index { get; }
        public int Position { get; }
    }

    public class XRControl : Component
    {
        public XRControl() { Controls = CreateControls(); }
        internal virtual XRControlCollection CreateControls() => new XRControlCollection(this);
        public string Name { get; set; }
        public virtual string Text { get; set; }
        public Color BackColor { get; set; } = Color.Transparent;
        public Color ForeColor { get; set; } = Color.Black;
        public Font Font { get; set; }
        public float Dpi { get; set; } = 100f;
        public PointF LocationF { get; set; }
        public SizeF SizeF { get; set; } = new SizeF(100f, 23f);
        public float HeightF { get => SizeF.Height; set => SizeF = new SizeF(SizeF.Width, value); }
        public RectangleF BoundsF { get => new RectangleF(LocationF, SizeF); set { LocationF = value.Location; SizeF = value.Size; } }
        [Browsable(false)] public XRControlCollection Controls { get; }
        [Browsable(false)] public XRBindingCollection DataBindings { get; } = new XRBindingCollection();
        [Browsable(false)] public XRControl Parent { get; internal set; }
        [Browsable(false)] public Band Band => this as Band ?? Parent?.Band;
        [Browsable(false)] public XtraReportBase Report => this as XtraReportBase ?? Parent?.Report;
        [Browsable(false)] public XtraReport RootReport => Parent?.RootReport ?? this as XtraReport;
        /// <summary>
        /// Only XtraReport.CreateDocument raises this, and only for the report itself; in
        /// DevExpress every band and control raises BeforePrint while the document is built.
        /// </summary>
        public event PrintEventHandler BeforePrint;
        protected virtual void BeforeReportPrint() { foreach (var c in Controls) c.BeforeReportPrint(); }
        protected virtual void AfterReportPrint() { foreach (var c in Controls) c.AfterReportPrint(); }
        protected virtual void OnBeforePrint(PrintEventArgs e) => BeforePrint?.Invoke(this, e);
    }

    public class XRLabel : XRControl { }

    public class XRControlCollection : IEnumerable<XRControl>
    {
        readonly XRControl owner; readonly List<XRControl> items = new List<XRControl>();
        internal XRControlCollection(XRControl o) { owner = o; }
        public int Count => items.Count;
        public XRControl this[int index] => items[index];
        public void Add(XRControl control) { control.Parent = owner; items.Add(control); }
        public void AddRange(XRControl[] controls) { foreach (var c in controls) Add(c); }
        public void Remove(XRControl control) { if (items.Remove(control)) control.Parent = null; }
        public IEnumerator<XRControl> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember) : this(propertyName, dataSource, dataMember, null) { }
        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName; DataSource = dataSource; DataMember = dataMember; FormatString = formatString;
        }
        public string PropertyName { get; }
        public object DataSource { get; }
        public string DataMember { get; }
        public string FormatString { get; }
    }

    public class XRBindingCollection : Collection<XRBinding>
    {
        public XRBinding Add(string propertyName, object dataSource, string dataMember)
        {
            var b = new XRBinding(propertyName, dataSource, dataMember);
            Add(b);
            return b;
        }
    }

    public class Band : XRControl { }
    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }
    public class ReportHeaderBand : Band { }
    public class DetailBand : Band { public GroupFieldCollection SortFields { get; } = new GroupFieldCollection(); }
    public class GroupHeaderBand : Band { public GroupFieldCollection GroupFields { get; } = new GroupFieldCollection(); }

    public class GroupField
    {
        public GroupField() { }
        public GroupField(string fieldName) { FieldName = fieldName; }
        public string FieldName { get; set; }
    }
    public class GroupFieldCollection : Collection<GroupField> { }

    public class BandCollection : XRControlCollection
    {
        internal BandCollection(XRControl o) : base(o) { }
        public new Band this[int index] => (Band)base[index];
    }

    // A report or a detail report: bands over a data source; the current row is set while the data is walked.
    public class XtraReportBase : Band
    {
        internal override XRControlCollection CreateControls() => new BandCollection(this);
        /// <summary>
        /// Being [Browsable(false)], the data source is left out of the saved layout here, while
        /// DevExpress XML layouts store the report's data source components.
        /// </summary>
        [Browsable(false)] public object DataSource { get; set; }
        public string DataMember { get; set; }
        public string FilterString { get; set; }
        [Browsable(false)] public BandCollection Bands => (BandCollection)Controls;
        internal object CurrentRow;
        public object GetCurrentRow() => CurrentRow;
    }

    public class DetailReportBand : XtraReportBase { }

    public class FormattingRule
    {
        public string Name { get; set; }
        public string DataMember { get; set; }
        public string Condition { get; set; }
    }
    public class FormattingRuleSheet : Collection<FormattingRule> { }

    public class CalculatedField
    {
        public string Name { get; set; }
        public string DataMember { get; set; }
        public string Expression { get; set; }
    }
    public class CalculatedFieldCollection : Collection<CalculatedField> { }

    public class XtraReport : XtraReportBase, ISupportInitialize
    {
        public ParameterCollection Parameters { get; } = new ParameterCollection();
        public CalculatedFieldCollection CalculatedFields { get; } = new CalculatedFieldCollection();
        public FormattingRuleSheet FormattingRuleSheet { get; } = new FormattingRuleSheet();
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;
        public ReportUnit ReportUnit { get; set; }
        public string Version { get; set; }
        /// <summary>
        /// Nothing in this stub raises these events, as there is no preview; DevExpress raises them
        /// around the parameters panel of a print preview.
        /// </summary>
        public event EventHandler<ParametersRequestEventArgs> ParametersRequestBeforeShow, ParametersRequestSubmit;
        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Builds the report's document: raises BeforePrint, where a report fetches its data; nothing is laid out.</summary>
        public void CreateDocument() => OnBeforePrint(new PrintEventArgs());

        public IEnumerable<T> AllControls<T>() where T : XRControl
        {
            IEnumerable<XRControl> All(XRControl c) => c.Controls.SelectMany(x => new[] { x }.Concat(All(x)));
            return All(this).OfType<T>().ToList();
        }

        public void SaveLayoutToXml(Stream stream) => ReportLayout.Save(this).Save(stream);
        public void SaveLayoutToXml(string fileName) => ReportLayout.Save(this).Save(fileName);
        /// <summary>
        /// Writes the same XML as SaveLayoutToXml; DevExpress's SaveLayout writes the CodeDOM
        /// (source code) layout format instead.
        /// </summary>
        public void SaveLayout(Stream stream) => SaveLayoutToXml(stream);
        public void SaveLayout(string fileName) => SaveLayoutToXml(fileName);
        public void LoadLayoutFromXml(Stream stream) => ReportLayout.Load(this, XDocument.Load(stream));
        public void LoadLayoutFromXml(string fileName) => ReportLayout.Load(this, XDocument.Load(fileName));
        /// <summary>
        /// Reads only this stub's XML layout, whereas DevExpress's LoadLayout also accepts the
        /// CodeDOM format.
        /// </summary>
        public void LoadLayout(Stream stream) => LoadLayoutFromXml(stream);
        public void LoadLayout(string fileName) => LoadLayoutFromXml(fileName);
    }

    // Layout XML: one element a line per control, binding, parameter, field and rule, with their simple properties.
    internal static class ReportLayout
    {
        static bool Simple(Type t) => t.IsPrimitive || t.IsEnum || t == typeof(string) || t == typeof(Color) || t == typeof(decimal) || t == typeof(Margins);
        static IEnumerable<System.Reflection.PropertyInfo> Props(object o) => o.GetType().GetProperties()
            .Where(p => p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0 && Simple(p.PropertyType) && p.GetSetMethod() != null
                && p.GetCustomAttributes(typeof(BrowsableAttribute), true).OfType<BrowsableAttribute>().All(b => b.Browsable)
                && p.Name != nameof(XRControl.HeightF));

        static XElement El(string tag, object o)
        {
            var e = new XElement(tag, new XAttribute("ControlType", o.GetType().FullName));
            foreach (var p in Props(o))
            {
                var v = p.GetValue(o, null);
                // As the real serializer does, a value equal to the property's [DefaultValue] is left out.
                var d = p.GetCustomAttributes(typeof(DefaultValueAttribute), true).OfType<DefaultValueAttribute>().FirstOrDefault();
                if (v != null && !(d != null && Equals(d.Value, v))) e.SetAttributeValue(p.Name, TypeDescriptor.GetConverter(p.PropertyType).ConvertToInvariantString(v));
            }
            // Location and size share one BoundsF attribute, X;Y;Width;Height in invariant culture
            // (a label at the origin gives 0;0;100;23); DevExpress writes separate LocationF and
            // SizeF attributes, so its files lose their positions here.
            if (o is XRControl c) e.SetAttributeValue("BoundsF", string.Join(";", new[] { c.LocationF.X, c.LocationF.Y, c.SizeF.Width, c.SizeF.Height }.Select(f => f.ToString(System.Globalization.CultureInfo.InvariantCulture))));
            return e;
        }

        static T Make<T>(XElement e, T fallback) where T : class
        {
            var tn = (string)e.Attribute("ControlType");
            var t = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(tn)).FirstOrDefault(x => x != null);
            var o = fallback ?? (t != null && typeof(T).IsAssignableFrom(t) ? (T)Activator.CreateInstance(t) : (T)Activator.CreateInstance(typeof(T)));
            foreach (var p in Props(o))
                if (e.Attribute(p.Name) is XAttribute a)
                    p.SetValue(o, TypeDescriptor.GetConverter(p.PropertyType).ConvertFromInvariantString(a.Value), null);
            if (o is XRControl c && (string)e.Attribute("BoundsF") is string b)
            {
                var f = b.Split(';').Select(x => float.Parse(x, System.Globalization.CultureInfo.InvariantCulture)).ToArray();
                c.BoundsF = new RectangleF(f[0], f[1], f[2], f[3]);
            }
            return o;
        }

        static XElement Control(XRControl c)
        {
            // Children nest directly as Item elements beside their bindings and sort or group
            // fields; DevExpress numbers items (Item1, Item2) inside Bands or Controls elements,
            // which Fill skips, so its layouts load without controls.
            var e = El("Item", c);
            foreach (var b in c.DataBindings)
                e.Add(new XElement("XRBinding", new XAttribute("PropertyName", b.PropertyName ?? ""), new XAttribute("DataMember", b.DataMember ?? ""), new XAttribute("FormatString", b.FormatString ?? "")));
            if (c is DetailBand d) e.Add(d.SortFields.Select(f => new XElement("SortField", new XAttribute("FieldName", f.FieldName ?? ""))));
            if (c is GroupHeaderBand g) e.Add(g.GroupFields.Select(f => new XElement("GroupField", new XAttribute("FieldName", f.FieldName ?? ""))));
            e.Add(c.Controls.Select(Control));
            return e;
        }

        internal static XDocument Save(XtraReport r)
        {
            var root = Control(r);
            // A report class of the program's own is named with its assembly, as a saved layout names it.
            if (r.GetType().Assembly != typeof(XtraReport).Assembly)
                root.ReplaceAttributes(new object[] { new XAttribute("AssemblyFullName", r.GetType().Assembly.FullName) }.Concat(root.Attributes()).ToArray());
            root.Add(r.Parameters.Select(p => El("Parameter", p)), r.CalculatedFields.Select(f => El("CalculatedField", f)), r.FormattingRuleSheet.Select(f => El("FormattingRule", f)));
            return new XDocument(root);
        }

        static void Fill(XRControl c, XElement e)
        {
            foreach (var x in e.Elements())
                switch (x.Name.LocalName)
                {
                    case "Item": var child = Make<XRControl>(x, null); c.Controls.Add(child); Fill(child, x); break;
                    case "XRBinding": c.DataBindings.Add(new XRBinding((string)x.Attribute("PropertyName"), null, (string)x.Attribute("DataMember"), (string)x.Attribute("FormatString"))); break;
                    case "SortField": (c as DetailBand)?.SortFields.Add(new GroupField((string)x.Attribute("FieldName"))); break;
                    case "GroupField": (c as GroupHeaderBand)?.GroupFields.Add(new GroupField((string)x.Attribute("FieldName"))); break;
                }
        }

        internal static void Load(XtraReport r, XDocument doc)
        {
            var root = doc.Root;
            foreach (var b in r.Controls.ToList()) r.Controls.Remove(b);
            r.DataBindings.Clear(); r.Parameters.Clear(); r.CalculatedFields.Clear(); r.FormattingRuleSheet.Clear();
            Make(root, (XRControl)r);
            Fill(r, root);
            foreach (var x in root.Elements("Parameter")) r.Parameters.Add(Make<Parameter>(x, null));
            foreach (var x in root.Elements("CalculatedField")) r.CalculatedFields.Add(Make<CalculatedField>(x, null));
            foreach (var x in root.Elements("FormattingRule")) r.FormattingRuleSheet.Add(Make<FormattingRule>(x, null));
        }
    }
}

namespace DevExpress.XtraReports.Parameters
{
    public class LookUpSettings { [Browsable(false)] public object DataSource { get; set; } }

    public class DynamicListLookUpSettings : LookUpSettings
    {
        public string DataMember { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public string FilterString { get; set; }
    }

    public class Parameter
    {
        public string Name { get; set; }
        /// <summary>
        /// With [Browsable(false)] the value and look-up settings are not saved in the layout here,
        /// while DevExpress layouts keep a parameter's value and look-up settings.
        /// </summary>
        [Browsable(false)] public object Value { get; set; }
        [Browsable(false)] public LookUpSettings LookUpSettings { get; set; }
    }

    public class ParameterCollection : Collection<Parameter> { }

    public class ParameterInfo
    {
        public ParameterInfo(Parameter parameter, System.Windows.Forms.Control editor) { Parameter = parameter; Editor = editor; }
        public Parameter Parameter { get; }
        public System.Windows.Forms.Control Editor { get; set; }
    }

    public class ParametersRequestEventArgs : EventArgs
    {
        public ParametersRequestEventArgs(ParameterInfo[] parametersInformation) { ParametersInformation = parametersInformation; }
        public ParameterInfo[] ParametersInformation { get; }
    }
}

namespace DevExpress.XtraReports.Localization
{
    public enum ReportStringId { Cmd_InsertDetailReport = 1 }

    // Captions of the report designer; each is a placeholder made of the id's name.
    public static class ReportLocalizer
    {
        public static string GetString(ReportStringId id) => "[" + id + "]";
    }

    public class SRCategoryAttribute : CategoryAttribute
    {
        /// <summary>
        /// The category is the enum member's name; DevExpress shows a localized caption for the id
        /// instead.
        /// </summary>
        public SRCategoryAttribute(ReportStringId id) : base(id.ToString()) { }
    }
}

namespace DevExpress.XtraReports
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class DXDisplayNameAttribute : DisplayNameAttribute
    {
        /// <summary>
        /// Only the default display name is used and the resource arguments are ignored; DevExpress
        /// looks the name up in the given resources first.
        /// </summary>
        public DXDisplayNameAttribute(Type resourceFinder, string resourceFile, string resourceName, string defaultDisplayName)
            : base(defaultDisplayName) { }
    }
}
