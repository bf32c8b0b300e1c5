// Stand-in for DevExpress Rich Text document API (DevExpress.XtraRichEdit.API.Native): a document kept as text
// ('\n' is one paragraph mark) with per-character formatting, live ranges, bookmarks, fields, tables and sections.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DevExpress.XtraRichEdit.Export;

namespace DevExpress.XtraRichEdit.API.Native
{
    public enum HeaderFooterType { First, Odd, Even, Primary = Odd }
    [Flags] public enum SearchOptions { None = 0, CaseSensitive = 1, WholeWord = 2 }

    // Start and end of a tracked span; a bookmark (Mark) does not grow at its start.
    internal class Anchor { internal int Start, End; internal bool Mark; }

    internal interface IDocVarHost { object DocVar(string name); }

    public class DocumentPosition
    {
        internal readonly int Pos;
        internal DocumentPosition(int p) { Pos = p; }
        public int ToInt() => Pos;
        public static bool operator <(DocumentPosition a, DocumentPosition b) => a.Pos < b.Pos;
        public static bool operator >(DocumentPosition a, DocumentPosition b) => a.Pos > b.Pos;
        public static bool operator <=(DocumentPosition a, DocumentPosition b) => a.Pos <= b.Pos;
        public static bool operator >=(DocumentPosition a, DocumentPosition b) => a.Pos >= b.Pos;
        public static bool operator ==(DocumentPosition a, DocumentPosition b) => ReferenceEquals(a, b) || a is object && b is object && a.Pos == b.Pos;
        public static bool operator !=(DocumentPosition a, DocumentPosition b) => !(a == b);
        public override bool Equals(object o) => o is DocumentPosition p && p.Pos == Pos;
        public override int GetHashCode() => Pos;
        public override string ToString() => Pos.ToString();
    }

    public class DocumentRange
    {
        internal readonly SubDocument Doc; internal readonly Anchor Span;
        internal DocumentRange(SubDocument d, Anchor a) { Doc = d; Span = a; }
        public DocumentPosition Start => new DocumentPosition(Span.Start);
        public DocumentPosition End => new DocumentPosition(Span.End);
        public int Length => Span.End - Span.Start;
        public bool Contains(DocumentPosition p) => p is object && p.Pos >= Span.Start && p.Pos < Span.End;
        public SubDocument BeginUpdateDocument() => Doc;
        /// <summary>
        /// EndUpdateDocument does nothing in this stub and ignores its argument, while DevExpress
        /// uses it to end the edit begun by BeginUpdateDocument, so each BeginUpdateDocument call
        /// there must be paired with it.
        /// </summary>
        public void EndUpdateDocument(SubDocument document) { }
    }

    public class SubDocument
    {
        internal readonly StringBuilder Chars = new StringBuilder("\n");
        internal readonly List<string> Formats = new List<string> { null };
        readonly List<WeakReference> anchors = new List<WeakReference>();
        internal readonly List<Bookmark> Bms = new List<Bookmark>();
        internal readonly List<Field> Flds = new List<Field>();
        internal readonly List<Table> Tbls = new List<Table>();
        internal IDocVarHost Host;
        internal event Action Changed;

        public int Length => Chars.Length;
        public DocumentRange Range => Rng(0, Chars.Length);
        public BookmarkCollection Bookmarks => new BookmarkCollection(this);
        public FieldCollection Fields => new FieldCollection(this);
        public TableCollection Tables => new TableCollection(this);
        public ParagraphCollection Paragraphs => new ParagraphCollection(this);

        internal Anchor Track(int s, int e, bool mark = false)
        {
            var a = new Anchor { Start = s, End = e, Mark = mark };
            if (anchors.Count > 64 && anchors.Count % 64 == 0) anchors.RemoveAll(w => !w.IsAlive);
            anchors.Add(new WeakReference(a));
            return a;
        }
        internal DocumentRange Rng(int s, int e) => new DocumentRange(this, Track(s, e));
        int Clamp(int p) => Math.Max(0, Math.Min(p, Chars.Length));
        IEnumerable<Anchor> Live() => anchors.Select(w => w.Target as Anchor).Where(a => a != null).ToList();

