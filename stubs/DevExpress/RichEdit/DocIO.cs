// Stand-in for the DevExpress Rich Text import/export: reads and writes .docx (through DocumentFormat.OpenXml), RTF,
// plain text and simple HTML; other formats are written as plain text.
extern alias openxml;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Xml.Linq;
using DevExpress.XtraRichEdit.API.Native;
using openxml::DocumentFormat.OpenXml.Packaging;
using OpenXmlDocType = openxml::DocumentFormat.OpenXml.WordprocessingDocumentType;

namespace DevExpress.XtraRichEdit
{
    internal static class DocIO
    {
        static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";
        const string Ns = "xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\" xmlns:r=\"http://schemas.openxmlformats.org/officeDocument/2006/relationships\"";

        /// <summary>
        /// Extensions other than these give Undefined, .doc, .mht and .odt included, which
        /// DevExpress maps to their own formats.
        /// </summary>
        internal static DocumentFormat FromName(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".docx": case ".docm": case ".dotx": return DocumentFormat.OpenXml;
                case ".rtf": return DocumentFormat.Rtf;
                case ".htm": case ".html": return DocumentFormat.Html;
                case ".txt": return DocumentFormat.PlainText;
                default: return DocumentFormat.Undefined;
            }
        }

        internal static void Load(Document d, Stream s, DocumentFormat f)
        {
            var ms = new MemoryStream();
            s.CopyTo(ms);
            var bytes = ms.ToArray();
            // Undefined and Doc are sniffed: a leading PK gives docx, {\rtf gives RTF, anything
            // else plain text, so a binary Word .doc, which DevExpress imports, loads here as its
            // bytes read as text.
            if (f == DocumentFormat.Undefined || f == DocumentFormat.Doc)
                f = bytes.Length > 1 && bytes[0] == 'P' && bytes[1] == 'K' ? DocumentFormat.OpenXml
                    : Encoding.ASCII.GetString(bytes, 0, Math.Min(5, bytes.Length)) == "{\\rtf" ? DocumentFormat.Rtf : DocumentFormat.PlainText;
            d.Reset();
            // Only docx and RTF get a parser; HTML, MHT and all other formats take the plain-text
            // branch, markup and all, whereas DevExpress parses HTML into formatted content.
            if (f == DocumentFormat.OpenXml) ReadDocx(d, new MemoryStream(bytes));
            else if (f == DocumentFormat.Rtf) ReadRtf(d, Encoding.Default.GetString(bytes));
            else { d.App(new StreamReader(new MemoryStream(bytes), true).ReadToEnd().Replace("\r\n", "\n").Replace('\r', '\n'), null); d.Finish(); }
        }

        internal static void Save(Document d, Stream s, DocumentFormat f)
        {
            if (f == DocumentFormat.OpenXml) { WriteDocx(d, s); return; }
            string text = f == DocumentFormat.Rtf ? Rtf(d, 0, d.Length)
                : f == DocumentFormat.Html || f == DocumentFormat.Mht ? Html(d, f == DocumentFormat.Mht) : d.Text;
            var b = (f == DocumentFormat.Rtf ? Encoding.ASCII : new UTF8Encoding(false)).GetBytes(text);
            s.Write(b, 0, b.Length);
        }

        /// <summary>
        /// Each paragraph becomes one escaped &lt;p&gt;, with line breaks as &lt;br/&gt; and page
        /// breaks dropped, and no formatting, tables, bookmarks or fields are written; DevExpress's
        /// HTML export keeps these.
        /// </summary>
        static string Html(Document d, bool mht)
        {
            var b = new StringBuilder(mht ? "MIME-Version: 1.0\r\nContent-Type: text/html; charset=\"utf-8\"\r\n\r\n" : "");
            b.Append("<html><head><meta charset=\"utf-8\"></head><body>");
            foreach (var p in d.Text.Split(new[] { "\r\n" }, StringSplitOptions.None))
                b.Append("<p>").Append(SecurityElement.Escape(p).Replace("\f", "").Replace("\v", "<br/>")).Append("</p>");
            return b.Append("</body></html>").ToString();
        }

        #region docx
        static string Xml(XElement e) => e?.ToString(SaveOptions.DisableFormatting);
        static bool On(XElement e) => e != null && (string)e.Attribute(W + "val") is var v && v != "0" && v != "false";

