// Stand-in for DevExpress Rich Text Editor (DevExpress.XtraRichEdit, .Commands, .Services, .Export, DevExpress.Office):
// a document server and a control that hold one Document, raise CalculateDocumentVariable for DOCVARIABLE fields,
// and load and save it (see DocIO); printing commands print nothing.
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraRichEdit.Commands;

namespace DevExpress.XtraRichEdit
{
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
        internal void Pdf(Stream s)
        {
            var b = new UTF8Encoding(false).GetBytes(Doc.Text);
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
        public bool CreateNewDocument(bool raiseDocumentClosing) { core.Doc.Reset(); core.Doc.Finish(); return true; }
        public void LoadDocument(string fileName) => core.Doc.LoadDocument(fileName, DocumentFormat.Undefined);
        public void LoadDocument(string fileName, DocumentFormat format) => core.Doc.LoadDocument(fileName, format);
        public void LoadDocument(Stream stream, DocumentFormat format) => core.Doc.LoadDocument(stream, format);
        public void SaveDocument(string fileName, DocumentFormat format) => core.Doc.SaveDocument(fileName, format);
        public void SaveDocument(Stream stream, DocumentFormat format) => core.Doc.SaveDocument(stream, format);
        public void ExportToPdf(Stream stream) => core.Pdf(stream);
        public void ExportToPdf(string fileName) { using (var s = File.Create(fileName)) core.Pdf(s); }
        public void BeginUpdate() { }
        public void EndUpdate() { }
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
}