        public DocumentPosition CreatePosition(int start) => new DocumentPosition(Clamp(start));
        public DocumentRange CreateRange(int start, int length) => Rng(Clamp(start), Clamp(start + length));
        public DocumentRange CreateRange(DocumentPosition start, int length) => CreateRange(start.Pos, length);
        /// <summary>
        /// BeginUpdate does nothing in this stub, and EndUpdate only raises Changed; in DevExpress,
        /// BeginUpdate locks the document and suspends updates until the matching EndUpdate call.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() => Changed?.Invoke();

        internal void Clear()
        {
            Chars.Clear(); Formats.Clear(); Bms.Clear(); Flds.Clear(); Tbls.Clear();
            foreach (var a in Live()) a.Start = a.End = 0;
        }
        // Appends while loading, without moving any range.
        internal void App(string s, string f) { Chars.Append(s); Formats.AddRange(Enumerable.Repeat(f, s.Length)); }
        internal bool Finish()
        {
            bool add = Chars.Length == 0 || Chars[Chars.Length - 1] != '\n';
            if (add) App("\n", null);
            Changed?.Invoke();
            return add;
        }

        internal int Ins(ref int p, string s, IList<string> fmt = null)
        {
            if (fmt == null) s = s.Replace("\r\n", "\n").Replace('\r', '\n');
            int n = s.Length;
            p = Math.Max(0, Math.Min(p, Chars.Length - 1));
            if (n == 0) return 0;
            int q = p;
            string run = q > 0 && Chars[q - 1] != '\n' ? Formats[q - 1] : Chars[q] != '\n' ? Formats[q] : null;
            while (q < Chars.Length - 1 && Chars[q] != '\n') q++;
            string par = Formats[q];
            var f = fmt ?? s.Select(c => c == '\n' ? par : run).ToList();
            Chars.Insert(p, s); Formats.InsertRange(p, f);
            foreach (var a in Live())
            {
                bool sh = a.Start > p || a.Start == p && !a.Mark && a.Start < a.End;
                if (a.End > p) a.End += n;
                if (sh) a.Start += n;
            }
            return n;
        }

        internal void Del(int p, int q)
        {
            p = Clamp(p); q = Math.Min(q, Chars.Length - 1);
            if (q <= p) return;
            int n = q - p;
            Bms.RemoveAll(b => b.Span.Start >= p && b.Span.End <= q);
            Flds.RemoveAll(f => f.Code.Start >= p && f.Res.End <= q);
            Tbls.RemoveAll(t => t.Span.Start >= p && t.Span.End <= q);
            foreach (var t in Tbls) t.rows.RemoveAll(r => r.Span.Start >= p && r.Span.End <= q);
            Chars.Remove(p, n); Formats.RemoveRange(p, n);
            foreach (var a in Live()) { a.Start = a.Start >= q ? a.Start - n : Math.Min(a.Start, p); a.End = a.End >= q ? a.End - n : Math.Min(a.End, p); }
        }

        public DocumentRange InsertText(DocumentPosition position, string text)
        {
            int p = position.Pos, n = Ins(ref p, text);
            return Rng(p, p + n);
        }

        public void Delete(DocumentRange range) => Del(range.Span.Start, range.Span.End);

        bool Hidden(int i) => Flds.Any(f => f.ShowCodes ? i >= f.Res.Start && i < f.Res.End : i >= f.Code.Start && i < f.Code.End);
        internal string Txt(int s, int e)
        {
            var b = new StringBuilder();
            for (int i = Clamp(s); i < Clamp(e); i++)
                if (!Hidden(i)) { if (Chars[i] == '\n') b.Append("\r\n"); else b.Append(Chars[i]); }
            return b.ToString();
        }
        public string GetText(DocumentRange range) => Txt(range.Span.Start, range.Span.End);
        /// <summary>
        /// The exporter options are ignored here, so this returns the same text as the one-argument
        /// overload, whereas DevExpress applies the options to the plain-text export.
        /// </summary>
        public string GetText(DocumentRange range, PlainTextDocumentExporterOptions options) => Txt(range.Span.Start, range.Span.End);
        public string GetRtfText(DocumentRange range) => DocIO.Rtf(this, range.Span.Start, range.Span.End);

        public DocumentRange InsertRtfText(DocumentPosition position, string rtfText)
        {
            var tmp = new Document();
            tmp.Clear();
            bool added = DocIO.ReadRtf(tmp, rtfText);
            return InsertDocumentContent(position, tmp.CreateRange(0, tmp.Length - (added ? 1 : 0)));
        }