        static void ReadDocx(Document d, Stream s)
        {
            using (var pkg = WordprocessingDocument.Open(s, false))
            {
                var main = pkg.MainDocumentPart;
                XElement Root(OpenXmlPart p) { using (var ps = p.GetStream()) return XDocument.Load(ps).Root; }
                if (main.StyleDefinitionsPart != null) d.Styles = Xml(Root(main.StyleDefinitionsPart));
                if (main.NumberingDefinitionsPart != null) d.Numbering = Xml(Root(main.NumberingDefinitionsPart));
                var body = Root(main).Element(W + "body");
                new DocxReader(d).Blocks(body.Elements());
                d.Finish();
                var sect = body.Element(W + "sectPr");
                if (sect == null) return;
                var sec = d.Sections[0];
                sec.DifferentFirstPage = On(sect.Element(W + "titlePg"));
                foreach (var r in sect.Elements().Where(x => x.Name == W + "headerReference" || x.Name == W + "footerReference").ToList())
                {
                    var type = (string)r.Attribute(W + "type") == "first" ? HeaderFooterType.First : (string)r.Attribute(W + "type") == "even" ? HeaderFooterType.Even : HeaderFooterType.Odd;
                    var sd = sec.Part(r.Name.LocalName == "footerReference", type);
                    sd.Clear();
                    new DocxReader(sd).Blocks(Root(main.GetPartById((string)r.Attribute(XNamespace.Get("http://schemas.openxmlformats.org/officeDocument/2006/relationships") + "id"))).Elements());
                    sd.Finish();
                    r.Remove();
                }
                sect.Elements(W + "titlePg").Remove();
                d.SectPr = Xml(sect);
            }
        }

        class DocxReader
        {
            readonly SubDocument d;
            readonly Dictionary<string, (string, int)> marks = new Dictionary<string, (string, int)>();
            readonly Stack<int[]> fields = new Stack<int[]>();
            internal DocxReader(SubDocument doc) { d = doc; }
            int Pos => d.Chars.Length;

            internal void Blocks(IEnumerable<XElement> els)
            {
                foreach (var e in els)
                    switch (e.Name.LocalName)
                    {
                        case "p":
                            Inline(e.Elements());
                            var ppr = e.Element(W + "pPr") is XElement x ? new XElement(x) : null;
                            // Section breaks inside the body are dropped, so a multi-section .docx
                            // loads as one section with the last sectPr; DevExpress keeps every
                            // section.
                            ppr?.Elements(W + "sectPr").Remove();
                            d.App("\n", Xml(ppr));
                            break;
                        case "tbl": Table(e); break;
                        case "sdt": Blocks(e.Elements(W + "sdtContent").Elements()); break;
                        case "customXml": Blocks(e.Elements()); break;
                        default: Mark(e); break;
                    }
            }

            void Table(XElement e)
            {
                var t = new Table(d, d.Track(Pos, Pos)) { Props = e.Element(W + "tblPr") == null || e.Element(W + "tblGrid") == null ? null : Xml(e.Element(W + "tblPr")) + Xml(e.Element(W + "tblGrid")) };
                foreach (var tr in e.Elements())
                {
                    if (tr.Name != W + "tr") { Mark(tr); continue; }
                    var row = new TableRow(t, d.Track(Pos, Pos));
                    foreach (var tc in tr.Elements())
                    {
                        if (tc.Name != W + "tc") { Mark(tc); continue; }
                        row.CellProps.Add(Xml(tc.Element(W + "tcPr")));
                        Blocks(tc.Elements());
                        row.Cells.Add(d.Track(Pos, Pos));
                    }
                    row.Span.End = Pos;
                    t.rows.Add(row);
                }
                t.Span.End = Pos;
                d.Tbls.Add(t);
            }

            void Mark(XElement e)
            {
                var id = (string)e.Attribute(W + "id");
                if (e.Name == W + "bookmarkStart") marks[id] = ((string)e.Attribute(W + "name"), Pos);
                else if (e.Name == W + "bookmarkEnd" && marks.TryGetValue(id, out var m))
                {
                    marks.Remove(id);
                    d.Bms.RemoveAll(b => b.Name == m.Item1);
                    d.Bms.Add(new Bookmark(d, d.Track(m.Item2, Pos, true), m.Item1));
                }
            }

