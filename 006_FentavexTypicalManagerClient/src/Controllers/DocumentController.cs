/*
 * Shows the project's documents in a grid and handles the grid's actions: opening one document in
 * a designer, editing one document's filter string, and relinking a document to a new document
 * type. FillForm builds a fresh grid control and hooks its events. BuildForm then calls
 * ReOpenDesigner, which uses the remembered Oid to reopen whatever document was in the designer.
 * Closing the designer clears that Oid, so only a designer still open when the form is rebuilt
 * comes back. ReloadData rebuilds the grid but does not reopen the designer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Fentavex.TypicalManager.Client.Controllers
{
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.Controllers.MenuControl;
    using Fentavex.TypicalManager.Client.Forms;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Client.UserControls;
    using Fentavex.TypicalManager.Common.UI;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Utils.Exceptions;
    using ApplicationResources = Fentavex.TypicalManager.Client.Properties.Resources;

    public class DocumentController : BaseController, IFormPresenter, IProjectViewControlConsumer
    {
        /// <summary>
        /// Replaced by a new control on every FillForm call; Dispose releases only the one held at
        /// that moment.
        /// </summary>
        private DocumentUC fDocumentUC;
        private DocumentDesignController? fDocumentDesignController;
        /// <summary>
        /// Oid of the document open in the designer, or null when none is. OpenDesigner sets it,
        /// and the closing handler and Dispose clear it.
        /// </summary>
        private int? fActiveDocumentInDesigner;

        public DocumentController()
            : base(GuiView.GeneralTabGridView)
        {
        }

        /// <summary>
        /// The grid must be filled first, because ReOpenDesigner looks the document up again by Oid
        /// in a freshly fetched document list.
        /// </summary>
        public void BuildForm()
        {
            this.FillForm();
            this.ReOpenDesigner();
        }

        /// <summary>
        /// Handlers are attached before Configure loads the documents, and DoViewChanged publishes
        /// the control only once it is fully set up.
        /// </summary>
        private void FillForm()
        {
            var documents = BusinessServices.Document.GetProjectDocuments();
            var displayFields = this.GetDisplayFields();

            this.fDocumentUC = new DocumentUC();
            base.SetTags(this.fDocumentUC, Position.One);
            this.SetDelegates(this.fDocumentUC);
            this.fDocumentUC.GridController.Configure(documents, displayFields);
            base.DoViewChanged(this.fDocumentUC);
        }

        private void SetDelegates(DocumentUC docUC)
        {
            base.SetDelegates(docUC);
            docUC.OnDesignDocument += this.DesignDocument;
            docUC.OnSetFilterParametersDocument += this.SetFilterParametersDocument;
            docUC.GridController.OnLookupValueXpoChanging += this.DoDocumentTypeChanging;
        }

        /// <summary>
        /// An empty or null selection raises a warning, and more than one item raises an error.
        /// Pressing Cancel in the dialog leaves the document and the data unchanged.
        /// </summary>
        private void SetFilterParametersDocument(IReadOnlyCollection<IFentavexBase> selectedDocuments)
        {
            if (selectedDocuments == null || selectedDocuments.Any() == false)
            {
                throw new FunctionalException(ApplicationResources.Warning_NoDocumentsSelectedToFilter);
            }

            // Only a single selected item is accepted. Several items or a null entry are rejected.
            var firstSelected = selectedDocuments.FirstOrDefault();
            if (selectedDocuments.Count > 1 || firstSelected == null)
            {
                throw new FunctionalException(ApplicationResources.Error_CannotFilterMultipleDocuments);
            }

            // This is a direct cast, so a selected item that is not a Document throws
            // InvalidCastException.
            var selectedDocument = (Document)firstSelected;
            // The dialog starts from the document's own filter, or from its type's filter when the
            // document's own filter is null or whitespace. For example, with a document filter of
            // "" and a type filter of "X", the dialog opens showing "X". If the user presses OK,
            // the document's filter is set to "X".
            var filterForm = new FilterEditForm(this.GetFilterItems(selectedDocument), string.IsNullOrWhiteSpace(selectedDocument.FilterString) ? selectedDocument.DocumentType.FilterString : selectedDocument.FilterString);
            if (filterForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            if (selectedDocument.FilterString != filterForm.FilterString)
            {
                selectedDocument.FilterString = filterForm.FilterString;
            }

            // Runs on every OK, whether or not the filter text changed.
            BusinessServices.Data.CommitAll();
        }

        private Dictionary<string, List<string>> GetFilterItems(Document document)
        {
            return BusinessServices.Document.GetTypicalFilterItems(document);
        }

        private bool DoDocumentTypeChanging(IFentavexBase fentavexBase, object editValue, EventArgs e, DevExpress.XtraGrid.Views.Grid.GridView gv)
        {
            // Both casts use "as", so a value that is not a DocumentType reaches the linker as a
            // null target. The bool that comes back is the grid's answer to the type change.
            return this.DoManageLinkDocumentToDocumentType(fentavexBase as Document, editValue as DocumentType);
        }

        private bool DoManageLinkDocumentToDocumentType(Document source, DocumentType target)
        {
            // A null document throws here, before the linker is asked anything.
            _ = source.ThrowIfNull("Document");

            // When the linker refuses the pair, the user sees its FailMessage and false is
            // returned, so no link is made.
            if (BusinessServices.Linker.Accepts(target, source) == false)
            {
                FormDialog.ShowWarningDialog(BusinessServices.Linker.FailMessage);
                return false;
            }

            BusinessServices.Linker.Link(target, source);
            return true;
        }

        /// <summary>
        /// Builds five columns: name (sorted ascending), description, a document-type lookup, user
        /// name and modification date. The lookup's choices come from GetDocumentTypes(true), shown
        /// and matched by Name.
        /// </summary>
        private List<GridField> GetDisplayFields()
        {
            return new List<GridField>()
            {
                    new GridField(typeof(string), "Name", ApplicationResources.Gridheader_DocumentName, isCanFilter: false, columnSortOrder: DevExpress.Data.ColumnSortOrder.Ascending, isCanSort: true)
                ,   new GridField(typeof(string), nameof(Document.Description), ApplicationResources.Gridheader_Description, isCanFilter: false)

                //// lookup related
                , new GridField(typeof(string), "DocumentType!", ApplicationResources.Gridheader_DocumentType, isCanFilter: false, columnSortOrder: DevExpress.Data.ColumnSortOrder.None, fieldType: GridFieldDisplayFieldType.Lookup, isCanSort: true)
                {
                    Lookup = new GridFieldLookupData(BusinessServices.Document.GetDocumentTypes(true), null, "Name", new List<string> { "Name" })
                }

                , new GridField(typeof(string), nameof(Document.UserName), ApplicationResources.Gridheader_UserName)
                , new GridField(typeof(DateTime), nameof(Document.DateModified), ApplicationResources.Gridheader_DateModified, isCanFilter: true, columnSortOrder: DevExpress.Data.ColumnSortOrder.None, fieldType: GridFieldDisplayFieldType.Date)
            };
        }

        private void DesignDocument(DevExpress.XtraGrid.Views.Grid.GridView gridView, object selectedDocument)
        {
            // Several selected rows are rejected. With no usable selection, the "as" cast gives
            // null, and OpenDesigner then does nothing.
            if (gridView.SelectedRowsCount > 1)
            {
                throw new FunctionalException(ApplicationResources.Error_CannotDesignMultipleDocuments);
            }

            this.OpenDesigner(selectedDocument as Document);
        }

        private void DocumentDesignController_OnClosingDesigner(object? sender, FormClosingEventArgs e)
        {
            // Clearing both fields stops the next BuildForm from reopening the designer.
            this.fActiveDocumentInDesigner = null;
            this.fDocumentDesignController = null;
        }

        internal void ReOpenDesigner()
        {
            if (this.fActiveDocumentInDesigner != null)
            {
                // SingleOrDefault throws InvalidOperationException if two documents share the Oid.
                // If none matches, it yields null, OpenDesigner returns, and the stored Oid is
                // kept.
                this.OpenDesigner(BusinessServices.Document.GetProjectDocuments().SingleOrDefault(x => x.Oid == this.fActiveDocumentInDesigner));
            }
        }

        private void OpenDesigner(Document? document)
        {
            if (document == null)
            {
                return;
            }

            // The Oid is stored before the designer opens, so a rebuild can find the document
            // again.
            this.fActiveDocumentInDesigner = document.Oid;

            this.fDocumentDesignController = new DocumentDesignController();
            // The closing handler is subscribed before the designer opens, so any close that
            // follows clears the stored state.
            this.fDocumentDesignController.OnDocumentClosing += this.DocumentDesignController_OnClosingDesigner;
            this.fDocumentDesignController.OpenDesigner(document);
        }

        protected internal override void ReloadData()
        {
            // Only rebuilds the grid; an open designer is not reopened here.
            this.FillForm();
        }

        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            // Both casts must succeed; the copy runs inside ExecuteWaitAction.
            this.ExecuteWaitAction(() => ((Document)source).Copy((ICopyable)destination));
        }

        public void RefreshData()
        {
        }

        public override void DoAddBase(IFentavexBase? fentavexObject)
        {
            // Null throws. Any other value that is not a Document is passed on as null by the "as"
            // cast.
            _ = fentavexObject.ThrowIfNull(nameof(IFentavexBase));

            BusinessServices.Document.AssignDocumentToProject(fentavexObject as Document);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this.fDocumentUC?.Dispose();

                // The designer is disposed and both designer fields are cleared, so no stale Oid
                // survives disposal.
                this.fDocumentDesignController?.Dispose();
                this.fDocumentDesignController = null;
                this.fActiveDocumentInDesigner = null;
            }

            base.Dispose(disposing);
        }
    }
}