        // Copies text, formatting, and the bookmarks, fields and tables that lie wholly in the source range.
        public DocumentRange InsertDocumentContent(DocumentPosition position, DocumentRange sourceRange)
        {
            var sd = sourceRange.Doc; int s = sourceRange.Span.Start, e = Math.Min(sourceRange.Span.End, sd.Chars.Length);
            if (e <= s) return Rng(position.Pos, position.Pos);
            bool In(Anchor a) => a.Start >= s && a.End <= e;
            var bms = sd.Bms.Where(b => In(b.Span)).Select(b => (b.Name, b.Span.Start - s, b.Span.End - s)).ToList();
            var fls = sd.Flds.Where(f => f.Code.Start >= s && f.Res.End <= e).Select(f => (f.Code.Start - s, f.Code.End - s, f.Res.End - s, f.ShowCodes)).ToList();
            var tbs = sd.Tbls.Where(t => In(t.Span)).Select(t => t.Copy(-s)).ToList();
            int p = position.Pos, n = Ins(ref p, sd.Chars.ToString(s, e - s), sd.Formats.GetRange(s, e - s));
            foreach (var b in bms.Where(b => !Bms.Any(x => x.Name == b.Item1)))
                Bms.Add(new Bookmark(this, Track(p + b.Item2, p + b.Item3, true), b.Item1));
            foreach (var f in fls)
                Flds.Add(new Field(this, Track(p + f.Item1, p + f.Item2), Track(p + f.Item2, p + f.Item3)) { ShowCodes = f.Item4 });
            foreach (var t in tbs) Tbls.Add(t.Copy(p, this));
            return Rng(p, p + n);
        }

        public DocumentRange InsertDocumentContent(DocumentPosition position, string fileName, DocumentFormat format)
        {
            var tmp = new Document();
            tmp.LoadDocument(fileName, format);
            return InsertDocumentContent(position, tmp.CreateRange(0, tmp.Length - 1));
        }
        public DocumentRange AppendDocumentContent(DocumentRange sourceRange) => InsertDocumentContent(CreatePosition(Chars.Length - 1), sourceRange);
        public DocumentRange AppendDocumentContent(string fileName, DocumentFormat format) => InsertDocumentContent(CreatePosition(Chars.Length - 1), fileName, format);

        public DocumentRange[] FindAll(string text, SearchOptions options)
        {
            var res = new List<DocumentRange>();
            text = (text ?? "").Replace("\r\n", "\n");
            if (text.Length == 0) return res.ToArray();
            var cmp = options.HasFlag(SearchOptions.CaseSensitive) ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase;
            string all = Chars.ToString();
            for (int i = all.IndexOf(text, cmp); i >= 0; i = all.IndexOf(text, i + text.Length, cmp))
            {
                int j = i + text.Length;
                if (options.HasFlag(SearchOptions.WholeWord) && (i > 0 && char.IsLetterOrDigit(all[i - 1]) || j < all.Length && char.IsLetterOrDigit(all[j]))) continue;
                res.Add(Rng(i, j));
            }
            return res.ToArray();
        }

        public int ReplaceAll(string searchString, string replaceWith, SearchOptions options)
        {
            var found = FindAll(searchString, options);
            foreach (var r in found.Reverse()) Replace(r, replaceWith);
            return found.Length;
        }

        public void Replace(DocumentRange range, string text)
        {
            int p = range.Span.Start;
            Del(p, range.Span.End);
            Ins(ref p, text ?? "");
        }
    }

    public class Document : SubDocument
    {
        internal readonly List<Section> Secs = new List<Section>();
        internal string Styles, Numbering, SectPr;
        public Document() { Secs.Add(new Section(this)); }
        public SectionCollection Sections => new SectionCollection(Secs);
        public string Text => Txt(0, Chars.Length - 1);
        /// <summary>
        /// This stub always gives position 0, while in DevExpress the caret position follows the
        /// caret of the control that shows the document.
        /// </summary>
        public DocumentPosition CaretPosition => CreatePosition(0);