            void FieldChar(string type)
            {
                if (type == "begin") fields.Push(new[] { Pos, -1 });
                else if (type == "separate" && fields.Count > 0) fields.Peek()[1] = Pos;
                else if (type == "end" && fields.Count > 0)
                {
                    var f = fields.Pop();
                    int ce = f[1] < 0 ? Pos : f[1];
                    d.Flds.Add(new Field(d, d.Track(f[0], ce), d.Track(ce, Pos)));
                }
            }

            void Inline(IEnumerable<XElement> els)
            {
                foreach (var c in els)
                    switch (c.Name.LocalName)
                    {
                        case "r":
                            var rf = Xml(c.Element(W + "rPr"));
                            // Run content other than these, such as pictures, symbols and footnote
                            // references, is dropped; DevExpress imports images and notes.
                            foreach (var x in c.Elements())
                                switch (x.Name.LocalName)
                                {
                                    case "t": case "instrText": d.App(x.Value, rf); break;
                                    case "tab": d.App("\t", rf); break;
                                    case "br": d.App((string)x.Attribute(W + "type") == "page" ? "\f" : "\v", rf); break;
                                    case "cr": d.App("\v", rf); break;
                                    case "noBreakHyphen": d.App("-", rf); break;
                                    case "fldChar": FieldChar((string)x.Attribute(W + "fldCharType")); break;
                                }
                            break;
                        case "fldSimple":
                            FieldChar("begin"); d.App((string)c.Attribute(W + "instr") ?? "", null); FieldChar("separate");
                            Inline(c.Elements()); FieldChar("end");
                            break;
                        case "hyperlink": case "smartTag": case "ins": case "customXml": case "moveTo": Inline(c.Elements()); break;
                        case "sdt": Inline(c.Elements(W + "sdtContent").Elements()); break;
                        default: Mark(c); break;
                    }
            }
        }

        static void WriteDocx(Document d, Stream s)
        {
            var ms = new MemoryStream();
            using (var pkg = WordprocessingDocument.Create(ms, OpenXmlDocType.Document))
            {
                var main = pkg.AddMainDocumentPart();
                void Feed(OpenXmlPart p, string xml) { using (var ps = p.GetStream(FileMode.Create)) { var b = Encoding.UTF8.GetBytes(xml); ps.Write(b, 0, b.Length); } }
                if (d.Styles != null) Feed(main.AddNewPart<StyleDefinitionsPart>(), d.Styles);
                if (d.Numbering != null) Feed(main.AddNewPart<NumberingDefinitionsPart>(), d.Numbering);
                var sec = d.Sections[0];
                var refs = new StringBuilder();
                int ids = 0;
                foreach (var kv in sec.Parts)
                {
                    string tag = kv.Key.Item1 ? "ftr" : "hdr", type = kv.Key.Item2 == HeaderFooterType.First ? "first" : kv.Key.Item2 == HeaderFooterType.Even ? "even" : "default";
                    OpenXmlPart part = kv.Key.Item1 ? (OpenXmlPart)main.AddNewPart<FooterPart>() : main.AddNewPart<HeaderPart>();
                    Feed(part, $"<w:{tag} {Ns}>{new DocxWriter(kv.Value, ids).Run(ref ids)}</w:{tag}>");
                    refs.Append($"<w:{(kv.Key.Item1 ? "footer" : "header")}Reference w:type=\"{type}\" r:id=\"{main.GetIdOfPart(part)}\"/>");
                }
                var sect = XElement.Parse(d.SectPr ?? $"<w:sectPr {Ns}><w:pgSz w:w=\"11906\" w:h=\"16838\"/><w:pgMar w:top=\"1440\" w:right=\"1440\" w:bottom=\"1440\" w:left=\"1440\" w:header=\"708\" w:footer=\"708\" w:gutter=\"0\"/></w:sectPr>");
                if (sec.DifferentFirstPage)
                {
                    var tp = new XElement(W + "titlePg");
                    var after = sect.Elements().FirstOrDefault(x => new[] { "textDirection", "bidi", "rtlGutter", "docGrid", "printerSettings", "sectPrChange" }.Contains(x.Name.LocalName));
                    if (after != null) after.AddBeforeSelf(tp); else sect.Add(tp);
                }
                var sx = Xml(sect);
                int cut = sx.IndexOf('>') + 1;
                if (sx[cut - 2] == '/') { sx = sx.Substring(0, cut - 2) + "></w:sectPr>"; cut--; }
                Feed(main, $"<w:document {Ns}><w:body>{new DocxWriter(d, ids).Run(ref ids)}{sx.Substring(0, cut)}{refs}{sx.Substring(cut)}</w:body></w:document>");
            }
            ms.Position = 0;
            ms.CopyTo(s);
        }

