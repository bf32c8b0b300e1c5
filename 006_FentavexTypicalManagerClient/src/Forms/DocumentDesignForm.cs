/*
 * Builds the designer from the four views passed in, each docked to fill a split panel, around a
 * RichEditControl that loads OpenXml documents. The form decides nothing itself:
 * OnCalculateDocumentVariable computes the field values and OnAcceptLinkToDocument allows or
 * refuses a drag. Dropped objects go to OnLinkToDocument along with the caret position, and Save,
 * Refresh and closing are passed on as events. A drag counts only when it carries a DragObject,
 * and only its ILinked items are used.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// Edits a project document: the document locations on the left, the rich-text document in the middle, the
    /// template and typical documents and a viewer on the right. Objects dropped on the document are linked at the
    /// caret when the controller accepts them.
    /// </summary>
    internal class DocumentDesignForm : BaseTMForm
    {
        /// <summary>
        /// The form's own variable handler always passes updateField as false; the subscriber
        /// returns the value to show for the variable.
        /// </summary>
        public delegate object CalculateDocumentVariableHandler(string variable, bool updateField);
        /// <summary>
        /// Return true to allow a copy drop of the listed objects; any other answer, or having no
        /// subscriber, refuses it.
        /// </summary>
        public delegate bool AcceptLinkToDocumentHandler(object sender, List<ILinked> objects);
        /// <summary>
        /// Receives the editor's caret position at drop time, not the mouse position.
        /// </summary>
        public delegate void LinkToDocumentHandler(DocumentPosition position, List<ILinked> objects);

        private SplitContainer splitContainerLeft;
        private SplitContainer splitContainerRight;
        private SplitContainer splitContainerDocuments;
        private SplitContainer splitContainerViewer;
        private RichEditControl richEditControl;
        private PanelControl panelControlButtons;
        private SimpleButton simpleButtonSave;
        private SimpleButton simpleButtonRefresh;

        public event CalculateDocumentVariableHandler OnCalculateDocumentVariable;
        public event AcceptLinkToDocumentHandler OnAcceptLinkToDocument;
        public event LinkToDocumentHandler OnLinkToDocument;
        public event Action OnRefreshDocumentVariable;
        public event Action<Document> OnSave;
        public event FormClosingEventHandler OnDocumentClosing;

        /// <summary>
        /// typicalViewerUC is cast to Control, so the object passed must also be a Control or the
        /// constructor throws InvalidCastException.
        /// </summary>
        public DocumentDesignForm(NewLevelTreeUC documentLocationsUC, BaseGridUC templateDocumentsUC, DocumentDesignTypicalDocumentUC typicalDocumentsUC, IFileViewerUC typicalViewerUC)
            : base(TmForms.DocumentDesignerForm)
        {
            InitializeComponent();
            // This must come after InitializeComponent, which creates the split containers these
            // views go into.
            AddDocked(splitContainerLeft.Panel1, documentLocationsUC);
            AddDocked(splitContainerDocuments.Panel1, templateDocumentsUC);
            AddDocked(splitContainerDocuments.Panel2, typicalDocumentsUC);
            AddDocked(splitContainerViewer.Panel2, (Control)typicalViewerUC);
        }

        public Document Document => richEditControl.Document;

        public string DocumentSaveDirectory { get; set; }

        public string DocumentSaveFilter { get; set; }

        public void LoadDocument(Stream text, string name)
        {
            // The stream is always read as OpenXml; name only becomes the window caption.
            richEditControl.LoadDocument(text, DocumentFormat.OpenXml);
            Text = name;
        }

        /// <summary>
        /// Selects the bookmark's text in the document view.
        /// </summary>
        public void SelectDocumentTypicalByBookmark(Bookmark bookmark)
        {
            // Nothing happens when bookmark is null or the editor has no TextBoxBase child.
            // Otherwise the bookmark's start and length become the selection: a bookmark starting
            // at 120 with length 15 selects characters 120 to 134.
            if (bookmark != null && richEditControl.Controls.OfType<TextBoxBase>().FirstOrDefault() is TextBoxBase view)
            {
                view.Select(bookmark.Range.Start.ToInt(), bookmark.Range.Length);
                view.ScrollToCaret();
            }
        }

        private static void AddDocked(Control parent, Control control)
        {
            control.Dock = DockStyle.Fill;
            parent.Controls.Add(control);
        }

        /// <summary>
        /// The rows dragged from a grid of the designer (its typicals).
        /// </summary>
        private static List<ILinked> GetLinked(DragEventArgs e)
        {
            // Gives null when the drag carries no DragObject; otherwise it keeps only the ILinked
            // items of its XpoDataSource, which may leave an empty list.
            return (e.Data.GetData(typeof(Common.UI.DragObject)) as Common.UI.DragObject)?.XpoDataSource.OfType<ILinked>().ToList();
        }

        private void richEditControl_CalculateDocumentVariable(object sender, CalculateDocumentVariableEventArgs e)
        {
            // With no subscriber the event stays unhandled and the value is left to the editor.
            if (OnCalculateDocumentVariable == null)
            {
                return;
            }

            // Handled tells the editor to use the value the subscriber returned.
            e.Value = OnCalculateDocumentVariable(e.VariableName, false);
            e.Handled = true;
        }

        private void richEditControl_DragEnter(object sender, DragEventArgs e)
        {
            var objects = GetLinked(e);
            // An empty list still goes to OnAcceptLinkToDocument; only a null list or an answer
            // other than true gives None.
            e.Effect = objects != null && OnAcceptLinkToDocument?.Invoke(this, objects) == true ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void richEditControl_DragDrop(object sender, DragEventArgs e)
        {
            var objects = GetLinked(e);
            if (objects != null)
            {
                // The drop does not ask OnAcceptLinkToDocument again; it relies on the effect
                // chosen in DragEnter.
                OnLinkToDocument?.Invoke(Document.CaretPosition, objects);
            }
        }

        private void simpleButtonSave_Click(object sender, EventArgs e)
        {
            OnSave?.Invoke(Document);
        }

        private void simpleButtonRefresh_Click(object sender, EventArgs e)
        {
            OnRefreshDocumentVariable?.Invoke();
        }

        private void DocumentDesignForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The closing arguments are passed on unchanged, so a subscriber can set e.Cancel to
            // keep the form open.
            OnDocumentClosing?.Invoke(this, e);
        }

        /// <summary>
        /// The left split holds the locations and the right split. The right split holds the editor
        /// and the viewer split. The viewer split's first panel holds the horizontal documents
        /// split, with templates above typicals, and its second panel holds the typical viewer. The
        /// splits are added to clientPanel before the Top button panel so that they fill the space
        /// below it.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainerLeft = new SplitContainer();
            this.splitContainerRight = new SplitContainer();
            this.splitContainerDocuments = new SplitContainer();
            this.splitContainerViewer = new SplitContainer();
            this.richEditControl = new RichEditControl();
            this.panelControlButtons = new PanelControl();
            this.simpleButtonSave = new SimpleButton();
            this.simpleButtonRefresh = new SimpleButton();
            this.clientPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainerLeft
            // 
            this.splitContainerLeft.Dock = DockStyle.Fill;
            this.splitContainerLeft.Name = "splitContainerLeft";
            this.splitContainerLeft.Panel2.Controls.Add(this.splitContainerRight);
            this.splitContainerLeft.Size = new System.Drawing.Size(1200, 770);
            this.splitContainerLeft.SplitterDistance = 250;
            // 
            // splitContainerRight
            // 
            this.splitContainerRight.Dock = DockStyle.Fill;
            this.splitContainerRight.Name = "splitContainerRight";
            this.splitContainerRight.Panel1.Controls.Add(this.richEditControl);
            this.splitContainerRight.Panel2.Controls.Add(this.splitContainerViewer);
            this.splitContainerRight.Size = new System.Drawing.Size(946, 770);
            this.splitContainerRight.SplitterDistance = 500;
            // 
            // splitContainerViewer
            // 
            this.splitContainerViewer.Dock = DockStyle.Fill;
            this.splitContainerViewer.Name = "splitContainerViewer";
            this.splitContainerViewer.Panel1.Controls.Add(this.splitContainerDocuments);
            this.splitContainerViewer.Size = new System.Drawing.Size(442, 770);
            this.splitContainerViewer.SplitterDistance = 221;
            // 
            // splitContainerDocuments
            // 
            this.splitContainerDocuments.Dock = DockStyle.Fill;
            this.splitContainerDocuments.Name = "splitContainerDocuments";
            this.splitContainerDocuments.Orientation = Orientation.Horizontal;
            // 
            // richEditControl
            // 
            this.richEditControl.AllowDrop = true;
            this.richEditControl.Dock = DockStyle.Fill;
            this.richEditControl.Name = "richEditControl";
            this.richEditControl.CalculateDocumentVariable += new CalculateDocumentVariableEventHandler(this.richEditControl_CalculateDocumentVariable);
            this.richEditControl.DragEnter += new DragEventHandler(this.richEditControl_DragEnter);
            this.richEditControl.DragDrop += new DragEventHandler(this.richEditControl_DragDrop);
            // 
            // panelControlButtons
            // 
            this.panelControlButtons.Controls.Add(this.simpleButtonRefresh);
            this.panelControlButtons.Controls.Add(this.simpleButtonSave);
            this.panelControlButtons.Dock = DockStyle.Top;
            this.panelControlButtons.Height = 30;
            this.panelControlButtons.Name = "panelControlButtons";
            // 
            // simpleButtonSave
            // 
            this.simpleButtonSave.Dock = DockStyle.Left;
            this.simpleButtonSave.Name = "simpleButtonSave";
            this.simpleButtonSave.Text = "Save";
            this.simpleButtonSave.Click += new EventHandler(this.simpleButtonSave_Click);
            // 
            // simpleButtonRefresh
            // 
            this.simpleButtonRefresh.Dock = DockStyle.Left;
            this.simpleButtonRefresh.Name = "simpleButtonRefresh";
            this.simpleButtonRefresh.Text = "Refresh fields";
            this.simpleButtonRefresh.Click += new EventHandler(this.simpleButtonRefresh_Click);
            // 
            // clientPanel
            // 
            this.clientPanel.Controls.Add(this.splitContainerLeft);
            this.clientPanel.Controls.Add(this.panelControlButtons);
            // 
            // DocumentDesignForm
            // 
            this.ClientSize = new System.Drawing.Size(1200, 800);
            this.Name = "DocumentDesignForm";
            this.FormClosing += new FormClosingEventHandler(this.DocumentDesignForm_FormClosing);
            this.clientPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