        internal void Reset()
        {
            Clear(); Styles = Numbering = SectPr = null;
            Secs.Clear(); Secs.Add(new Section(this));
        }
        public void LoadDocument(Stream stream, DocumentFormat format) => DocIO.Load(this, stream, format);
        public void LoadDocument(string fileName, DocumentFormat format)
        {
            using (var s = File.OpenRead(fileName)) DocIO.Load(this, s, format == DocumentFormat.Undefined ? DocIO.FromName(fileName) : format);
        }
        public void SaveDocument(Stream stream, DocumentFormat format) => DocIO.Save(this, stream, format);
        public void SaveDocument(string fileName, DocumentFormat format)
        {
            using (var s = File.Create(fileName)) DocIO.Save(this, s, format);
        }
    }

    public class Bookmark
    {
        internal readonly SubDocument Doc; internal readonly Anchor Span;
        internal Bookmark(SubDocument d, Anchor a, string name) { Doc = d; Span = a; Name = name; }
        public string Name { get; }
        public DocumentRange Range => new DocumentRange(Doc, Span);
    }

    public class BookmarkCollection : IEnumerable<Bookmark>
    {
        readonly SubDocument d; readonly List<Bookmark> items;
        internal BookmarkCollection(SubDocument doc) { d = doc; items = doc.Bms.OrderBy(b => b.Span.Start).ThenBy(b => b.Span.End).ToList(); }
        public int Count => items.Count;
        public Bookmark this[int index] => items[index];
        public Bookmark this[string name] => items.FirstOrDefault(b => b.Name == name);
        public Bookmark Create(DocumentRange range, string name)
        {
            d.Bms.RemoveAll(b => b.Name == name);
            var bm = new Bookmark(d, d.Track(range.Span.Start, range.Span.End, true), name);
            d.Bms.Add(bm);
            return bm;
        }
        public Bookmark Create(DocumentPosition start, int length, string name) => Create(d.CreateRange(start, length), name);
        public void Remove(Bookmark bookmark) => d.Bms.Remove(bookmark);
        public IEnumerator<Bookmark> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Field
    {
        internal readonly SubDocument Doc; internal readonly Anchor Code, Res;
        internal Field(SubDocument d, Anchor code, Anchor res) { Doc = d; Code = code; Res = res; }
        public bool ShowCodes { get; set; }
        public DocumentRange Range => Doc.Rng(Code.Start, Res.End);
        public DocumentRange CodeRange => new DocumentRange(Doc, Code);
        public DocumentRange ResultRange => new DocumentRange(Doc, Res);

        // A DOCVARIABLE field takes the value that the host's CalculateDocumentVariable handler gives.
        public void Update()
        {
            // This stub updates only DOCVARIABLE fields and leaves every other field's result
            // untouched, whereas DevExpress also calculates the results of its other supported
            // field types, such as DATE or PAGE.
            var code = Doc.Chars.ToString(Code.Start, Code.End - Code.Start).Trim();
            if (!code.StartsWith("DOCVARIABLE", StringComparison.OrdinalIgnoreCase) || Doc.Host == null) return;
            var name = code.Substring(11).Trim();
            name = name.StartsWith("\"") ? name.Substring(1).Split('"')[0] : name.Split(' ')[0];
            var value = Doc.Host.DocVar(name);
            if (value == null) return;
            int p = Res.Start;
            Doc.Del(p, Res.End);
            int n = Doc.Ins(ref p, value.ToString());
            Res.Start = p; Res.End = p + n;
        }
    }

    public class FieldCollection : IEnumerable<Field>
    {
        readonly SubDocument d; readonly List<Field> items;
        internal FieldCollection(SubDocument doc) { d = doc; items = doc.Flds.OrderBy(f => f.Code.Start).ToList(); }
        public int Count => items.Count;
        public Field this[int index] => items[index];
        public Field Create(DocumentPosition start, string code)
        {
            int p = start.Pos, n = d.Ins(ref p, code);
            var f = new Field(d, d.Track(p, p + n), d.Track(p + n, p + n));
            d.Flds.Add(f);
            return f;
        }
        public Field Create(DocumentRange range, string code) => Create(range.Start, code);
        public void Update() { foreach (var f in items) f.Update(); }
        public IEnumerator<Field> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Table
    {
        internal readonly SubDocument Doc; internal readonly Anchor Span; internal string Props;
        internal readonly List<TableRow> rows = new List<TableRow>();
        internal Table(SubDocument d, Anchor a) { Doc = d; Span = a; }
        public DocumentRange Range => new DocumentRange(Doc, Span);
        public TableRowCollection Rows => new TableRowCollection(rows);

        // A detached copy moved by `shift`; with a document, the copy is tracked there.
        internal Table Copy(int shift, SubDocument into = null)
        {
            Anchor N(Anchor a) => into == null ? new Anchor { Start = a.Start + shift, End = a.End + shift } : into.Track(a.Start + shift, a.End + shift);
            var t = new Table(into, N(Span)) { Props = Props };
            foreach (var r in rows)
            {
                var nr = new TableRow(t, N(r.Span)); nr.CellProps.AddRange(r.CellProps);
                nr.Cells.AddRange(r.Cells.Select(N));
                t.rows.Add(nr);
            }
            return t;
        }
    }