        class DocxWriter
        {
            readonly SubDocument d; readonly StringBuilder body = new StringBuilder(), pend = new StringBuilder(), run = new StringBuilder();
            readonly HashSet<int> done = new HashSet<int>(); readonly HashSet<Table> written = new HashSet<Table>();
            readonly Dictionary<Bookmark, int> ids = new Dictionary<Bookmark, int>();
            StringBuilder paragraph; string runF; bool runCode; int next;
            internal DocxWriter(SubDocument doc, int firstId) { d = doc; next = firstId; }

            internal string Run(ref int lastId)
            {
                Blocks(0, d.Length);
                Events(d.Length);
                body.Append(pend);
                lastId = next;
                return body.ToString();
            }

            StringBuilder Out => paragraph ?? pend;
            void Flush()
            {
                if (run.Length == 0) return;
                Out.Append("<w:r>").Append(runF).Append(runCode ? "<w:instrText xml:space=\"preserve\">" : "<w:t xml:space=\"preserve\">")
                    .Append(run).Append(runCode ? "</w:instrText></w:r>" : "</w:t></w:r>");
                run.Clear();
            }

            void Events(int i)
            {
                if (!done.Add(i) || !d.Bms.Any(b => b.Span.Start == i || b.Span.End == i) && !d.Flds.Any(f => f.Code.Start == i || f.Code.End == i || f.Res.End == i)) return;
                Flush();
                var output = Out;
                foreach (var b in d.Bms.Where(b => b.Span.End == i && b.Span.Start < i && ids.ContainsKey(b))) output.Append($"<w:bookmarkEnd w:id=\"{ids[b]}\"/>");
                foreach (var f in d.Flds.OrderByDescending(f => f.Code.Start))
                {
                    if (f.Code.End == i) output.Append("<w:r><w:fldChar w:fldCharType=\"separate\"/></w:r>");
                    if (f.Res.End == i) output.Append("<w:r><w:fldChar w:fldCharType=\"end\"/></w:r>");
                }
                foreach (var f in d.Flds.Where(f => f.Code.Start == i)) output.Append("<w:r><w:fldChar w:fldCharType=\"begin\"/></w:r>");
                foreach (var b in d.Bms.Where(b => b.Span.Start == i))
                {
                    ids[b] = next++;
                    output.Append($"<w:bookmarkStart w:id=\"{ids[b]}\" w:name=\"{SecurityElement.Escape(b.Name)}\"/>");
                    if (b.Span.End == i) output.Append($"<w:bookmarkEnd w:id=\"{ids[b]}\"/>");
                }
            }

            void Blocks(int from, int to)
            {
                for (int i = from; i < to; i++)
                {
                    Events(i);
                    var t = d.Tbls.FirstOrDefault(x => x.Span.Start == i && x.Span.End <= to && x.Span.End > i && x.rows.Count > 0 && !written.Contains(x));
                    if (t != null) { ClosePara(null, false); body.Append(pend); pend.Clear(); Table(t); i = t.Span.End - 1; continue; }
                    if (paragraph == null) { paragraph = new StringBuilder().Append(pend); pend.Clear(); }
                    char c = d.Chars[i];
                    if (c == '\n') { ClosePara(d.Formats[i], true); continue; }
                    bool code = d.Flds.Any(f => i >= f.Code.Start && i < f.Code.End);
                    if (d.Formats[i] != runF || code != runCode || c == '\t' || c == '\f' || c == '\v') Flush();
                    runF = d.Formats[i]; runCode = code;
                    if (c == '\t' || c == '\f' || c == '\v')
                        paragraph.Append("<w:r>").Append(runF).Append(c == '\t' ? "<w:tab/>" : c == '\f' ? "<w:br w:type=\"page\"/>" : "<w:br/>").Append("</w:r>");
                    else if (c >= ' ' || c == '\u0009') run.Append(SecurityElement.Escape(c.ToString()));
                }
                ClosePara(null, false);
            }

