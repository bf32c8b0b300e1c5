/*
 * Builds a two-pane view of document typicals: on the left, a one-page tab control holding a grid
 * of TypicalDocument rows with TypicalVariable detail rows; on the right, a file viewer. Selecting
 * a document loads its file into the viewer, and selecting a variable highlights its name there.
 * Importing goes through a modal criteria form. Its Import event saves the chosen folder, commits
 * pending data, reads the files, lets the lazily resolved loader build new documents, then saves
 * and reloads the grid. A row's edit button sets the active document's file name in an isolated
 * unit of work. Two public methods build separate library grids from template or module document
 * collections.
 */
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
namespace Fentavex.TypicalManager.Client.Controllers
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Windows.Forms;
    using MoreLinq;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.Controllers.MenuControl;
    using System.Collections.ObjectModel;
    using Fentavex.TypicalManager.Client.Forms;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Client.Interfaces.Utils;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Services;
    using Fentavex.TypicalManager.Client.UserControls;
    using Fentavex.TypicalManager.Client.Utils;
    using Fentavex.TypicalManager.Common.UI;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;
    using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
    using DevExpress.Data;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using Fentavex.TypicalManager.Common.UI.Events;
    using DevExpress.Xpo;
    using IImportDocumentService = Fentavex.TypicalManager.Services.ITypicalDocumentLoader;
    using EMailAttachment = Fentavex.TypicalManager.Services.TypicalFile;

    /// <summary>
    /// Typical document DetailView controller with all DetailView Events and functions.
    /// </summary>
    /// <seealso cref="TypicalController&lt;TypicalDocument>" />
    /// <seealso cref="Fentavex.TypicalManager.Client.Controllers.MenuControl.IFormPresenter" />
    public class TypicalDocumentController : TypicalController<TypicalDocument>, IFormPresenter
    {
        // Extensions are matched lower-cased, so "DOCX" matches "docx"; a value passed to
        // DoValidateFileExtension must be without its dot, as these entries are.
        // Both constructors use them (the menu makes the controller with the parameterless one).
        private readonly string[] fDocumentFileTypes = { "doc", "docx", "rtf", "txt", "html", "htm", "mht", "odt", "xml", "epub" };
        /// <summary>
        /// Created in BuildForm and fed by DoOnTypicalChanged; it stays null until BuildForm has
        /// run.
        /// </summary>
        private IFileViewerUC fTypicalViewer;
        /// <summary>
        /// Set each time DoOnImportTypicals opens the dialog, so DoImportDocumentTypicals can read
        /// the chosen path and CloseImportCriteriaForm can close the form from inside its own
        /// Import event.
        /// </summary>
        private TypicalDocumentImportCriteriaForm fImportCriteriaForm;
        /// <summary>
        /// Held as Lazy so the loader is created only when CreateTypicals first reads Value, that
        /// is, on the first import rather than when the controller is built.
        /// </summary>
        private readonly Lazy<IImportDocumentService> fImportDocumentService;

        /// <summary>
        /// Initializes a new instance of the <see cref="TypicalDocumentController"/> class.
        /// </summary>
        /// <param name="importDocumentService">The import document service.</param>
        public TypicalDocumentController(Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender, Lazy<IImportDocumentService> importDocumentService) : base(gridColumnHeaderRefreshExtender)
        {
            // The Lazy wrapper is checked here, not the loader, because the loader itself does not
            // exist until first use.
            fImportDocumentService = importDocumentService.EnsureNotNull(nameof(IImportDocumentService));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="TypicalDocumentController"/> class.
        /// </summary>
        public TypicalDocumentController() : base(GuiView.Zero, ServiceLocator.Get<Lazy<IGridColumnRefreshInUseExtender>>())
        {
            // Same wiring as the other constructor, but both lazies come from the ServiceLocator
            // and the base is given GuiView.Zero.
            fImportDocumentService = ServiceLocator.Get<Lazy<IImportDocumentService>>();
        }

        #region Base Implementations

        /// <summary>
        /// Builds the form.
        /// </summary>
        public void BuildForm()
        {
            // CreateTabs runs while this list is built and assigns ImportTypicalsUC, so the lines
            // below that use ImportTypicalsUC depend on this statement coming first.
            var tabControl = new TabViewUC(new List<TabViewUC.TabPage>()
            {
                CreateTabs(),
            });
            SetTags(tabControl, Position.Left);

            // The viewer is stored in the field so that later selection changes can push data into
            // the same instance that DoViewChanged places in the right pane.
            fTypicalViewer = GetTypicalViewer();
            SetTags(fTypicalViewer, Position.Right);

            // Attaches the refresh button from the injected extender to the document grid created
            // by CreateTabs.
            GridColumnHeaderRefreshExtender.Value.AddRefreshButton(ImportTypicalsUC.Typicals);

            DoViewChanged(tabControl, fTypicalViewer);

            // Clears the selection, so no document is loaded into the viewer until the user picks
            // a row.
            ImportTypicalsUC.Typicals.SetActiveRow(null);
        }

        private TabViewUC.TabPage CreateTabs()
        {
            var documentTypicals = new TabViewUC.TabPage
            {
                Name = Resources.Caption_DocumentTypicals,
                Tag = 1
            };

            // The TypicalsUC already has its TypicalsUC events wired by ImportDocumentTypicalView.
            // The next two calls tag its inner grid and wire that grid through the grid-level
            // SetDelegates overload.
            ImportTypicalsUC = GetDocumentTypicals();
            SetTags(ImportTypicalsUC.Typicals, Position.Left);
            SetDelegates(ImportTypicalsUC.Typicals);
            documentTypicals.Control = ImportTypicalsUC;
           
            return documentTypicals;
        }

        private TypicalsUC GetDocumentTypicals()
        {
            // Gets all typical documents as an XPCollection and pairs them with the column layout
            // and the variable detail level.
            List<GridField> displayFields = GetDisplayFieldsImportTypicalDocumentView();
            return ImportDocumentTypicalView(GetAllTypicalsDocument(), displayFields);
        }

        private static XPCollection<TypicalDocument> GetAllTypicalsDocument()
        {
            IDataLastService serviceProvider = ServiceLocator.Get<IDataLastService>();
            // Also called by CreateTypicals after a successful import, so the grid is reloaded
            // from a freshly fetched collection.
            return serviceProvider.GetTypicalDocuments(false);
        }

        private TypicalsUC ImportDocumentTypicalView(XPCollection<TypicalDocument> typicalCollection, List<GridField> displayFields)
        {
            var typicalSource = typicalCollection;

            var typicalsUC = new TypicalsUC();
            // Wires the TypicalsUC-level events via the override below before Configure binds the
            // data.
            SetDelegates(typicalsUC);
            SetTags(typicalsUC.Typicals, Position.Left);
            List<DetailType> detailEntitiesType = GetTypicalVariables();
            // The detail types from GetTypicalVariables give each document row one nested level of
            // variable rows.
            typicalsUC.Configure(typicalSource, displayFields, detailEntitiesType);
            typicalsUC.Typicals.SetActiveRow(null);
            return typicalsUC;
        }


        /// <summary>
        /// Sets the controller delegates.
        /// </summary>
        /// <param name="typicalsUC">The typicals uc.</param>
        protected override void SetDelegates(TypicalsUC typicalsUC)
        {
            base.SetDelegates(typicalsUC);

            // These four handlers make up this controller's behaviour: importing, the unbound
            // FileName column, selection changes and the edit button.
            typicalsUC.OnImportTypicals += DoOnImportTypicals;
            typicalsUC.OnCustomUnboundColumnData += DoOnCustomUnboundColumnData;
            typicalsUC.OnTypicalChanged += DoOnTypicalChanged;
            typicalsUC.OnEditButtonClick += DoShowOpenFileDialog;
        }

        #endregion

        #region Import Typicals from files

        private void DoOnImportTypicals()
        {
            // The form is disposed when ShowDialog returns. It is also kept in fImportCriteriaForm
            // so the Import handler can reach it while it is still open.
            using (var selectedImportCriteriaForm = fImportCriteriaForm = new TypicalDocumentImportCriteriaForm())
            {
                fImportCriteriaForm.Import += DoImportDocumentTypicals;
                fImportCriteriaForm.OnValidateFileExtension += DoValidateFileExtension;
                // The same key is written by SaveSelectedImportPath after an import, so the dialog
                // reopens at the last folder used.
                fImportCriteriaForm.SelectedImportPath = GetUserTypicalImportPath("SelectedDocumentImportTypicalsPath");
                // The first filter entry combines all listed types; the later entries offer one
                // format each.
                fImportCriteriaForm.SetFileTypeFilter(
                        "Import files (*.docx;*.rtf;*.txt;*.html;*.htm;*.mht;*.odt;*.xml;*.epub)|*.docx;*.rtf;*.txt;*.html;*.htm;*.mht;*.odt;*.xml;*.epub|" +
                        "Word document (*.docx)|*.docx|" +
                        "Rich Text Format (*.rtf)|*.rtf|" +
                        "Text files (*.txt)|*.txt|" +
                        "HyperText Markup Language Format (*.html;*.htm)|*.html;*.htm;|" +
                        "Web Archive, single file (*.mht)|*.mht|" +
                        "OpenDocument Text (*.odt)|*.odt|" +
                        "Word XML Document (*.xml)|*.xml|" +
                        "Electronic Publication (*.epub)|*.epub");
                fImportCriteriaForm.Text = Resources.Caption_Import;
                // Blocks until the form closes. DoImportDocumentTypicals closes it after a
                // successful import.
                fImportCriteriaForm.ShowDialog();
            }
        }

        /// <summary>
        /// Supplies the value for the FileName column, which
        /// GetDisplayFieldsImportTypicalDocumentView declares as unbound. Variable detail rows and
        /// set-data requests are left untouched.
        /// </summary>
        private void DoOnCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            if (!(e.Row is TypicalDocument typicalDocument))
                return;

            if (e.Column.FieldName == nameof(typicalDocument.FileName) && e.IsGetData)
            {
                e.Value = typicalDocument.FileName;
            }
       }

        /// <summary>
        /// Matching is against the extension array after lower-casing, so "RTF" matches but ".rtf"
        /// does not; a null extension throws at ToLower.
        /// </summary>
        private bool DoValidateFileExtension(string extension) => fDocumentFileTypes.Contains(extension.ToLower());

        /// <summary>
        /// Steps run in order: the folder is saved, pending edits are committed before the loader
        /// creates new objects, the typicals are created and reported, and only then is the form
        /// closed. An exception in CreateTypicals leaves the form open.
        /// </summary>
        private void DoImportDocumentTypicals(ImportTypicalData importData)
        {
            SaveSelectedImportPath(fImportCriteriaForm.SelectedImportPath);
            BusinessServices.Data.CommitAll();
            CreateTypicals(importData);
            CloseImportCriteriaForm();
        }

        #endregion

        /// <summary>
        /// A document row loads its file, name and image path into the viewer. A variable row only
        /// highlights its name in whatever document the viewer is already showing.
        /// </summary>
        private void DoOnTypicalChanged(GridView sender, Interface.BusinessLayer.Basic.IFentavexBase fentavexObject)
        {
            if (fentavexObject is TypicalDocument typicalDocument)
            {
                fTypicalViewer?.SetData(typicalDocument.FileName, typicalDocument.Name, Interface.BusinessLayer.Enum.DataType.Document, typicalDocument.TypicalImagePath);
            }
            else if (fentavexObject is TypicalVariable typicalVariable)
            {
                fTypicalViewer.HighlightText(typicalVariable.Name);
            }
        }

        #region Edit Buttton Click

        /// <summary>
        /// Does nothing when no document row is active, because FileDialogTypical_FileOk would have
        /// no document to update.
        /// </summary>
        private void DoShowOpenFileDialog(object sender, ButtonPressedEventArgs e)
        {
            if (ImportTypicalsUC.GetActiveTypical<TypicalDocument>() == null)
                return;

            using (var fileDialogImportDocumentTypicals = new OpenFileDialog())
            {
                fileDialogImportDocumentTypicals.Multiselect = false;
                fileDialogImportDocumentTypicals.FilterIndex = 1;
                // The file name is applied in the FileOk handler, so cancelling the dialog changes
                // nothing.
                fileDialogImportDocumentTypicals.FileOk += FileDialogTypical_FileOk;
                fileDialogImportDocumentTypicals.ShowDialog();
            }
        }

        /// <summary>
        /// Re-reads the active document and edits its nested copy in an isolated unit of work, so
        /// only this change is committed. If committing throws, the isolated changes are cancelled
        /// and the message is shown as a warning.
        /// </summary>
        private void FileDialogTypical_FileOk(object sender, CancelEventArgs args)
        {
            TypicalDocument typicalDocument = GetTypicalDocument();
            using (NestedUnitOfWork unitOfWork = BusinessServices.Data.CreateIsolatedUnitOfWork())
            {
                try
                {
                    // SafeFileName holds only the name and extension; a chosen path such as
                    // C:\docs\offer.docx stores "offer.docx".
                    unitOfWork.GetNestedObject(typicalDocument).FileName = (sender as OpenFileDialog)?.SafeFileName;
                    BusinessServices.Data.CommitIsolatedChanges(true);
                }
                catch (Exception ex)
                {
                    BusinessServices.Data.CancelIsolatedChanges();
                    FormDialog.ShowWarningDialog(ex.Message);
                }
            }
            // Runs whether the commit succeeded or failed, so the same document is reselected and
            // the grid shows its current state.
            SetActiveTypicalDocument(typicalDocument);
        }

        private TypicalDocument GetTypicalDocument()
        {
            return ImportTypicalsUC.GetActiveTypical<TypicalDocument>();
        }

        private void SetActiveTypicalDocument(TypicalDocument typicalDocument)
        {
            // Pending grid edits are saved before the active row is reset, so reselecting does not
            // drop them.
            ImportTypicalsUC.Typicals.SaveModifications();
            ImportTypicalsUC.SetActiveTypical(typicalDocument);
        }


        #endregion

        private void SaveSelectedImportPath(string importPath)
        {
            BusinessServices.UserSetting.SetUserSetting("SelectedDocumentImportTypicalsPath", importPath);
        }

        private void CloseImportCriteriaForm()
        {
            fImportCriteriaForm?.Close();
        }

        private string GetUserTypicalImportPath(string userPluginImportPathSetting)
        {
            return BusinessServices.UserSetting.GetUserSetting(userPluginImportPathSetting);
        }

        private void CreateTypicals(ImportTypicalData importData)
        {
            // BeginUpdate is paired with EndUpdate in the finally block, so grid updates resume
            // even when reading the files or loading them throws.
            ImportTypicalsUC.Typicals.DetailViewBeginUpdate();
            List<TypicalDocument> newTypicals;
            try
            {
               List<EMailAttachment> files = BusinessServices.Document.ReadFiles(importData.FileNames);
                // The group, subgroup and enabled flag chosen in the criteria form are passed to
                // every new document.
                newTypicals = fImportDocumentService.Value.LoadTypicalDocuments(files, importData.Group, importData.SubGroup, importData.Enabled);
                // Saving and reloading happen only when at least one document was created. An
                // empty or null result leaves the grid as it was.
                if (newTypicals != null && newTypicals.Any())
                {
                    DoSaveAll();
                    ImportTypicalsUC.Typicals.GridController.Reload(GetAllTypicalsDocument());
                }
            }
            finally
            {
                ImportTypicalsUC.Typicals.DetailViewEndUpdate();
            }

            // Reached only when no exception was thrown. newTypicals?.Count passes null to the
            // message when the loader returned null, and 0 for an empty list.
            string infoText = Resources.Info_Imported_DocumentTypicals.With(newTypicals?.Count);
            FormDialog.ShowInformationDialog(infoText);
        }


        #region Gridview

        /// <summary>
        /// Describes a single nested level named "TypicalVariables", shown with the columns from
        /// GetDetailFieldsTypicals.
        /// </summary>
        private List<DetailType> GetTypicalVariables()
        {
            return new List<DetailType>()
            {
                new DetailType(Resources.Caption_TypicalVariables, "TypicalVariables", GetDetailFieldsTypicals())
            };
        }

        /// <summary>
        /// Variable rows are sorted ascending by Name.
        /// </summary>
        private static List<GridField> GetDetailFieldsTypicals()
        {
            return new List<GridField>()
            {
                new GridField(typeof(string), nameof(TypicalVariable.Name), Resources.Gridheader_TypicalVariable, true, ColumnSortOrder.Ascending),
                new GridField(typeof(string), nameof(TypicalVariable.Default), Resources.Gridheader_TypicalVariableValue, false),
                new GridField(typeof(string), nameof(TypicalVariable.Type), Resources.Gridheader_TypicalVariableType, true),
            };
        }

        /// <summary>
        /// FileName and UnboundInUse are declared as unbound columns. FileName gets its value from
        /// DoOnCustomUnboundColumnData; UnboundInUse is not filled by this controller's handler.
        /// </summary>
        private List<GridField> GetDisplayFieldsImportTypicalDocumentView()
        {
            var displayFields = new List<GridField>()
            {
                new GridField(typeof(string), nameof(TypicalDocument.Name), Resources.Gridheader_DocumentTypicalName, false, ColumnSortOrder.Ascending, true, false),
                new GridField(typeof(string), nameof(TypicalDocument.Description), Resources.Gridheader_Description, false),
                new GridField(typeof(string), nameof(TypicalDocument.Group), Resources.Gridheader_Group, false),
                new GridField(typeof(string), nameof(TypicalDocument.SubGroup), Resources.Gridheader_SubGroup, false),
                new GridField(typeof(UnboundColumnType), nameof(TypicalDocument.FileName), Resources.Gridheader_FileName,false, ColumnSortOrder.None,GridFieldDisplayFieldType.DeIdentified, true),
                new GridField(typeof(DateTime), nameof(TypicalDocument.FileDate), Resources.Gridheader_TypicalImportDate, true, ColumnSortOrder.None, GridFieldDisplayFieldType.Date),
                new GridField(typeof(string), nameof(TypicalDocument.UserName), Resources.Gridheader_TypicalUser, true),
                new GridField(typeof(bool), nameof(TypicalDocument.Enabled), Resources.Gridheader_Enable, false),
                new GridField(typeof(bool), nameof(TypicalDocument.IsTemplate), Resources.Gridheader_IsTemplate, false),
                new GridField(typeof(UnboundColumnType), "UnboundInUse", Resources.Gridheader_InUse, true, ColumnSortOrder.None, GridFieldDisplayFieldType.DefaultAllUsers, true)
            };

            return displayFields;
        }

        #endregion

        #region Controller Functionalities

        /// <summary>
        /// The viewer comes from the registered file viewer service. BuildForm calls this once per
        /// form.
        /// </summary>
        private static IFileViewerUC GetTypicalViewer()
        {
            IFileViewerService fileViewerService = ServiceLocator.Get<IFileViewerService>();
            return fileViewerService.GetFileViewerUC();
        }

        #endregion
      
        #region Load data into Library.    

        /// <summary>
        /// Builds a library grid of template documents. It is independent of BuildForm and of the
        /// import grid's state.
        /// </summary>
        public IBaseGridUC GetLibraryDataTypicalTemplateDocument()
        {
            IDataLastService serviceProvider = ServiceLocator.Get<IDataLastService>();
            XPCollection<TypicalDocument> typicalCollection = serviceProvider.GetTypicalTemplateDocument(true);
            return ShowLibraryData(typicalCollection);
        }

        /// <summary>
        /// Like the template variant, but fed with module typical documents.
        /// </summary>
        public IBaseGridUC GetLibraryDataTypicalsDocument()
        {
            IDataLastService serviceProvider = ServiceLocator.Get<IDataLastService>();
            XPCollection<TypicalDocument> typicalCollection = serviceProvider.GetModuleTypicalsDocuments(true);
            return ShowLibraryData(typicalCollection);
        }       

        /// <summary>
        /// Shows the library data.
        /// </summary>
        /// <param name="typicalDocumentCollection">Collection of TypicalDocument.</param>
        /// <returns>The IBaseGridUC with data.</returns>
        private IBaseGridUC ShowLibraryData(XPCollection<TypicalDocument> typicalDocumentCollection)
        {
            // Each library grid gets a new BaseGridUC with item drag-drop, wired through the
            // grid-level SetDelegates before it is configured and displayed.
            List<GridField> displayFields = GetLibraryDisplayFieldsTypicalsDocument();
            IBaseGridUC baseGridUC = new BaseGridUC(GuiView.ByTypicalTypeDocument, DragDropMode.Item);

            SetDelegates(baseGridUC);
            baseGridUC.GridController.Configure(typicalDocumentCollection, displayFields);
            baseGridUC.InitDisplay();
            return baseGridUC;
        }

        private List<GridField> GetLibraryDisplayFieldsTypicalsDocument()
        {
            // Library grids show only name, group and subgroup, with Name sorted ascending.
            List<GridField> displayFields = new List<GridField>
            {
                new GridField(typeof(string), nameof(TypicalDocument.Name), Resources.Gridheader_DocumentTypicalName, true, ColumnSortOrder.Ascending),
                new GridField(typeof(string), nameof(TypicalDocument.Group), Resources.Gridheader_Group, true, ColumnSortOrder.None),
                new GridField(typeof(string), nameof(TypicalDocument.SubGroup), Resources.Gridheader_SubGroup, true, ColumnSortOrder.None)
            };
            return displayFields;
        }
        #endregion Load data into Library
        /// <summary>
        /// Reloads the data.
        /// </summary>
        /// <exception cref="NotSupportedException"></exception>
        protected internal override void ReloadData()      {              throw new NotSupportedException();        }   
    }
}
