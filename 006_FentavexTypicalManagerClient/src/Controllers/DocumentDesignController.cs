/*
 * Runs a modal document designer. OpenDesigner checks the company document directory, then builds
 * four views: a tree of the document's locations and typicals, a grid of template documents, a
 * grid of project typicals not yet divided into the document, and a file viewer. It then shows
 * DocumentDesignForm and wires the form's events back to handlers here. Drops into the tree or
 * into the rich-edit text link typicals or templates into the document through
 * BusinessServices.DocumentLocation, and each such change saves the document and reloads the
 * typical grid. New locations are made inside an isolated nested unit of work that is committed
 * only when the multiply dialog is confirmed, and computed document variables are cached by name
 * in fCachedFields.
 */
using DevExpress.Data;
using DevExpress.Xpo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraTreeList;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.Exceptions;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.TreeView;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Extensions;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using static Fentavex.TypicalManager.Client.Forms.DocumentDesignForm;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Document = Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Document;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
using ExportFileTypes = App.WordTemplate.ExportFileTypes;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Controller for the document designer, passing the document-designer function to
    /// BaseController; one instance holds the views and state of one open designer at a time.
    /// </summary>
    internal class DocumentDesignController : BaseController
    {
        /// <summary>
        /// Name given to the first location made by the new-level command; extra locations added in
        /// the multiply dialog get numbered names instead.
        /// </summary>
        private const string LOCATION = "Location";

        /// <summary>
        /// Tree of the document's locations and typicals; built in OpenDesigner and used by the
        /// drop, unlink, divide, new-level and focus handlers.
        /// </summary>
        private NewLevelTreeUC fDocumentLocationsUC;
        /// <summary>
        /// Read-only, draggable grid of template documents that serves as a drag source for the
        /// tree.
        /// </summary>
        private BaseGridUC fTemplateDocuments;
        /// <summary>
        /// Grid of the project's undivided typicals; RefreshTypicalDocuments reloads it after each
        /// link, unlink or divide.
        /// </summary>
        private DocumentDesignTypicalDocumentUC fTypicalDocuments;
        /// <summary>
        /// Viewer that DoOnChanged fills with the file of the focused typical, or of a template's
        /// typical.
        /// </summary>
        private IFileViewerUC fTypicalViewer;
        /// <summary>
        /// Document being designed; set in OpenDesigner only after all views were built without
        /// error.
        /// </summary>
        private Document fDocument;

        /// <summary>
        /// Open designer form; it is set only while ShowDesignerForm runs the dialog and is reset
        /// to null afterwards, and the handlers here read its Document.
        /// </summary>
        private DocumentDesignForm fDocumentDesignForm;
        /// <summary>
        /// Isolated unit of work that lives only inside DoCreateNewLevel; CreateDocumentLocation
        /// reads it, so that method and DoSetValuesLocations must run inside that using block.
        /// </summary>
        private NestedUnitOfWork fNestedUnitOfWork;
        /// <summary>
        /// Multiply dialog that is open during HasAddedManualDocumentLocations;
        /// DoSetValuesLocations suspends, refreshes and resumes it.
        /// </summary>
        private MultiplyObjectTypeForm fMultiplyLocationForm;
        /// <summary>
        /// Owner chosen by DoCreateNewLevel for new locations; null means the document itself.
        /// </summary>
        private DocumentLevel fTargetLevel;
        /// <summary>
        /// Sequence number chosen by DoCreateNewLevel; null makes CreateDocumentLocation append
        /// after the owner's existing levels.
        /// </summary>
        private int? fTargetSequenceNumber;
        /// <summary>
        /// Variable values keyed by variable name; filled by designForm_OnCalculateDocumentVariable
        /// and emptied only by a forced refresh.
        /// </summary>
        private readonly Dictionary<string, string> fCachedFields;
        /// <summary>
        /// Saves and restores the tree's expanded nodes around operations that rebuild the tree.
        /// </summary>
        private readonly ITreeListHelper fTreeListHelper;


        /// <summary>
        /// Only the helper and the cache are created here; the views and the form are built later,
        /// each time OpenDesigner is called.
        /// </summary>
        public DocumentDesignController()
            : base(Utils.TmFunctions.Project_PluginModule_Documentation_DocumentDesigner)
        {
            fTreeListHelper = ServiceLocator.Get<ITreeListHelper>();
            fCachedFields = new Dictionary<string, string>();
        }

        /// <summary>
        /// Raised from designForm_OnClosingDocument after the document has been saved, with the
        /// form's sender and closing arguments passed on unchanged.
        /// </summary>
        internal event FormClosingEventHandler OnDocumentClosing;

        /// <summary>
        /// Blocks until the modal designer closes. It returns at once, showing only a warning, when
        /// the document directory is missing.
        /// </summary>
        public void OpenDesigner(Document document)
        {
            if (!IsDocumentDirectoryCorrect())
            {
                return;
            }

            // The progress form is closed by the catch below or by ShowDesignerForm on both of its
            // paths.
            DialogProgress.ShowForm(WaitAction.InitializingData);

            // BeginSort is paired with the EndSort in the catch below or with one of the two
            // EndSort calls in ShowDesignerForm.
            BusinessServices.Document.BeginSort();
            try
            {
                fDocumentLocationsUC = GetDocumentTypicalsView(document);
                fTemplateDocuments = GetTemplateDocumentView();
                fTypicalDocuments = GetTypicalDocumentView(document);
                fTypicalViewer = GetDocumentViewer();
                // Runs after the typical grid has been configured in GetTypicalDocumentView, so it
                // acts on loaded data.
                fTypicalDocuments.InitDisplay();
            }
            catch
            {
                // If building a view threw, the designer does not open: sorting is resumed, the
                // progress form closed and the exception passed on.
                BusinessServices.Document.EndSort();
                DialogProgress.CloseForm();
                throw;
            }

            // The field is set first because the form's handlers read fDocument.
            fDocument = document;
            ShowDesignerForm(document);
        }

        /// <summary>
        /// Returns true when the active company's document directory exists; otherwise it warns the
        /// user, naming the option path to set, and returns false.
        /// </summary>
        private bool IsDocumentDirectoryCorrect()
        {
            if (Directory.Exists(BusinessServices.CompanyStandard.ActiveCompany.DocumentDirectory))
            {
                return true;
            }

            string message = $"{Resources.GetString("Warning_NoDocumentDirectoryFound")}{Environment.NewLine}" +
                             $"{Resources.GetString("SetSystemOptionSetting", "Document -> Document directory")}";
            ShowMessageBox(message);

            return false;
        }

        private void RemoveUnConfiguredDocumentTypicals(IDocument document)
        {
            // When the document has no levels at all, nothing is unlinked and no save or grid
            // reload happens.
            var documentLevels = document.FlattenDocumentLevels();
            if (!documentLevels.Any())
            {
                return;
            }

            // Every level returned by FlattenDocumentLevels is unlinked. Unlinking also saves the
            // document and refreshes the typical views.
            DoUnlinkTreeObjects(documentLevels.Cast<IType>().ToList());
        }

        /// <summary>
        /// A document with null Text gets no form, but sorting is still ended and the progress form
        /// closed, so OpenDesigner's BeginSort is balanced on this path as well.
        /// </summary>
        private void ShowDesignerForm(IDocument document)
        {
            if (document.Text == null)
            {
                BusinessServices.Document.EndSort();
                DialogProgress.CloseForm();
                return;
            }

            // The form goes into both the local and the field; the using disposes it once
            // ShowDialog returns, and the field is set back to null below.
            using (var designForm = fDocumentDesignForm = new DocumentDesignForm(
                fDocumentLocationsUC, fTemplateDocuments, fTypicalDocuments, fTypicalViewer))
            {
                // Handlers are attached before LoadDocument, so any event the form raises while
                // loading already reaches this controller.
                SetDocumentDesignDelegates(fDocumentDesignForm);
                fDocumentDesignForm.LoadDocument(document.Text, document.Name);
                // The initial save folder is the last folder the user exported to, read from the
                // user setting that SaveDocumentSettings writes.
                fDocumentDesignForm.DocumentSaveDirectory = GetDocumentOutputPath();
                // The first entry offers every extension at once. After the dialog,
                // GetExportFileType turns the chosen extension into an ExportFileTypes value and
                // rejects any that fails to parse.
                fDocumentDesignForm.DocumentSaveFilter =
                    "Files (*.docx;*.rtf;*.txt;*.html;*.htm;*.mht;*.odt;*.xml;*.epub;*.pdf)|*.docx;" +
                    " *.rtf;*.txt;*.html;*.htm;*.mht;*.odt;*.xml;*.epub;*.pdf|Word document (*.docx)|*.docx|Rich Text Format (*.rtf)" +
                    "|*.rtf|Text files (*.txt)|*.txt|HyperText Markup Language Format (*.html;*.htm)|*.html;*.htm;|Web Archive, single file (*.mht)|" +
                    "*.mht|OpenDocument Text (*.odt)|*.odt|Word XML Document (*.xml)|*.xml|Electronic Publication (*.epub)|*.epub|Portable Document" +
                    " File (*.pdf)|*.pdf";
                fDocumentDesignForm.RestoreLayoutSettings();
                // Runs after fDocumentDesignForm is set because the unlink handler uses the form's
                // document and shows its progress over the form; it also saves the document and
                // reloads the typical grid.
                RemoveUnConfiguredDocumentTypicals(document);
                BusinessServices.Document.EndSort();

                DialogProgress.CloseForm();
                // Blocks until the user closes the designer; closing goes through
                // designForm_OnClosingDocument, which saves the document first.
                fDocumentDesignForm.ShowDialog();
            }

            fDocumentDesignForm = null;
        }

        /// <summary>
        /// Of these handlers, only the variable handler is ever detached, and only for a time, by
        /// LinkToDocument and OnDivide.
        /// </summary>
        private void SetDocumentDesignDelegates(DocumentDesignForm designForm)
        {
            designForm.OnCalculateDocumentVariable += designForm_OnCalculateDocumentVariable;
            designForm.OnAcceptLinkToDocument += designForm_OnAcceptLinkToDocument;
            designForm.OnLinkToDocument += designForm_OnLinkToDocument;
            designForm.OnRefreshDocumentVariable += designForm_OnRefreshDocumentVariable;
            designForm.OnSave += designForm_OnSave;
            designForm.OnDocumentClosing += designForm_OnClosingDocument;
        }

        /// <summary>
        /// Column definitions come from GetDisplayFieldsDocumentDividedTypicals, the handlers are
        /// attached before Configure, and the data is the factory's DocumentTypicalDocument tree
        /// collection for this document.
        /// </summary>
        private NewLevelTreeUC GetDocumentTypicalsView(IDocument document)
        {
            var displayFields = GetDisplayFieldsDocumentDividedTypicals();
            var nltSettings = new NewLevelTreeSettings
            {
                ShowSelectOptions = false,
                NewNodeButtonCaption = Resources.GetString("Button_Location"),
                NewChildNodeButtonCaption = Resources.GetString("Button_SubLocation"),
            };
            var documentLocationsUC = new NewLevelTreeUC(nltSettings);
            SetTags(documentLocationsUC, Position.Divisible);
            displayFields.DisableSorting();
            SetTreeDelegates(documentLocationsUC);
            var treeViewCollection = TreeViewFactory.GetTreeViewCollection(TreeViewTypes.DocumentTypicalDocument, document);
            documentLocationsUC.Configure(treeViewCollection, displayFields, GetImages());
            return documentLocationsUC;
        }

        /// <summary>
        /// Nested columns use dotted paths through ModuleDocument, Product, ProductStructureBase
        /// and Tag. The two full-path columns start hidden, and the sequence-number column is the
        /// one sorted ascending.
        /// </summary>
        private static List<GridField> GetDisplayFieldsDocumentDividedTypicals()
        {
            string nameField = Resources.GetString("Gridheader_Name");
            string descriptionField = Resources.GetString("Gridheader_Description");
            string templateNameField = Resources.GetString("Gridheader_TemplateName");
            string templateTypicalNameField = Resources.GetString("Gridheader_TemplateTypicalName");
            string documentLocationField = Resources.GetString("Gridheader_DocumentLocation");
            string tagIdField = Resources.GetString("Gridheader_TagId");
            string tagCodeDescriptionField = Resources.GetString("Gridheader_TagCodeDescription");
            string tagCodeDescriptionExtraField = Resources.GetString("Gridheader_TagCodeDescriptionExtra");
            string tagFullCodeDescriptionAsPath = Resources.GetString("Gridheader_FullTagCodeDescriptionAsPath");
            string moduleFunctionField = Resources.GetString("Gridheader_ModuleFunction");
            string sequenceNumberField = Resources.GetString("Gridheader_SequenceNumber");
            string moduleDocumentField = Resources.GetString("Gridheader_DocumentModule");
            string structureIdField = Resources.GetString("Gridheader_StructureId");
            string productIdField = Resources.GetString("Gridheader_ProductId");
            string productNameField = Resources.GetString("Gridheader_ProductName");
            string productNameExtraField = Resources.GetString("Gridheader_ProductNameExtra");
            string productFullNameAsPath = Resources.GetString("Gridheader_ProductFullNameAsPath");

            List<GridField> displayFields = new List<GridField>
            {
                new GridField(typeof(string), nameof(NewLevelTree.Name), nameField, false),
                new GridField(typeof(string), nameof(NewLevelTree.Description), descriptionField, false),
                new GridField(typeof(string), nameof(NewLevelTree.Template), templateNameField, false, ColumnSortOrder.None, GridFieldDisplayFieldType.TreeListNodeStateLookUpEdit),

                new GridField(typeof(string), nameof(NewLevelTree.TemplateTypical), templateTypicalNameField, true),
                new GridField(typeof(string), nameof(NewLevelTree.DocumentLocation), documentLocationField, true),

                new GridField(typeof(string), $"{nameof(NewLevelTree.ModuleDocument)}.{nameof(ModuleDocument.Name)}", moduleDocumentField),
                new GridField(typeof(string), $"{nameof(NewLevelTree.ModuleDocument)}.{nameof(ModuleDocument.Function)}", moduleFunctionField),
                new GridField(typeof(string), "ModuleDocument.Product.ProductStructureBase.StructureId", structureIdField),
                new GridField(typeof(string), $"{nameof(NewLevelTree.ModuleDocument)}.{nameof(ModuleDocument.Product)}.{nameof(Product.Id)}", productIdField),
                new GridField(typeof(string), $"{nameof(NewLevelTree.ModuleDocument)}.{nameof(ModuleDocument.Product)}.{nameof(Product.Name)}", productNameField),
                new GridField(typeof(string), $"{nameof(NewLevelTree.ModuleDocument)}.{nameof(ModuleDocument.Product)}.{nameof(Product.NameExtra)}", productNameExtraField),
                new GridField(typeof(string), $"{nameof(NewLevelTree.ModuleDocument)}.{nameof(ModuleDocument.Product)}.{nameof(Product.FullNameAsPath)}", productFullNameAsPath) { Visible = false },
                new GridField(typeof(string), "ModuleDocument.Product.ProductStructureBase.Tag.Id", tagIdField),
                new GridField(typeof(string), "ModuleDocument.Product.ProductStructureBase.Tag.CodeDescription", tagCodeDescriptionField),
                new GridField(typeof(string), "ModuleDocument.Product.ProductStructureBase.Tag.CodeDescriptionExtra", tagCodeDescriptionExtraField),
                new GridField(typeof(string), "ModuleDocument.Product.ProductStructureBase.Tag.FullCodeDescriptionAsPath", tagFullCodeDescriptionAsPath) { Visible = false },

                new GridField(typeof(int), nameof(ISequenceNumber.SequenceNumber), sequenceNumberField, true, ColumnSortOrder.Ascending, false),
            };
            return displayFields;
        }

        /// <summary>
        /// Requests images for the single name given; OnGetUnboundImage picks image keys for
        /// location nodes by their level name.
        /// </summary>
        private List<KeyValuePair<string, Image>> GetImages()
        {
            return ImageService.GetImageList(new[] { "DocumentTypical" });
        }

        /// <summary>
        /// Hooks the tree's events to this controller: template deletion through the button editor,
        /// editor read-only checks, drop acceptance and linking, unlinking, new levels, focus
        /// changes and node images.
        /// </summary>
        private void SetTreeDelegates(NewLevelTreeUC documentLocationsUC)
        {
            SetDelegates(documentLocationsUC);
            documentLocationsUC.TreeController.DoButtonEditOnClickEvent += DoDeleteTemplate;
            documentLocationsUC.BeforeShowingTreeEditor += DoBeforeShowingTreeEditor;
            documentLocationsUC.OnAcceptSources += documentLocationsUC_OnAcceptSources;
            documentLocationsUC.OnLinkSources += documentLocationsUC_OnLinkSources;
            documentLocationsUC.UnlinkTreeObjects += DoUnlinkTreeObjects;
            documentLocationsUC.OnCreateNewLevel += DoCreateNewLevel;
            documentLocationsUC.TreeListFocusedNodeChanged += OnTreeListFocusedNodeChanged;
            documentLocationsUC.OnGetUnboundImage += OnGetUnboundImage;
        }

        /// <summary>
        /// A location node gets the image key named after its level position cast to LocationLevel;
        /// any other node keeps its default image.
        /// </summary>
        private static void OnGetUnboundImage(object sender, UnboundImageEventArgs e)
        {
            if (!(e.NodeData is DocumentLocation location))
            {
                return;
            }

            LocationLevel locationLevel = (LocationLevel)location.LevelPosition;
            e.ImageKey = locationLevel.ToString();
        }

        /// <summary>
        /// Name and Description stay editable on locations but are read-only on typical nodes;
        /// other columns are left as they are.
        /// </summary>
        private static void DoBeforeShowingTreeEditor(object sender, BeforeShowingTreeEditorEventArgs e)
        {
            if (e.Column.FieldName == nameof(NewLevelTree.Name) || e.Column.FieldName == nameof(NewLevelTree.Description))
            {
                e.ReadOnly = e.NodeData is DocumentTypical;
            }
        }

        /// <summary>
        /// Unlinks the template only from the first selected item, taken as a DocumentLocation,
        /// then refreshes the selection; with nothing selected it does nothing.
        /// </summary>
        private void DoDeleteTemplate(object sender, ButtonPressedEventArgs e)
        {
            var selectedDocumentLocations = fDocumentLocationsUC.GetSelectedItems();

            if (selectedDocumentLocations.Any() == false)
            {
                return;
            }

            BusinessServices.DocumentLocation.UnlinkTemplateFromDocument(fDocumentDesignForm.Document, selectedDocumentLocations[0] as DocumentLocation);
            fDocumentLocationsUC.RefreshSelection();
        }


        /// <summary>
        /// Turns a drop position in the tree into an owner and a sequence number, then links
        /// through LinkToDocument. A null source list returns an empty list. A drop on anything
        /// that is not a DocumentLevel, such as empty space, appends after the document's top-level
        /// levels.
        /// </summary>
        private IList<ILinked> documentLocationsUC_OnLinkSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
        {

            if (sources == null)
            {
                return new List<ILinked>();
            }

            // Append position used when the target is not a level; with 5 top-level levels the
            // sources go in at 5.
            int sequenceNumber = fDocument.DocumentLevels.Count;
            ILinkedOwner owner = null;

            if (!(target is DocumentLevel documentLevel))
            {
                return LinkToDocument(fDocument, sources, sequenceNumber);
            }

            switch (dragInsertPosition)
            {
                // Before keeps the target's own sequence number and After uses the next one. For a
                // target at 3, Before links at 3 and After links at 4.
                case DragInsertPosition.After:
                    owner = documentLevel.DocumentLocation;
                    sequenceNumber = documentLevel.SequenceNumber + 1;
                    break;
                // Puts the sources first under the target. The as-cast gives null for a typical
                // target, so the fallback below puts them at position 0 of the document.
                case DragInsertPosition.AsChild:
                    owner = documentLevel as DocumentLocation;
                    sequenceNumber = 0;
                    break;
                case DragInsertPosition.Before:
                    owner = documentLevel.DocumentLocation;
                    sequenceNumber = documentLevel.SequenceNumber;
                    break;
            }

            // Any null owner falls back to the document itself, keeping the sequence number chosen
            // above.
            return LinkToDocument(owner ?? fDocument, sources, sequenceNumber);
        }

        /// <summary>
        /// Decides whether a drop into the tree is allowed. A null or empty source list is refused,
        /// and a drop with no target asks whether the document accepts the sources. A template
        /// document is allowed only as a child, and only the first source is checked. A typical
        /// target is swapped for its owner, and dropping as a child of a typical is refused.
        /// </summary>
        private bool documentLocationsUC_OnAcceptSources(ILinked target, List<ILinked> sources, DragInsertPosition dragInsertPosition)
        {
            if (sources?.FirstOrDefault() == null)
            {
                return false;
            }

            if (target == null)
            {
                return BusinessServices.Linker.Accepts(fDocument, sources);
            }

            if (sources.FirstOrDefault() is TemplateDocument)
            {
                return dragInsertPosition == DragInsertPosition.AsChild
                    && BusinessServices.Linker.Accepts(target as ILinkedOwner, sources[0]);
            }

            if (target is DocumentTypical)
            {
                if (dragInsertPosition == DragInsertPosition.AsChild)
                {
                    return false;
                }
                target = target.GetOwner() as ILinked;
            }
            // For a typical target this checks the owner that will actually receive the sources,
            // in the same way as the Before and After cases in documentLocationsUC_OnLinkSources.
            return BusinessServices.Linker.Accepts(target as ILinkedOwner, sources);
        }

        /// <summary>
        /// Unlink handler shared by the tree and RemoveUnConfiguredDocumentTypicals. The save and
        /// the grid reload sit in finally, so they run even when unlinking throws, and the
        /// exception still propagates afterwards.
        /// </summary>
        private void DoUnlinkTreeObjects(List<IType> treeObjects)
        {
            if (!treeObjects.Any())
            {
                return;
            }

            try
            {
                DialogProgress.ShowForm(fDocumentDesignForm, WaitAction.Deleting);
                BusinessServices.DocumentLocation.UnlinkFromDocument(
                    fDocumentDesignForm.Document, treeObjects.OfType<ILinked>().ToList(),
                    UpdateMessage);
            }
            finally
            {
                DialogProgress.SetText(WaitAction.Saving);

                Save(fDocument);
                RefreshAllTypicalViews(fDocument);

                DialogProgress.CloseForm();
            }

        }

        /// <summary>
        /// Stores the owner and position in fTargetLevel and fTargetSequenceNumber, then creates a
        /// location in an isolated unit of work and shows the multiply dialog. Only a confirmed
        /// dialog commits the isolated changes and returns the parent-session copy of the first
        /// location in e.NewLevel.
        /// </summary>
        private void DoCreateNewLevel(object sender, CreateNewLevelEventArgs e)
        {
            var target = e.Target as ILinked;
            // The tree's expansion is captured here only for a root-level create; the finally
            // block below calls LoadState on every path after the unit of work is opened.
            if (target == null)
            {
                SetTreeListHelper();
                fTreeListHelper.SaveState();
            }

            if (target is DocumentLevel documentLevel)
            {
                // After a level: the new location becomes a sibling right after it under the same
                // parent; a level at 2 gives 3.
                if (e.InsertPosition == InsertPosition.After)
                {
                    fTargetLevel = documentLevel.DocumentLocation;
                    fTargetSequenceNumber = documentLevel.SequenceNumber + 1;
                }
                else if (documentLevel is DocumentTypical)
                {
                    return;
                }
                else
                {
                    // Child of a location: appended after its existing children, so 4 children
                    // give 4. When the level is not a DocumentLocation the number is null, and
                    // CreateDocumentLocation works it out itself.
                    fTargetLevel = documentLevel;
                    fTargetSequenceNumber = (fTargetLevel as DocumentLocation)?.DocumentLevels.Count;
                }
            }
            else
            {
                // No level target: the new location goes at the end of the document.
                fTargetLevel = null;
                fTargetSequenceNumber = null;
            }


            try
            {
                // The nested unit of work is kept in a field because CreateDocumentLocation and
                // the dialog's DoSetValuesLocations both create objects in it.
                using (fNestedUnitOfWork = BusinessServices.Data.CreateIsolatedUnitOfWork())
                {
                    DocumentLocation newLocation = CreateDocumentLocation();
                    if (newLocation == null)
                    {
                        // Creation produced nothing, so the isolated changes are cancelled and no
                        // level is returned.
                        BusinessServices.Data.CancelIsolatedChanges();
                        return;
                    }
                    newLocation.Name = LOCATION;

                    // Cancelling the dialog skips the commit and leaves e.NewLevel unset.
                    if (HasAddedManualDocumentLocations(newLocation))
                    {
                        BusinessServices.Data.CommitIsolatedChanges(fNestedUnitOfWork, true);
                        // GetParentObject maps the object from the nested session to its
                        // counterpart in the parent session, which is the one the tree works with.
                        e.NewLevel = fNestedUnitOfWork.GetParentObject(newLocation);
                    }
                }
            }
            finally
            {
                // Runs after the using block on every path, including a cancelled dialog;
                // DoSaveAll then persists whatever was committed.
                fTreeListHelper.LoadState();
                fNestedUnitOfWork = null;
                DoSaveAll();
            }

        }

        /// <summary>
        /// Must only run while fNestedUnitOfWork is set. The owner is resolved inside that unit of
        /// work: the document when fTargetLevel is null, otherwise the target taken as a
        /// DocumentLocation. The sequence number is fTargetSequenceNumber, or the owner's level
        /// count when that has no value.
        /// </summary>
        private DocumentLocation CreateDocumentLocation()
        {
            int sequenceNumber;
            ILinkedOwner docOrLocation;
            if (fTargetLevel == null)
            {
                docOrLocation = fNestedUnitOfWork.GetNestedObject(fDocument);
            }
            else
            {
                docOrLocation = fNestedUnitOfWork.GetNestedObject(fTargetLevel as DocumentLocation);
            }

            if (!fTargetSequenceNumber.HasValue)
            {
                // Append position taken from the owner's level count; with 5 levels the new
                // location gets 5.
                sequenceNumber = ((Document)docOrLocation).DocumentLevels.Count;
            }
            else
            {
                sequenceNumber = fTargetSequenceNumber.Value;

            }

            return BusinessServices.DocumentLocation.CreateDocumentLocation(
                fNestedUnitOfWork, docOrLocation, sequenceNumber);
        }

        /// <summary>
        /// Shows the multiply dialog seeded with the new location, allowing 1 to 20 locations;
        /// DoSetValuesLocations adds or removes locations as the count changes. Returns true only
        /// for OK, and the dialog field is cleared in finally even if showing throws.
        /// </summary>
        private bool HasAddedManualDocumentLocations(DocumentLocation documentLocation)
        {
            try
            {
                var bindingCollection = new List<DocumentLocation> { documentLocation };
                var displayFieldsMultiply = GetDisplayFieldsMultiplyLocation();

                using (fMultiplyLocationForm = new MultiplyObjectTypeForm(Utils.TmForms.MultiplyDocumentLocationsForm, bindingCollection,
                            displayFieldsMultiply, GuiView.Occasional, 1, false))
                {
                    fMultiplyLocationForm.MinimumAmount = 1;
                    fMultiplyLocationForm.MaximumAmount = 20;
                    fMultiplyLocationForm.OnSetValues += DoSetValuesLocations;

                    return (fMultiplyLocationForm.ShowDialog() == DialogResult.OK);
                }
            }
            finally
            {
                fMultiplyLocationForm = null;
            }
        }

        /// <summary>
        /// Columns of the multiply dialog: the location's name and description.
        /// </summary>
        private List<GridField> GetDisplayFieldsMultiplyLocation()
        {
            string nameCaption = Resources.GetString("Gridheader_Name");
            string descriptionCaption = Resources.GetString("Gridheader_Description");

            var nameField = new GridField(typeof(string), nameof(DocumentLocation.Name), nameCaption, false, ColumnSortOrder.None, true, false);

            GridField descriptionField = new GridField(typeof(string), nameof(DocumentLocation.Description),
                descriptionCaption, false);

            return new List<GridField> { nameField, descriptionField };
        }

        /// <summary>
        /// Resizes the location list to the count chosen in the dialog. Shrinking from 3 to 1
        /// removes index 2 and then index 1 and unlinks both. Growing from 1 to 3 creates "Location
        /// (1)" and "Location (2)" in the nested unit of work. Errors go to the exception handler,
        /// and the dialog's layout is always resumed.
        /// </summary>
        private void DoSetValuesLocations(object sender, MultiplyObjectSetValuesEventArgs e)
        {
            var locationCollection = e.OriginalCollection as List<DocumentLocation>;
            int baseCount = locationCollection.Count;

            try
            {
                fMultiplyLocationForm.SuspendLayout();

                if (baseCount > e.Count)
                {
                    var toDelete = new List<FentavexBase>(baseCount - e.Count);
                    // Walks down from the last index so that RemoveAt never shifts an item that is
                    // still to be visited.
                    for (int i = baseCount - 1; i >= e.Count; i--)
                    {
                        toDelete.Add(locationCollection?[i]);
                        locationCollection?.RemoveAt(i);
                    }
                    DoUnLinkLocations(toDelete);
                }
                else
                {
                    // Adding extra
                    for (int i = baseCount; i < e.Count; i++)
                    {
                        // Each extra location reuses the same fTargetLevel and
                        // fTargetSequenceNumber as the first one, so it is created at the same
                        // owner and position.
                        DocumentLocation location = CreateDocumentLocation();
                        location.Name = "Location (" + i.ToString() + ")";
                        locationCollection?.Add(location);
                    }
                }

                fMultiplyLocationForm.RefreshData(locationCollection);
            }
            catch (Exception exception)
            {
                TmExceptionHandler.ManageException(exception);
            }
            finally
            {
                fMultiplyLocationForm.ResumeLayout();
            }
        }

        /// <summary>
        /// Unlinks each location from its own owner, whether that owner is the document or a parent
        /// location.
        /// </summary>
        private void DoUnLinkLocations(IEnumerable<FentavexBase> collectionToUnlink)
        {
            foreach (DocumentLocation location in collectionToUnlink)
            {
                ILinkedOwner docOrLocation = location.GetOwner();
                BusinessServices.Linker.UnLink(docOrLocation, location);
            }
        }

        /// <summary>
        /// Links sources into the rich-edit document under the given owner. When the first source
        /// is a TemplateDocument, only that template is linked, the owner is taken as a
        /// DocumentLocation and sequenceNumber is not used. Otherwise all sources are linked at
        /// sequenceNumber with progress messages. The finally block reattaches the variable
        /// handler, refreshes variables, saves and reloads the typical grid even when linking
        /// throws.
        /// </summary>
        private IList<ILinked> LinkToDocument(ILinkedOwner owner, IList<ILinked> sources, int sequenceNumber)
        {
            try
            {
                DialogProgress.ShowForm(fDocumentDesignForm, WaitAction.ExportDocument);

                // Disable auto restore of user document variables
                fDocumentDesignForm.OnCalculateDocumentVariable -= designForm_OnCalculateDocumentVariable;

                if (sources.FirstOrDefault() is TemplateDocument templateDocument)
                {
                    return BusinessServices.DocumentLocation.LinkToDocument(
                            fDocumentDesignForm.Document, owner as DocumentLocation,
                            sources[0] as TemplateDocument);

                }

                return BusinessServices.DocumentLocation.LinkToDocument(
                    fDocumentDesignForm.Document, owner, sources, sequenceNumber, UpdateMessage);
            }
            finally
            {
                fDocumentDesignForm.OnCalculateDocumentVariable += designForm_OnCalculateDocumentVariable;
                DialogProgress.SetText(WaitAction.Saving);
                // Passes false, so fCachedFields is not cleared before the variables are
                // refreshed.
                RefreshDocumentVariable(false);
                Save(fDocument);
                RefreshAllTypicalViews(fDocument);

                DialogProgress.CloseForm();
            }
        }

        /// <summary>
        /// Selects, in the rich-edit text, the bookmarked range of the focused level; non-level
        /// nodes are ignored. RefreshAllTypicalViews detaches this handler while the grid reloads.
        /// </summary>
        private void OnTreeListFocusedNodeChanged(object sender, IType nodeItem)
        {
            if (!(nodeItem is DocumentLevel documentLevel))
            {
                return;
            }

            Bookmark bookmark = BusinessServices.DocumentUtil.GetBookmarkFromDocumentLevel<DevExpress.XtraRichEdit.API.Native.Document, Bookmark>(fDocumentDesignForm.Document, documentLevel);
            fDocumentDesignForm.SelectDocumentTypicalByBookmark(bookmark);
        }

        /// <summary>
        /// Builds the draggable grid of undivided typicals and hooks its divide command and default
        /// sort to this controller.
        /// </summary>
        private DocumentDesignTypicalDocumentUC GetTypicalDocumentView(Document document)
        {
            var collection = GetTypicalDocuments(document);
            var displayFields = GetTypicalDocumentDisplayFields();

            var documentTypicalsUC = new DocumentDesignTypicalDocumentUC(GuiView.Occasional, DragDropMode.Draggable);
            SetTags(documentTypicalsUC, Position.Divisible);
            SetDelegates(documentTypicalsUC);

            documentTypicalsUC.GridController.Configure(collection, displayFields);

            documentTypicalsUC.Caption = Resources.GetString("Caption_ProjectDocumentTypicals");
            documentTypicalsUC.OnDivide += OnDivide;
            documentTypicalsUC.OnGetDefaultSorting += DoGetDefaultSorting;

            return documentTypicalsUC;
        }

        /// <summary>
        /// The project's undivided typicals that match the document's filter string, in document
        /// order; used for the first load and for every reload.
        /// </summary>
        private IEnumerable<ISelectionTypicalDocument> GetTypicalDocuments(IDocument document)
        {
            return BusinessServices.Document.GetFilteredProjectUnDividedDocumentTypicals(
                document, document.FilterString).OrderSelectionDocuments();
        }

        private void DoGetDefaultSorting(object sender, SortingEventArgs e)
        {
            var documentTypicals = e.Collection as IEnumerable<ISelectionTypicalDocument>;
            // The default sort replaces the grid collection with the same typicals in document order.
            e.Collection = documentTypicals.OrderSelectionDocuments();
        }

        /// <summary>
        /// Adds the given typicals to the document through DivideTypicals, with the variable
        /// handler detached, tree sorting suspended and the tree's expansion saved. After success
        /// the data is committed and the typical count is sent as an analytics value. The finally
        /// block restores and refreshes the tree, reattaches the handler, refreshes variables,
        /// saves and reloads the grid even when dividing throws.
        /// </summary>
        private void OnDivide(IList<ILinked> collection)
        {
            SetTreeListHelper();

            try
            {
                fDocumentDesignForm.OnCalculateDocumentVariable -= designForm_OnCalculateDocumentVariable;

                DialogProgress.ShowForm(WaitAction.Dividing);
                // BeginSort here is paired with the EndSort in finally, so a throw between them
                // still ends the sort.
                fDocumentLocationsUC.DbTreeList.BeginSort();
                fTreeListHelper.SaveState();
                BusinessServices.DocumentLocation.DivideTypicals(
                    fDocumentDesignForm.Document, fDocument, collection, UpdateMessage);

                BusinessServices.Data.CommitAll();
                // Sends the number of typicals divided; dividing 12 typicals sends 12.
                SendAnalyticsEvent(collection.Count);

            }
            finally
            {
                fTreeListHelper.LoadState();
                fDocumentLocationsUC.DbTreeList.EndSort();
                fDocumentLocationsUC.DbTreeList.RefreshDataSource();

                fDocumentDesignForm.OnCalculateDocumentVariable += designForm_OnCalculateDocumentVariable;

                DialogProgress.SetText(WaitAction.Saving);
                RefreshDocumentVariable(false);
                Save(fDocument);
                RefreshAllTypicalViews(fDocument);

                DialogProgress.CloseForm();
            }
        }

        private void SendAnalyticsEvent(int count)
        {
            AnalyticsFactory.ClientAnalytics.SendEvent("Document", "Divide", count);
        }

        /// <summary>
        /// Sets the helper to remember only expanded nodes of the location tree; it has to run
        /// before SaveState so the state is taken from that tree.
        /// </summary>
        private void SetTreeListHelper()
        {
            fTreeListHelper.SetTreeListHelperSaveStateType(fDocumentLocationsUC.DbTreeList,
                TreeListSaveStateType.ExpandedNodesOnly);
        }

        /// <summary>
        /// Columns of the undivided-typical grid, with field names taken from lambda paths over
        /// ISelectionTypicalDocument; the product full-path and tag path columns start hidden.
        /// </summary>
        private List<GridField> GetTypicalDocumentDisplayFields()
        {
            string nameField = Resources.GetString("Gridheader_DocumentTypicalName");
            string tagIdField = Resources.GetString("Gridheader_TagId");
            string moduleDocumentField = Resources.GetString("Gridheader_DocumentModule");
            string moduleFunctionField = Resources.GetString("Gridheader_ModuleFunction");
            string documentLocationField = Resources.GetString("Gridheader_DocumentLocation");
            string structureIdField = Resources.GetString("Gridheader_StructureId");
            string productIdField = Resources.GetString("Gridheader_ProductId");
            string productNameField = Resources.GetString("Gridheader_ProductName");
            string productNameExtraField = Resources.GetString("Gridheader_ProductNameExtra");
            string productFullNameAsPath = Resources.GetString("Gridheader_ProductFullNameAsPath");
            string tagCodeDescription = Resources.GetString("Gridheader_TagCodeDescription");
            string tagCodeDescriptionAsPath = Resources.GetString("Gridheader_TagCodeDescriptionAsPath");
            string panelName = Resources.GetString("Gridheader_PanelName");
            string groupField = Resources.GetString("Gridheader_Group");
            string subGroupField = Resources.GetString("Gridheader_SubGroup");
            string descriptionField = Resources.GetString("Gridheader_Description");
            string newPageField = Resources.GetString("Gridheader_NewPage");

            var displayFields = new List<GridField>();
            displayFields.Add(new GridField(typeof(string), PropertyHelper<ISelectionTypicalDocument>.GetPropertyName(x => x.Name), nameField));
            displayFields.Add(new GridField(typeof(string), PropertyHelper<ISelectionTypicalDocument>.GetPropertyName(x => x.Typical.Description), descriptionField));
            displayFields.Add(new GridField(typeof(string), PropertyHelper<ISelectionTypicalDocument>.GetPropertyName(x => x.Typical.Group), groupField));
            displayFields.Add(new GridField(typeof(string), PropertyHelper<ISelectionTypicalDocument>.GetPropertyName(x => x.Typical.SubGroup), subGroupField));
            displayFields.Add(new GridField(typeof(bool), PropertyHelper<ISelectionTypicalDocument>.GetPropertyName(x => x.NewPage), newPageField, false));

            displayFields.Add(new GridField(typeof(string), PropertyHelper<ISelectionTypicalDocument>.GetPropertyName(x => x.LocationFormatLevelDocument.Name), documentLocationField));
            displayFields.Add(new GridField(typeof(string), PropertyHelper<ISelectionTypicalDocument>.GetPropertyName(x => x.ModuleDocument.Name), moduleDocumentField));
            displayFields.Add(new GridField(typeof(string), PropertyHelper<ISelectionTypicalDocument>.GetPropertyName(x => x.ModuleDocument.Function), moduleFunctionField));
            displayFields.Add(new GridField(typeof(string), $"{PropertyHelper<ISelectionTypicalDocument>.GetPropertyName(x => x.ModuleDocument.Product.ProductStructureBase.StructureId)}", structureIdField));
            displayFields.Add(new GridField(typeof(string), $"{PropertyHelper<ISelectionTypicalDocument>.GetPropertyName(x => x.ModuleDocument.Product.Id)}", productIdField));
            displayFields.Add(new GridField(typeof(string), $"{PropertyHelper<ISelectionTypicalDocument>.GetPropertyName(x => x.ModuleDocument.Product.Name)}", productNameField));
            displayFields.Add(new GridField(typeof(string), $"{PropertyHelper<ISelectionTypicalDocument>.GetPropertyName(x => x.ModuleDocument.Product.ProductStructureBase.ProductNameExtra)}", productNameExtraField));
            displayFields.Add(new GridField(typeof(string), $"{PropertyHelper<ISelectionTypicalDocument>.GetPropertyName(x => x.ModuleDocument.Product.ProductStructureBase.ProductFullNameAsPath)}", productFullNameAsPath) { Visible = false });
            displayFields.Add(new GridField(typeof(string), $"{PropertyHelper<ISelectionTypicalDocument>.GetPropertyName(x => x.ModuleDocument.Product.ProductStructureBase.Tag.Id)}", tagIdField));
            displayFields.Add(new GridField(typeof(string), $"{PropertyHelper<ISelectionTypicalDocument>.GetPropertyName(x => x.ModuleDocument.Product.ProductStructureBase.Tag.CodeDescription)}", tagCodeDescription));
            displayFields.Add(new GridField(typeof(string), $"{PropertyHelper<ISelectionTypicalDocument>.GetPropertyName(x => x.ModuleDocument.Product.ProductStructureBase.Tag.CodeDescriptionAsPath)}", tagCodeDescriptionAsPath) { Visible = false });
            displayFields.Add(new GridField(typeof(string), $"{PropertyHelper<ISelectionTypicalDocument>.GetPropertyName(x => x.ModuleDocument.Product.Panel.Name)}", panelName));
            return displayFields;
        }

        /// <summary>
        /// Read-only, draggable grid loaded from TemplateDocumentProvider; its rows dropped into
        /// the tree go through the template branches of the accept and link handlers.
        /// </summary>
        private BaseGridUC GetTemplateDocumentView()
        {
            XPCollection<TemplateDocument> collection = TemplateDocumentProvider.GetTemplateDocuments(true);

            var displayFields = GetDocumentTemplatesDisplayFields();
            var documentTemplatesUC = new BaseGridUC(GuiView.ReadOnly, DragDropMode.Draggable, Position.Divisible);

            SetTags(documentTemplatesUC, Position.Divisible);
            SetDelegates(documentTemplatesUC);

            documentTemplatesUC.GridController.Configure(collection, displayFields);

            documentTemplatesUC.Caption = Resources.GetString("Caption_DocumentTemplates");

            return documentTemplatesUC;
        }

        private List<GridField> GetDocumentTemplatesDisplayFields()
        {
            string nameField = Resources.GetString("Gridheader_DocumentTemplate");
            string groupField = Resources.GetString("Gridheader_Group");
            string subGroupField = Resources.GetString("Gridheader_SubGroup");
            string descriptionField = Resources.GetString("Gridheader_Description");

            return new List<GridField>
            {
                new GridField(typeof(string), nameof(TemplateDocument.Name), nameField),
                new GridField(typeof(string), nameof(TemplateDocument.Group), groupField),
                new GridField(typeof(string), nameof(TemplateDocument.SubGroup), subGroupField),
                new GridField(typeof(string), nameof(TemplateDocument.Description), descriptionField)
            };
        }

        /// <summary>
        /// The viewer comes from the shared FileViewerService instance.
        /// </summary>
        private static IFileViewerUC GetDocumentViewer()
        {
            return FileViewerService.Instance.GetFileViewerUC();
        }

        /// <summary>
        /// Returns the cached value for a variable and computes it only when it is absent or when
        /// updateField is true. The first call for a variable computes and stores it; later calls
        /// with false return the stored string, and calls with true recompute and overwrite it.
        /// </summary>
        public object designForm_OnCalculateDocumentVariable(string variable, bool updateField)
        {
            if (fCachedFields.ContainsKey(variable))
            {
                if (updateField)
                {
                    fCachedFields[variable] = BusinessServices.Document.CalculateVariableData(variable);
                }
            }
            else
            {
                string value = BusinessServices.Document.CalculateVariableData(variable);
                fCachedFields.Add(variable, value);
            }

            return fCachedFields[variable];
        }

        /// <summary>
        /// Only drops whose first item is a project typical are accepted into the text; a null or
        /// empty list gives false.
        /// </summary>
        private bool designForm_OnAcceptLinkToDocument(object sender, List<ILinked> objects)
        {
            return (objects?.FirstOrDefault()) is ISelectionTypicalDocument;
        }

        /// <summary>
        /// Places text drops by the bookmark around the caret. A location bookmark puts the objects
        /// first under that location. A typical bookmark puts them right after that typical in its
        /// location, so a typical at 2 gives 3. With no bookmark they go at the end of the
        /// document. Any other level, or a null owner, falls back to the document.
        /// </summary>
        private void designForm_OnLinkToDocument(DocumentPosition position, List<ILinked> objects)
        {
            Bookmark bookmark = GetBookMarkByCaretPosition();
            ILinkedOwner owner = null;
            int sequenceNumber = 0;

            if (bookmark != null)
            {
                IDocumentLevel documentLevel = BusinessServices.DocumentUtil.GetDocumentLevelFromBookmark(fDocument, bookmark);
                switch (documentLevel)
                {
                    case DocumentLocation documentLocation:
                        owner = documentLocation;
                        break;
                    case DocumentTypical _:
                        owner = documentLevel.DocumentLocation;
                        sequenceNumber = documentLevel.SequenceNumber + 1;
                        break;
                }
            }
            else
            {
                owner = fDocument;
                sequenceNumber = fDocument.DocumentLevels.Count;
            }

            if (owner == null)
            {
                owner = fDocument;
            }

            // Linking errors go to the exception handler instead of back to the form, and the
            // tree's data source is refreshed only when linking succeeded.
            try
            {
                LinkToDocument(owner, objects, sequenceNumber);
                fDocumentLocationsUC.DbTreeList.RefreshDataSource();
            }
            catch (Exception exception)
            {
                TmExceptionHandler.ManageException(exception);
            }
        }

        /// <summary>
        /// Forced refresh requested by the form: the cache is cleared so each variable is
        /// calculated again, all under a progress form.
        /// </summary>
        private void designForm_OnRefreshDocumentVariable()
        {
            try
            {
                DialogProgress.ShowForm(fDocumentDesignForm, WaitAction.RefreshFields);
                UpdateMessage(Resources.GetString("Action_UpdatingDocumentVariable"));
                RefreshDocumentVariable(true);
            }
            finally
            {
                DialogProgress.CloseForm();
            }
        }

        private void RefreshDocumentVariable(bool clearCachedFields)
        {
            // Clear any cached data		
            if (clearCachedFields)
            {
                fCachedFields.Clear();
            }

            BusinessServices.Document.RefreshAllDocumentVariable(fDocumentDesignForm.Document);
        }

        /// <summary>
        /// Stops when the process controller does not allow SettingSaving; otherwise it claims a
        /// team-work activity for the export and releases it even if saving throws.
        /// </summary>
        private void designForm_OnSave(DevExpress.XtraRichEdit.API.Native.Document document)
        {
            var processController = ServiceLocator.Get<IProcessController>();
            if (!processController.IsAllowedToContinue(Processes.SettingSaving))
            {
                return;
            }

            var tService = ServiceLocator.Get<IGuiTeamWorkService>();

            try
            {
                tService.ClaimActivity(TeamActivityStatus.SavingLayout);
                SaveDocument(document);
            }
            finally
            {
                tService.ReleaseClaimedActivity();
            }
        }

        /// <summary>
        /// Asks for a path using the form's filter, the last export folder and the form text as
        /// file name; cancelling does nothing. After a successful export an analytics event is sent
        /// and the file is opened.
        /// </summary>
        private void SaveDocument(DevExpress.XtraRichEdit.API.Native.Document document)
        {
            SaveFileDialog dialog = new SaveFileDialog
            {
                Filter = fDocumentDesignForm.DocumentSaveFilter,
                InitialDirectory = fDocumentDesignForm.DocumentSaveDirectory,
                FileName = fDocumentDesignForm.Text
            };

            if (dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string path = dialog.FileName;
            ExportFileTypes exportFileType = GetExportFileType(path);
            if (exportFileType == ExportFileTypes.Invalid)
            {
                ShowMessageBox(Resources.GetString("Error_Invalid_FileType"));
                return;
            }

            try
            {
                DialogProgress.ShowForm(fDocumentDesignForm, WaitAction.Saving);
                BusinessServices.DocumentLocation.ExportDocument(document, exportFileType, path, UpdateMessage);
            }
            finally
            {
                // Runs even when the export throws, so the chosen folder is remembered either way.
                SaveDocumentSettings(path);
                DialogProgress.CloseForm();
            }

            AnalyticsFactory.ClientAnalytics.SendEvent("Document", "Save");

            FileHelper.OpenFile(path);
        }

        /// <summary>
        /// Saves the document before passing the closing event to OnDocumentClosing subscribers.
        /// </summary>
        private void designForm_OnClosingDocument(object sender, FormClosingEventArgs e)
        {
            Save(fDocument);
            OnDocumentClosing?.Invoke(sender, e);
        }

        /// <summary>
        /// Stores the folder on the form and in the user setting that GetDocumentOutputPath reads;
        /// both use the same key spelling, which must stay the same in the two places.
        /// </summary>
        private void SaveDocumentSettings(string path)
        {
            string directory = Path.GetDirectoryName(path);
            fDocumentDesignForm.DocumentSaveDirectory = directory;
            BusinessServices.UserSetting.SetUserSetting("SelectedDocumentOutputhPath", directory);
            DoSaveAll();
        }

        private string GetDocumentOutputPath()
        {
            return BusinessServices.UserSetting.GetUserSetting("SelectedDocumentOutputhPath");
        }

        /// <summary>
        /// Path.GetExtension keeps the dot, so "report.pdf" gives ".pdf" and then "pdf". A name
        /// with no extension gives an empty string, which fails to parse and returns Invalid. This
        /// Enum.TryParse overload is case-sensitive.
        /// </summary>
        private ExportFileTypes GetExportFileType(string fileName)
        {
            string extensionName = Path.GetExtension(fileName);
            extensionName = extensionName.IsNullOrEmpty() ? string.Empty : extensionName.Substring(1);

            if (!Enum.TryParse(extensionName, out ExportFileTypes result))
            {
                return ExportFileTypes.Invalid;
            }

            return result;
        }

        private void ShowMessageBox(string message)
        {
            FormDialog.ShowWarningDialog(message);
        }

        /// <summary>
        /// Progress callback passed to business-service calls so they can update the progress text.
        /// </summary>
        private void UpdateMessage(string message)
        {
            DialogProgress.SetText(message);
        }

        /// <summary>
        /// When a grid row is focused, a project typical is shown in the viewer directly and a
        /// template document shows its template typical; other entities are ignored.
        /// </summary>
        public override void DoOnChanged(GridView gridView, IFentavexBase entity)
        {
            if (entity is ISelectionTypicalDocument typical)
            {
                SetTypicalViewerData(typical);
            }
            else if (entity is TemplateDocument templateDocument)
            {
                SetTypicalViewerData(templateDocument.TemplateTypical);
            }
        }

        /// <summary>
        /// Does nothing when the viewer has not been built or there is no typical.
        /// </summary>
        private void SetTypicalViewerData(ISelectionTypicalDocument typical)
        {
            if (fTypicalViewer != null && typical != null)
            {
                fTypicalViewer.SetData(typical.FileName, typical.Name, DataType.Document, typical.TypicalImagePath);
            }
        }

        /// <summary>
        /// Scans bookmarks in order and returns on the first match: a bookmark with a valid name
        /// whose range holds the caret, or, since &amp;&amp; binds tighter than ||, any bookmark
        /// ending exactly at the caret. A caret in the first half of the range returns the previous
        /// bookmark: with start 100 and length 40 the midpoint is 120, so a caret at 110 gives the
        /// previous bookmark and one at 125 gives this bookmark.
        /// </summary>
        private Bookmark GetBookMarkByCaretPosition()
        {
            if (fDocumentDesignForm.Document.Bookmarks.Count <= 0)
            {
                return null;
            }

            foreach (Bookmark bookmark in fDocumentDesignForm.Document.Bookmarks)
            {
                DocumentRange range = bookmark.Range;
                int caretPosition = fDocumentDesignForm.Document.CaretPosition.ToInt();
                if (BusinessServices.DocumentUtil.ValidateBookmarkName(bookmark.Name) && range.Contains(fDocumentDesignForm.Document.CaretPosition) || range.End.ToInt() == caretPosition)
                {
                    return caretPosition < (range.Length / 2) + range.Start.ToInt()
                        ? BusinessServices.DocumentUtil.GetPreviousBookmark(fDocumentDesignForm.Document, bookmark)
                        : bookmark;
                }
            }

            return null;
        }

        /// <summary>
        /// The focus handler is detached while the grid reloads and reattached in finally, so a
        /// tree focus change raised meanwhile does not reach OnTreeListFocusedNodeChanged.
        /// </summary>
        private void RefreshAllTypicalViews(IDocument document)
        {
            try
            {
                fDocumentLocationsUC.TreeListFocusedNodeChanged -= OnTreeListFocusedNodeChanged;
                RefreshTypicalDocuments(document);
            }
            finally
            {
                fDocumentLocationsUC.TreeListFocusedNodeChanged += OnTreeListFocusedNodeChanged;
            }
        }

        private void RefreshTypicalDocuments(IDocument document)
        {
            fTypicalDocuments.GridController.Reload(GetTypicalDocuments(document));
        }

        /// <summary>
        /// Writes the rich-edit content into the business document and then persists all changes;
        /// it needs the designer form to exist.
        /// </summary>
        private void Save(Document document)
        {
            BusinessServices.Document.SaveDocument(document, fDocumentDesignForm.Document);
            DoSaveAll();
        }

        /// <summary>
        /// Does nothing; data is loaded when OpenDesigner builds the views.
        /// </summary>
        protected internal override void DoReloadData()
        {
        }

        /// <summary>
        /// Disposes the form and views that are still referenced; each may be null if the designer
        /// was never opened.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                fDocumentDesignForm?.Dispose();
                fDocumentLocationsUC?.Dispose();
                fTypicalDocuments?.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
