// Stand-in for DevExpress Rich Text Editor (DevExpress.XtraRichEdit, .Commands, .Services, .Export, DevExpress.Office):
// a document server and a control that hold one Document, raise CalculateDocumentVariable for DOCVARIABLE fields,
// load and save it (see DocIO) and export its text as a plain PDF; printing commands print nothing.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;

namespace DevExpress.XtraRichEdit
{
    /// <summary>
    /// Both front ends build their own RichEditCore, which owns the Document and keeps the single
    /// handler list behind CalculateDocumentVariable. When the document asks for a variable, the
    /// core raises that event with the server or control as sender and returns the handler's Value,
    /// or "" if Value is null, but only when Handled is set; otherwise it returns null. Every load,
    /// save and export call goes straight to that core.
    /// </summary>
    public enum DocumentFormat { Undefined, PlainText, Rtf, Html, OpenXml, Mht, WordML, OpenDocument, ePub, Doc }
    public enum DocumentCapability { Default, Disabled, Enabled, Hidden }

    public class DocumentCapabilitiesOptions { public DocumentCapability Undo { get; set; } }
    public class FieldOptions { public bool UpdateDocVariablesBeforePrint { get; set; } = true; }
    public class RichEditControlOptions
    {
        public DocumentCapabilitiesOptions DocumentCapabilities { get; } = new DocumentCapabilitiesOptions();
        public FieldOptions Fields { get; } = new FieldOptions();
    }

    public class CalculateDocumentVariableEventArgs : EventArgs
    {
        public CalculateDocumentVariableEventArgs(string variableName) { VariableName = variableName; }
        public string VariableName { get; }
        public object Value { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void CalculateDocumentVariableEventHandler(object sender, CalculateDocumentVariableEventArgs e);

    public interface IRichEditControl { Document Document { get; } }

    // What the server and the control share: the document, its variables, loading and saving.
    internal class RichEditCore : IDocVarHost
    {
        internal readonly Document Doc = new Document();
        internal readonly object Owner;
        internal CalculateDocumentVariableEventHandler Calc;
        internal RichEditCore(object owner) { Owner = owner; Doc.Host = this; }
        public object DocVar(string name)
        {
            var e = new CalculateDocumentVariableEventArgs(name);
            Calc?.Invoke(Owner, e);
            return e.Handled ? e.Value ?? "" : null;
        }
        // The text as a plain PDF: Helvetica 10pt, 60 lines a page, a new page at each page break.
        internal void Pdf(Stream s)
        {
            var pages = new List<List<string>> { new List<string>() };
            foreach (var line in Doc.Text.Replace("\r\n", "\n").Replace('\v', '\n').Split('\n'))
                foreach (var part in line.Split('\f').Select((t, i) => (t, i)))
                {
                    if (part.i > 0 || pages[pages.Count - 1].Count == 60) pages.Add(new List<string>());
                    pages[pages.Count - 1].Add(part.t);
                }
            var objs = new List<string> { "<< /Type /Catalog /Pages 2 0 R >>", null, "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>" };
            var kids = new StringBuilder();
            foreach (var page in pages)
            {
                var c = new StringBuilder("BT /F1 10 Tf 12 TL 50 800 Td");
                foreach (var l in page) c.Append(" (").Append(l.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)").Replace("\t", "    ")).Append(") '");
                c.Append(" ET");
                objs.Add($"<< /Length {Encoding.GetEncoding(1252).GetByteCount(c.ToString())} >>\nstream\n{c}\nendstream");
                objs.Add($"<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] /Resources << /Font << /F1 3 0 R >> >> /Contents {objs.Count} 0 R >>");
                kids.Append(objs.Count).Append(" 0 R ");
            }
            objs[1] = $"<< /Type /Pages /Kids [{kids}] /Count {pages.Count} >>";
            var o = new StringBuilder("%PDF-1.4\n");
            var offs = new List<int>();
            for (int i = 0; i < objs.Count; i++) { offs.Add(Encoding.GetEncoding(1252).GetByteCount(o.ToString())); o.Append(i + 1).Append(" 0 obj\n").Append(objs[i]).Append("\nendobj\n"); }
            int xref = Encoding.GetEncoding(1252).GetByteCount(o.ToString());
            o.Append("xref\n0 ").Append(objs.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (var off in offs) o.Append(off.ToString("D10")).Append(" 00000 n \n");
            o.Append($"trailer\n<< /Size {objs.Count + 1} /Root 1 0 R >>\nstartxref\n{xref}\n%%EOF\n");
            var b = Encoding.GetEncoding(1252).GetBytes(o.ToString());
            s.Write(b, 0, b.Length);
        }
    }