            void ClosePara(string ppr, bool mark)
            {
                if (paragraph == null) return;
                Flush();
                if (!mark && paragraph.Length == 0) { paragraph = null; return; }
                body.Append("<w:p>").Append(ppr).Append(paragraph).Append("</w:p>");
                paragraph = null;
            }

            void Table(Table t)
            {
                written.Add(t);
                int cols = Math.Max(1, t.rows.Max(r => r.Cells.Count));
                body.Append("<w:tbl>").Append(t.Props ?? "<w:tblPr><w:tblW w:w=\"0\" w:type=\"auto\"/><w:tblBorders>" +
                    string.Concat(new[] { "top", "left", "bottom", "right", "insideH", "insideV" }.Select(b => $"<w:{b} w:val=\"single\" w:sz=\"4\" w:space=\"0\" w:color=\"auto\"/>")) +
                    "</w:tblBorders></w:tblPr><w:tblGrid>" + string.Concat(Enumerable.Repeat($"<w:gridCol w:w=\"{9000 / cols}\"/>", cols)) + "</w:tblGrid>");
                foreach (var r in t.rows.OrderBy(r => r.Span.Start))
                {
                    body.Append("<w:tr>");
                    int cs = r.Span.Start;
                    for (int k = 0; k < r.Cells.Count; k++)
                    {
                        body.Append("<w:tc>").Append(r.CellProps.ElementAtOrDefault(k) ?? "<w:tcPr><w:tcW w:w=\"0\" w:type=\"auto\"/></w:tcPr>");
                        int len = body.Length, ce = Math.Max(cs, r.Cells[k].End);
                        Blocks(cs, ce);
                        if (!body.ToString(len, body.Length - len).Contains("<w:p>")) body.Append("<w:p/>");
                        body.Append("</w:tc>");
                        cs = ce;
                    }
                    body.Append("</w:tr>");
                }
                body.Append("</w:tbl>");
            }
        }
        #endregion

        #region rtf
        internal static string Rtf(SubDocument d, int s, int e)
        {
            // One Calibri font entry at 11 pt serves all text: character and paragraph formats,
            // tables, headers and footers are not exported, unlike DevExpress's RTF export.
            var b = new StringBuilder("{\\rtf1\\ansi\\ansicpg1252\\deff0{\\fonttbl{\\f0 Calibri;}}\\f0\\fs22 ");
            var fl = d.Flds.Where(f => f.Code.Start >= s && f.Res.End <= e).ToList();
            var bm = d.Bms.Where(x => x.Span.Start >= s && x.Span.End <= e).ToList();
            for (int i = s; i <= e && i <= d.Length; i++)
            {
                foreach (var x in bm.Where(x => x.Span.End == i && x.Span.Start < i)) b.Append("{\\*\\bkmkend ").Append(x.Name).Append('}');
                foreach (var f in fl.OrderByDescending(f => f.Code.Start))
                {
                    if (f.Code.End == i) b.Append("}{\\fldrslt ");
                    if (f.Res.End == i) b.Append("}}");
                }
                foreach (var f in fl.Where(f => f.Code.Start == i)) b.Append("{\\field{\\*\\fldinst ");
                foreach (var x in bm.Where(x => x.Span.Start == i))
                {
                    b.Append("{\\*\\bkmkstart ").Append(x.Name).Append('}');
                    if (x.Span.End == i) b.Append("{\\*\\bkmkend ").Append(x.Name).Append('}');
                }
                if (i >= e || i >= d.Length) break;
                char c = d.Chars[i];
                if (c == '\n') b.Append("\\par\r\n");
                else if (c == '\t') b.Append("\\tab ");
                else if (c == '\f') b.Append("\\page ");
                else if (c == '\v') b.Append("\\line ");
                else if (c == '\\' || c == '{' || c == '}') b.Append('\\').Append(c);
                else if (c > 127) b.Append("\\u").Append((int)(short)c).Append('?');
                else if (c >= ' ') b.Append(c);
            }
            return b.Append('}').ToString();
        }