    public class TableRow
    {
        internal readonly Table Table; internal readonly Anchor Span;
        internal readonly List<Anchor> Cells = new List<Anchor>();
        internal readonly List<string> CellProps = new List<string>();
        internal TableRow(Table t, Anchor a) { Table = t; Span = a; }
        public DocumentRange Range => new DocumentRange(Table.Doc, Span);
        public void Delete()
        {
            Table.rows.Remove(this);
            Table.Doc.Del(Span.Start, Span.End);
            if (Table.rows.Count == 0) Table.Doc.Tbls.Remove(Table);
        }
    }

    public class TableRowCollection : IEnumerable<TableRow>
    {
        readonly List<TableRow> items;
        internal TableRowCollection(List<TableRow> rows) { items = rows.ToList(); }
        public int Count => items.Count;
        public TableRow this[int index] => items[index];
        public IEnumerator<TableRow> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class TableCollection : IEnumerable<Table>
    {
        readonly SubDocument d; readonly List<Table> items;
        internal TableCollection(SubDocument doc) { d = doc; items = doc.Tbls.OrderBy(t => t.Span.Start).ToList(); }
        public int Count => items.Count;
        public Table this[int index] => items[index];
        public void Remove(Table table)
        {
            d.Tbls.Remove(table);
            d.Del(table.Span.Start, table.Span.End);
        }
        public IEnumerator<Table> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Paragraph
    {
        readonly DocumentRange range;
        internal Paragraph(DocumentRange r) { range = r; }
        public DocumentRange Range => range;
    }

    public class ParagraphCollection
    {
        readonly SubDocument d;
        internal ParagraphCollection(SubDocument doc) { d = doc; }
        public Paragraph Insert(DocumentPosition pos)
        {
            int p = pos.Pos; d.Ins(ref p, "\n");
            return new Paragraph(d.Rng(p, p + 1));
        }
    }

    public class Section
    {
        readonly Document doc;
        internal readonly Dictionary<(bool, HeaderFooterType), SubDocument> Parts = new Dictionary<(bool, HeaderFooterType), SubDocument>();
        internal Section(Document d) { doc = d; }
        public bool DifferentFirstPage { get; set; }
        public bool HasHeader(HeaderFooterType type) => Parts.ContainsKey((false, type));
        public bool HasFooter(HeaderFooterType type) => Parts.ContainsKey((true, type));
        internal SubDocument Part(bool footer, HeaderFooterType type)
        {
            if (!Parts.TryGetValue((footer, type), out var sd)) Parts[(footer, type)] = sd = new SubDocument { Host = doc.Host };
            return sd;
        }
        public SubDocument BeginUpdateHeader(HeaderFooterType type) => Part(false, type);
        public SubDocument BeginUpdateHeader() => Part(false, HeaderFooterType.Odd);
        /// <summary>
        /// EndUpdateHeader and EndUpdateFooter do nothing in this stub and ignore their argument,
        /// while DevExpress uses them to end the edit begun by BeginUpdateHeader or
        /// BeginUpdateFooter.
        /// </summary>
        public void EndUpdateHeader(SubDocument document) { }
        public SubDocument BeginUpdateFooter(HeaderFooterType type) => Part(true, type);
        public SubDocument BeginUpdateFooter() => Part(true, HeaderFooterType.Odd);
        public void EndUpdateFooter(SubDocument document) { }
    }

    public class SectionCollection : IEnumerable<Section>
    {
        readonly List<Section> items;
        internal SectionCollection(List<Section> s) { items = s; }
        public int Count => items.Count;
        public Section this[int index] => items[index];
        public IEnumerator<Section> GetEnumerator() => items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