    public class RichEditDocumentServer : IDisposable
    {
        readonly RichEditCore core;
        public RichEditDocumentServer() { core = new RichEditCore(this); }
        public Document Document => core.Doc;
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public event CalculateDocumentVariableEventHandler CalculateDocumentVariable { add => core.Calc += value; remove => core.Calc -= value; }
        public bool CreateNewDocument() => CreateNewDocument(true);
        /// <summary>
        /// The argument is ignored and true is always returned, so no DocumentClosing event is
        /// raised in this stub; in DevExpress, passing true raises DocumentClosing, which can
        /// cancel the call and make it return false.
        /// </summary>
        public bool CreateNewDocument(bool raiseDocumentClosing) { core.Doc.Reset(); core.Doc.Finish(); return true; }
        public void LoadDocument(string fileName) => core.Doc.LoadDocument(fileName, DocumentFormat.Undefined);
        public void LoadDocument(string fileName, DocumentFormat format) => core.Doc.LoadDocument(fileName, format);
        public void LoadDocument(Stream stream, DocumentFormat format) => core.Doc.LoadDocument(stream, format);
        public void SaveDocument(string fileName, DocumentFormat format) => core.Doc.SaveDocument(fileName, format);
        public void SaveDocument(Stream stream, DocumentFormat format) => core.Doc.SaveDocument(stream, format);
        public void ExportToPdf(Stream stream) => core.Pdf(stream);
        public void ExportToPdf(string fileName) { using (var s = File.Create(fileName)) core.Pdf(s); }
        /// <summary>
        /// BeginUpdate and EndUpdate do nothing in this stub, so no change is deferred, whereas in
        /// DevExpress they batch document changes until the matching EndUpdate.
        /// </summary>
        public void BeginUpdate() { }
        public void EndUpdate() { }
        /// <summary>
        /// Dispose releases nothing in this stub; in DevExpress it frees the server and its
        /// document model.
        /// </summary>
        public void Dispose() { }
    }

    // Shows the document's text read-only; the document itself is edited through its API.
    public class RichEditControl : Control, IRichEditControl
    {
        readonly RichEditCore core;
        readonly TextBox view = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill };
        public RichEditControl()
        {
            core = new RichEditCore(this);
            Controls.Add(view);
            core.Doc.Changed += () => view.Text = core.Doc.Text;
        }
        public Document Document => core.Doc;
        public RichEditControlOptions Options { get; } = new RichEditControlOptions();
        public event CalculateDocumentVariableEventHandler CalculateDocumentVariable { add => core.Calc += value; remove => core.Calc -= value; }
        public bool CreateNewDocument() { core.Doc.Reset(); core.Doc.Finish(); return true; }
        public void LoadDocument(string fileName) => core.Doc.LoadDocument(fileName, DocumentFormat.Undefined);
        public void LoadDocument(Stream stream, DocumentFormat format) => core.Doc.LoadDocument(stream, format);
        public void SaveDocument(Stream stream, DocumentFormat format) => core.Doc.SaveDocument(stream, format);
        public void SaveDocument(string fileName, DocumentFormat format) => core.Doc.SaveDocument(fileName, format);
        public void ExportToPdf(string fileName) { using (var s = File.Create(fileName)) core.Pdf(s); }
    }
}

namespace DevExpress.XtraRichEdit.Commands
{
    public enum RichEditCommandId { None, Print, QuickPrint, PrintPreview }

    public abstract class RichEditCommand
    {
        protected RichEditCommand(IRichEditControl control) { Control = control; }
        public IRichEditControl Control { get; }
        public virtual void Execute() => ExecuteCore();
        protected abstract void ExecuteCore();
    }

    // No printer is served: printing a document does nothing.
    public class PrintCommand : RichEditCommand
    {
        public PrintCommand(IRichEditControl control) : base(control) { }
        protected override void ExecuteCore() { }
    }

    public class QuickPrintCommand : PrintCommand
    {
        public QuickPrintCommand(IRichEditControl control) : base(control) { }
    }
}

namespace DevExpress.XtraRichEdit.Services
{
    public interface IRichEditCommandFactoryService { RichEditCommand CreateCommand(RichEditCommandId id); }
}

namespace DevExpress.XtraRichEdit.Export.PlainText
{
    public enum ExportFinalParagraphMark { Never, Always, SelectedOnly }
}

namespace DevExpress.XtraRichEdit.Export
{
    public class PlainTextDocumentExporterOptions
    {
        public bool ExportHiddenText { get; set; }
        public PlainText.ExportFinalParagraphMark ExportFinalParagraphMark { get; set; }
    }
}

namespace DevExpress.Office.Layout
{
    internal enum NamespaceAnchor { }
}

namespace DevExpress.Office.Drawing
{
    internal enum NamespaceAnchor { }

    public static class ImageBoundsExtensions
    {
        /// <summary>The image's bounds at the origin; empty for no image.</summary>
        public static System.Drawing.RectangleF GetImageBounds(this System.Drawing.Image image) =>
            image == null ? System.Drawing.RectangleF.Empty : new System.Drawing.RectangleF(System.Drawing.PointF.Empty, image.Size);
    }
}