        // Reads text, paragraphs, bookmarks and fields of RTF; returns whether a closing paragraph mark was added.
        internal static bool ReadRtf(SubDocument d, string rtf)
        {
            var st = new Stack<(bool skip, string dest, int uc)>();
            var cur = (skip: false, dest: "", uc: 1);
            var bms = new Dictionary<string, int>();
            var fields = new Stack<int[]>();
            var name = new StringBuilder();
            int skipChars = 0;
            void Put(string t) { if (skipChars > 0) { skipChars--; return; } if (cur.skip) { if (cur.dest.StartsWith("bkmk")) name.Append(t); return; } d.App(t, null); }
            for (int i = 0; i < rtf.Length; i++)
            {
                char c = rtf[i];
                if (c == '{') { st.Push(cur); cur.dest = ""; continue; }
                if (c == '}')
                {
                    if (cur.dest == "bkmkstart") bms[name.ToString().Trim()] = d.Chars.Length;
                    else if (cur.dest == "bkmkend" && bms.TryGetValue(name.ToString().Trim(), out var bs)) d.Bms.Add(new Bookmark(d, d.Track(bs, d.Chars.Length, true), name.ToString().Trim()));
                    else if (cur.dest == "fldinst" && fields.Count > 0) fields.Peek()[1] = d.Chars.Length;
                    else if (cur.dest == "field" && fields.Count > 0)
                    {
                        var f = fields.Pop(); int ce = f[1] < 0 ? d.Chars.Length : f[1];
                        d.Flds.Add(new Field(d, d.Track(f[0], ce), d.Track(ce, d.Chars.Length)));
                    }
                    if (cur.dest.StartsWith("bkmk")) name.Clear();
                    cur = st.Count > 0 ? st.Pop() : cur;
                    continue;
                }
                if (c == '\r' || c == '\n') continue;
                if (c != '\\') { Put(c.ToString()); continue; }
                if (++i >= rtf.Length) break;
                c = rtf[i];
                // Hex escapes are always decoded as code page 1252, whatever \ansicpg the file
                // declares; DevExpress follows the declared code page.
                if (c == '\'' && i + 2 < rtf.Length) { Put(Encoding.GetEncoding(1252).GetString(new[] { Convert.ToByte(rtf.Substring(i + 1, 2), 16) })); i += 2; continue; }
                if (c == '*') { cur.skip = true; continue; }
                if (!char.IsLetter(c)) { Put(c == '~' ? "\u00a0" : c == '\n' || c == '\r' ? "\n" : c == '-' ? "" : c.ToString()); continue; }
                int j = i; while (j < rtf.Length && char.IsLetter(rtf[j])) j++;
                string word = rtf.Substring(i, j - i);
                int k = j; if (k < rtf.Length && (rtf[k] == '-' || char.IsDigit(rtf[k]))) { k++; while (k < rtf.Length && char.IsDigit(rtf[k])) k++; }
                int.TryParse(rtf.Substring(j, k - j), out int arg);
                i = k < rtf.Length && rtf[k] == ' ' ? k : k - 1;
                switch (word)
                {
                    // Cell and row ends become paragraph marks, so an RTF table loads as plain
                    // paragraphs; DevExpress rebuilds the table.
                    case "par": case "cell": case "row": Put("\n"); break;
                    case "line": Put("\v"); break;
                    case "tab": Put("\t"); break;
                    case "page": Put("\f"); break;
                    case "uc": cur.uc = arg; break;
                    case "u": Put(((char)(arg < 0 ? arg + 65536 : arg)).ToString()); skipChars = cur.uc; break;
                    case "bkmkstart": case "bkmkend": cur.dest = word; cur.skip = true; break;
                    case "field": cur.dest = word; fields.Push(new[] { d.Chars.Length, -1 }); break;
                    case "fldinst": cur.dest = word; cur.skip = false; break;
                    case "fldrslt": cur.dest = word; break;
                    // These groups are skipped whole, so headers, footers, pictures and embedded
                    // objects are lost on RTF load, and formatting control words are ignored
                    // everywhere; DevExpress imports all of them.
                    case "fonttbl": case "colortbl": case "stylesheet": case "info": case "pict": case "header": case "footer":
                    case "headerl": case "headerr": case "headerf": case "footerl": case "footerr": case "footerf": case "object":
                        cur.skip = true; break;
                }
            }
            return d.Finish();
        }
        #endregion
    }
}
