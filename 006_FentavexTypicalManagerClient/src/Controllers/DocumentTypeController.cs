/*
 * Builds and drives a master-detail screen for document types. A left grid lists document types,
 * and right-side panels hold a template library, a file viewer, value-set attribute values and a
 * tabbed detail view of the linked template document's attributes and typicals. BuildForm creates
 * these controls, loads the grid with document types from the document service and hands them all
 * to DoViewChanged. DoOnChanged then pushes a focused document type's template document into each
 * detail control, or clears them. Dropping one document template on a document type links the two
 * and saves, the template column's button unlinks them, and the filter column opens an editor
 * whose items come from DocumentFilterItem values wrapped as "<name>" parameters.
 */
using DevExpress.Data;
using DevExpress.Xpo;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.Controllers.Templates.Document;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
using StringResources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public class DocumentTypeController : BaseController, MenuControl.IFormPresenter
    {
        #region Fields


        /// <summary>
        /// Each parameter list from GetParameters starts with this name, so every filter item
        /// offers "&lt;.....&gt;" as its first parameter. It is also what GetDefaultParameter
        /// returns.
        /// </summary>
        private const string TEXT = ".....";
        /// <summary>
        /// GetParameter wraps a name in these two markers, so "Currency_Reference" becomes
        /// "&lt;Currency_Reference&gt;".
        /// </summary>
        private const string PARAMETER_PREFIX = "<";
        private const string PARAMETER_SUFFIX = ">";

        /// <summary>
        /// Created only when the AttributeController property is first read, so it can still be
        /// null at disposal. That is why Dispose uses a null-conditional call.
        /// </summary>
        private IAttributeController fAttributeController;
        /// <summary>
        /// Created once in the constructor and disposed with this controller. It supplies the
        /// template library grid and the column set of the typicals tab.
        /// </summary>
        private readonly TemplateDocumentController fDocumentTemplateController;

        /// <summary>
        /// Assigned by BuildForm. DoOpenFilterEditor and DoDeleteDocumentTemplate read the focused
        /// record from it, so those handlers depend on BuildForm having run first.
        /// </summary>
        private BaseGridUC fDocumentTypesUC;
        /// <summary>
        /// These detail controls stay null until BuildForm creates them, and the Set* methods below
        /// check for null before using most of them.
        /// </summary>
        private IFileViewerUC fFileViewerUC;
        private IValueSetAttributeValuesUC fValueSetAttributeValuesUC;
        /// <summary>
        /// Stored when the value-set view is created so later refreshes go through the same
        /// controller that produced fValueSetAttributeValuesUC. SetDocumentTemplateValueSet calls
        /// it without a null check.
        /// </summary>
        private IValueSetViewerController fValueSetController;
        private BaseGridUC fTemplateDocumentAttributeUC;
        private BaseGridUC fTemplateDocumentTypicalUC;


        #endregion

        #region Constructor

        public DocumentTypeController(GuiView view)
            : base(view)
        {
            fDocumentTemplateController = new TemplateDocumentController();
        }

        public DocumentTypeController()
            : this(GuiView.Default)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Lazily creates the attribute controller on first use and caches it in
        /// fAttributeController.
        /// </summary>
        internal IAttributeController AttributeController => fAttributeController ?? (fAttributeController = new AttributeController());

        #endregion

        #region Construct Crosstabs
        /// <summary>
        /// Each call creates new controls and reassigns the fields, and ReloadData calls it too.
        /// The detail controls are created before the main grid is loaded, so they exist when
        /// DoViewChanged wires the layout.
        /// </summary>
        public void BuildForm()
        {
            var DocumentTypes = BusinessServices.Document.GetDocumentTypes();


            var displayFieldsDocumentTypes = GetDisplayFieldsDocumentTypes();


            fDocumentTypesUC = GetDocumentTypesUC();

            BaseUC LibraryDetailTemplateDocument = GetLibraryDataView();

            SetTags(LibraryDetailTemplateDocument, Position.Right);

            fFileViewerUC = GetTypicalViewer();

            SetTags(fFileViewerUC, Position.Right);

            fValueSetAttributeValuesUC = GetValueSetAttributeValuesView();

            SetTags(fValueSetAttributeValuesUC, Position.Right);

            TabViewUC Details_TemplateDocument = GetTemplateDetailsView();

            fDocumentTypesUC.GridController.Configure(DocumentTypes, displayFieldsDocumentTypes);

            DoViewChanged(fDocumentTypesUC, LibraryDetailTemplateDocument, Details_TemplateDocument, fFileViewerUC, fValueSetAttributeValuesUC);
        }

        /// <summary>
        /// Returns a single Name column with header "Type", sorted ascending.
        /// </summary>
        internal List<GridField> GetFieldsDocumentTypesViewLibrary()
        {
            string userFriendlyHeader = Resources.Gridheader_Type;

            return new List<GridField>()
            {
                new GridField
                (
                    typeof(String),
                    nameof(ILibraryCategoryModelLibrarie.Name),
                    userFriendlyHeader,
                    true,
                    ColumnSortOrder.Ascending,
                    true
                )
            };
        }

        /// <summary>
        /// Fetches the value-set controller from the service locator, keeps it in
        /// fValueSetController, and asks it for its attribute-values view.
        /// </summary>
        private IValueSetAttributeValuesUC GetValueSetAttributeValuesView()
        {
            fValueSetController = ServiceLocator.Get<IValueSetViewerController>();
            return fValueSetController.GetValueSetAttributeValuesView();
        }

        private static IFileViewerUC GetTypicalViewer()
        {
            return ServiceLocator.Get<IFileViewerService>().GetFileViewerUC();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// A button press in the grid's button-edit column goes to DoDeleteDocumentTemplate.
        /// Find-references requests go to the shared ReferenceController instance.
        /// </summary>
        private void SubscribeToEvents(BaseGridUC contentUC)
        {
            contentUC.GridController.DoButtonEditOnClickEvent += DoDeleteDocumentTemplate;
            contentUC.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;
        }
        /// <summary>
        /// Builds four columns: the document type name sorted ascending, and the linked template's
        /// name as a link label with a button that triggers the unlink. The filter string is shown
        /// read-only, and its button opens DoOpenFilterEditor. The last column is the Enabled flag.
        /// </summary>
        private List<GridField> GetDisplayFieldsDocumentTypes()
        {
            var displayFieldsDocumentTypes = new List<GridField>();

            displayFieldsDocumentTypes.Add(new GridField(typeof(String), ReflectionUtils.GetPropertyPath<IDocumentType>(x => x.Name), StringResources.Gridheader_DocumentType, false, ColumnSortOrder.Ascending, true, false));

            displayFieldsDocumentTypes.Add(new GridField(typeof(String), ReflectionUtils.GetPropertyPath<DocumentType>(x => x.TemplateDocument.Name), StringResources.Gridheader_TemplateName, false, ColumnSortOrder.None, GridFieldDisplayFieldType.LinkLabelWithButtonEditRepository));
            displayFieldsDocumentTypes.Add(new GridField(typeof(String), ReflectionUtils.GetPropertyPath<IDocumentType>(x => x.FilterString), StringResources.Gridheader_DocumentTypicalFilter, false, ColumnSortOrder.None, GridFieldDisplayFieldType.ButtonEditRepositoryReadOnly, true)
            {
                CustomButtonEditClickEventHandler = DoOpenFilterEditor
            });

            displayFieldsDocumentTypes.Add(new GridField(typeof(Boolean), ReflectionUtils.GetPropertyPath<IDocumentType>(x => x.Enabled), StringResources.Gridheader_Enable, false));
            return displayFieldsDocumentTypes;
        }
        /// <summary>
        /// Edits the focused document type's filter in a modal FilterEditForm, seeded with the
        /// current filter and the items from GetFilterItems. Any result other than OK leaves the
        /// filter untouched.
        /// </summary>
        internal void DoOpenFilterEditor(object sender, ButtonPressedEventArgs e)
        {
            var DocumentType = fDocumentTypesUC.GetFocusedRecord<IDocumentType>();

            FilterEditForm FilterEditForm = new FilterEditForm(GetFilterItems(), DocumentType.FilterString);

            if (FilterEditForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
            {
                return;
            }

            var FilterString = FilterEditForm.FilterString;

            // Every "?" placeholder is replaced with the quoted default parameter, so "[Year] = ?"
            // becomes "[Year] = '<.....>'".
            if (FilterString.Contains("?"))
            {
                FilterString = FilterString.Replace("?", $"'{GetDefaultParameter()}'");
            }

            DocumentType.FilterString = FilterString;

            // The filter was changed on the object directly, so the row is refreshed to show the
            // new value.
            fDocumentTypesUC.RefreshCurrentRow();
        }
        

        /// <summary>
        /// Wraps the attribute and typical tabs in one tab view with a details caption, placed on
        /// the right.
        /// </summary>
        private TabViewUC GetTemplateDetailsView()
        {
            TabViewUC Details_TemplateDocument = new TabViewUC(GetDetailsTemplateDocument());

            SetTags(Details_TemplateDocument, Position.Right);
            Details_TemplateDocument.Caption = StringResources.Caption_DocumentTemplateDetails;

            return Details_TemplateDocument;
        }

        /// <summary>
        /// The main grid is created with copy drag-drop, gets the standard delegates and the event
        /// handlers, and is placed on the left.
        /// </summary>
        private BaseGridUC GetDocumentTypesUC()
        {
            var gridUC = new BaseGridUC(GuiView, DragDropMode.Copy);
            SetDelegates(gridUC);

            SubscribeToEvents(gridUC);

            SetTags(gridUC, Position.Left);

            return gridUC;
        }

        /// <summary>
        /// Builds exactly two tabs, attributes first and typicals second, each placed on the right.
        /// </summary>
        private List<TabViewUC.TabPage> GetDetailsTemplateDocument()
        {
            var Tabs = new List<TabViewUC.TabPage>(2);

            var Tab_Attributes = new TabViewUC.TabPage();

            Tab_Attributes.Name = StringResources.Caption_Attributes;
            Tab_Attributes.Control = GetTemplateDocumentAttributesData();

            SetTags(Tab_Attributes.Control, Position.Right);

            Tabs.Add(Tab_Attributes);


            var Tab_Typicals = new TabViewUC.TabPage();

            Tab_Typicals.Name = StringResources.Caption_DocumentTypicals;
            Tab_Typicals.Control = GetTemplateDocumentTypicalsData();

            SetTags(Tab_Typicals.Control, Position.Right);

            Tabs.Add(Tab_Typicals);

            return Tabs;
        }

        /// <summary>
        /// The attribute grid starts with no data and is filled by SetDocumentTemplateAttributes.
        /// Its delete, copy, export and create buttons are hidden, and focus changes in it are
        /// routed to DoOnChanged.
        /// </summary>
        private BaseUC GetTemplateDocumentAttributesData()
        {
            fTemplateDocumentAttributeUC = new BaseGridUC();
            var displayFields = AttributeController.GetDisplayFieldsAttributeDetailTabs();

            SetDelegates(fTemplateDocumentAttributeUC);
            AttributeController.SetAttributeViewDelegates(fTemplateDocumentAttributeUC);

            fTemplateDocumentAttributeUC.FocusedRowChanged += DoOnChanged;

            fTemplateDocumentAttributeUC.ShowDeletingButton = false;
            fTemplateDocumentAttributeUC.ShowCopyingButton = false;
            fTemplateDocumentAttributeUC.ShowExportExcelButton = false;
            fTemplateDocumentAttributeUC.ShowCreateNewButton = false;

            fTemplateDocumentAttributeUC.GridController.Configure(null,displayFields);

            return fTemplateDocumentAttributeUC;
        }

        /// <summary>
        /// Same hidden-button setup as the attribute grid, but it only gets the base delegates and
        /// takes its columns from the template document controller. It starts empty until
        /// SetDocumentTemplateTypical reloads it.
        /// </summary>
        private BaseUC GetTemplateDocumentTypicalsData()
        {
            fTemplateDocumentTypicalUC = new BaseGridUC();
            var displayFields = fDocumentTemplateController.GetDetailFields_Typicals_DocumentTemplate();

            fTemplateDocumentTypicalUC.ShowDeletingButton = false;
            fTemplateDocumentTypicalUC.ShowCopyingButton = false;
            fTemplateDocumentTypicalUC.ShowExportExcelButton = false;
            fTemplateDocumentTypicalUC.ShowCreateNewButton = false;

            SetBaseDelegates(fTemplateDocumentTypicalUC);

            fTemplateDocumentTypicalUC.GridController.Configure(null, displayFields);

            return fTemplateDocumentTypicalUC;
        }

        /// <summary>
        /// Builds a tab view with the library caption that hosts the template library tabs.
        /// </summary>
        private BaseUC GetLibraryDataView()
        {
            return new TabViewUC(GetTabPagesLibraryTemplateDocument())
            {
                Caption = StringResources.Caption_LibraryDetail
            };
        }

        /// <summary>
        /// Holds one tab with the template document library, shown in the library view with copy
        /// drag-drop so templates can be dragged onto document types.
        /// </summary>
        private List<TabViewUC.TabPage> GetTabPagesLibraryTemplateDocument()
        {
            var Tabs = new List<TabViewUC.TabPage>(1);

            var Templates = new TabViewUC.TabPage();

            Templates.Name = StringResources.Caption_DocumentTemplates;
            Templates.Control = fDocumentTemplateController.GetDocumentTemplateLibraryView(GuiView.Library, DragDropMode.Copy, false);

            SetDelegates((Templates.Control as BaseGridUC));

            SetTags(Templates.Control, Position.Right);

            Tabs.Add(Templates);

            return Tabs;
        }

        /// <summary>
        /// A null template reloads the grid with null, which clears it.
        /// </summary>
        private void SetDocumentTemplateAttributes(TemplateDocument templateDocument)
        {
            fTemplateDocumentAttributeUC?.GridController.Reload(templateDocument?.Attributes);
        }
        /// <summary>
        /// A template with a typical is wrapped in a one-item XPCollection on its own session, with
        /// loading disabled so only that template is shown. A template without a typical clears the
        /// grid instead.
        /// </summary>
        private void SetDocumentTemplateTypical(TemplateDocument templateDocument)
        {
            if (fTemplateDocumentTypicalUC != null && templateDocument?.TemplateTypical != null)
            {
                var Templates = new XPCollection<TemplateDocument>(templateDocument.Session, false) { templateDocument };
                fTemplateDocumentTypicalUC.GridController.Reload(Templates);

                return;
            }

            if (fTemplateDocumentTypicalUC != null && templateDocument?.TemplateTypical == null)
            {
                fTemplateDocumentTypicalUC.GridController.Reload(null);
            }
        }
        
        /// <summary>
        /// Any missing value becomes an empty string, so passing null clears the viewer rather than
        /// failing.
        /// </summary>
        private void SetDocumentTypicalInViewer(SelectionTypicalDocument selectionTypical)
        {
            fFileViewerUC?.SetData(selectionTypical?.FileName ?? String.Empty, selectionTypical?.Name ?? String.Empty, DataType.LocalFile, selectionTypical?.TypicalImagePath ?? String.Empty);
        }
        /// <summary>
        /// A non-null template refreshes the view with that template's value sets. A null template
        /// calls the overload without a template to reset the view.
        /// </summary>
        private void SetDocumentTemplateValueSet(TemplateDocument templateDocument)
        {
            if (fValueSetAttributeValuesUC != null && templateDocument != null)
            {
                fValueSetController.RefreshValueSetAttributeValuesView(fValueSetAttributeValuesUC, templateDocument);
            }
            if (templateDocument == null)
            {
                fValueSetController.RefreshValueSetAttributeValuesView(fValueSetAttributeValuesUC);
            }
        }


        #endregion

        #region IViewPresenter Members

        /// <summary>
        /// Creates the new document type through the document service. The "as" cast passes null
        /// for any other type.
        /// </summary>
        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            BusinessServices.Document.CreateDocumentType((fentavexObject as DocumentType));
        }

        /// <summary>
        /// Copies field values from the source document type into the destination. The direct cast
        /// throws if the source is not a DocumentType.
        /// </summary>
        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            ((DocumentType)source).Copy((ICopyable)destination);
        }
        /// <summary>
        /// Only one case is decided here: exactly one document template dropped on a target. In
        /// that case the drop is accepted only if the target is a document type and the linker
        /// accepts the pair. Any other drop is left to the base class.
        /// </summary>
        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            if (e.Target == null || e.XpoSources.Count != 1 || GetTMType(e.XpoSources.FirstOrDefault())!= TMObjectType.DocumentTemplate)
            {
                return base.DoAcceptsObjects(sender, e);
            }

            return this.GetTMType(e.Target) == TMObjectType.DocumentType && (BusinessServices.Linker.Accepts((e.Target as ILinkedOwner), e.XpoSources.FirstOrDefault() as ILinked));
        }

        /// <summary>
        /// Links the dropped template to the target document type under the same conditions as
        /// DoAcceptsObjects. DoSaveAll runs even when nothing was linked, and LinkedItems is then
        /// an empty list.
        /// </summary>
        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            var LinkedItems = new List<ILinked>();
            if (e.Target != null && e.XpoSources.Count == 1 && GetTMType(e.XpoSources) == TMObjectType.DocumentTemplate && this.GetTMType(e.Target) == TMObjectType.DocumentType)
            {
                LinkedItems.Add(BusinessServices.Linker.Link((e.Target as ILinkedOwner), e.XpoSources.FirstOrDefault() as ILinked));
            }

            DoSaveAll();

            e.LinkedItems = LinkedItems;
        }

        /// <summary>
        /// Rebuilds the whole form, which replaces all the controls and reloads the document types.
        /// </summary>
        protected internal override void ReloadData()
        {
            BuildForm();
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Null inputs are ignored. A document type fills every detail control from its template. A
        /// template document, such as one focused in the library, only shows its typical in the
        /// viewer and clears the other detail controls.
        /// </summary>
        public override void DoOnChanged(GridView gridView, IFentavexBase entity)
        {
            if (gridView == null || entity == null)
            {
                return;
            }

            if (entity is DocumentType documentType)
            {
                SetTemplateDocumentIndetailUCs(documentType.TemplateDocument);
            }
            else if (entity is TemplateDocument templateDocument)
            {
                SetDocumentTypicalInViewer(templateDocument.TemplateTypical);

                SetDocumentTemplateAttributes(null);
                SetDocumentTemplateValueSet(null);
                SetDocumentTemplateTypical(null);

            }
        }

        /// <summary>
        /// Feeds the template into the attributes, value-set, typicals and viewer controls, or
        /// clears all four when the document type has no template.
        /// </summary>
        private void SetTemplateDocumentIndetailUCs(TemplateDocument templateDocument)
        {
            if (templateDocument != null)
            {
                SetDocumentTemplateAttributes(templateDocument);
                SetDocumentTemplateValueSet(templateDocument);
                SetDocumentTemplateTypical(templateDocument);
                SetDocumentTypicalInViewer(templateDocument.TemplateTypical);
            }
            else
            {
                SetDocumentTypicalInViewer(null);
                SetDocumentTemplateAttributes(null);
                SetDocumentTemplateValueSet(null);
                SetDocumentTemplateTypical(null);
            }
        }

        #endregion

        /// <summary>
        /// Disposes the owned controls and controllers only when called from Dispose, not from a
        /// finalizer. The value-set view is cast to IDisposable to dispose it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                fDocumentTypesUC?.Dispose();
                fTemplateDocumentAttributeUC?.Dispose();
                fTemplateDocumentTypicalUC?.Dispose();
                fAttributeController?.Dispose();
                fDocumentTemplateController?.Dispose();
                ((IDisposable)fValueSetAttributeValuesUC)?.Dispose();
                fValueSetController?.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Does nothing when no row is focused or the row has no template. A new or copied document
        /// type that is not yet saved just drops the reference. A saved one is unlinked through the
        /// linker and saved at once.
        /// </summary>
        private void DoDeleteDocumentTemplate(object sender, ButtonPressedEventArgs e)
        {
            var DocumentType = fDocumentTypesUC.GetFocusedRecord<DocumentType>();

            if (DocumentType?.TemplateDocument == null)
            {
                return;
            }

            if (DocumentType.IsNew || DocumentType.IsCopied)
            {
                DocumentType.TemplateDocument = null;
            }
            else
            {
                BusinessServices.Linker.UnLink(DocumentType, DocumentType.TemplateDocument);
                this.DoSaveAll();
            }

            ((DevExpress.XtraEditors.ButtonEdit)sender).EditValue = null;
        }
     

        /// <summary>
        /// Maps each of nine filter items' descriptions to its two parameters. Two items with the
        /// same description would make the collection initializer throw.
        /// </summary>
        private Dictionary<string, List<string>> GetFilterItems()
        {
            return new Dictionary<string, List<string>>
            {
                {GetDescription( DocumentFilterItem.DocumentLinks),GetParameters( DocumentFilterItem.DocumentLinks) },
                { GetDescription(DocumentFilterItem.PlanningTemplate_Year),GetParameters(DocumentFilterItem.PlanningTemplate_Year)},
                { GetDescription(DocumentFilterItem.PlanningTemplate_Version),GetParameters(DocumentFilterItem.PlanningTemplate_Version)},
                { GetDescription(DocumentFilterItem.PlanningTemplate_Revision),GetParameters(DocumentFilterItem.PlanningTemplate_Revision)},
                { GetDescription(DocumentFilterItem.Currency_Reference), GetParameters(DocumentFilterItem.Currency_Reference)},
                { GetDescription(DocumentFilterItem.Currency_CompanyCode),GetParameters(DocumentFilterItem.Currency_CompanyCode)},
                { GetDescription(DocumentFilterItem.Document_ReferenceVersion),GetParameters(DocumentFilterItem.Document_ReferenceVersion)},
                { GetDescription(DocumentFilterItem.Document_ReferenceRevision),GetParameters(DocumentFilterItem.Document_ReferenceRevision)},
                { GetDescription (DocumentFilterItem.Document_ReferenceName), GetParameters(DocumentFilterItem.Document_ReferenceName)}
            };
        }

        /// <summary>
        /// Uses the enum's description extension as the display key in the filter editor.
        /// </summary>
        private string GetDescription(DocumentFilterItem documentFilterItem)
        {
            return documentFilterItem.GetDescription();
        }
        /// <summary>
        /// Index 0 is always GetParameter(TEXT), so this returns "&lt;.....&gt;" whichever enum
        /// value is passed.
        /// </summary>
        private string GetDefaultParameter()
        {
            return GetParameters(DocumentFilterItem.None)[0];
        }

        /// <summary>
        /// DocumentFilterItem.Currency_Reference gives ["&lt;.....&gt;",
        /// "&lt;Currency_Reference&gt;"].
        /// </summary>
        private List<string> GetParameters(DocumentFilterItem documentFilterItem)
        {
            return new List<string> { GetParameter(TEXT), GetParameter(documentFilterItem.ToString()) };
        }


        private string GetParameter(string name)
        {
            return $"{PARAMETER_PREFIX}{name}{PARAMETER_SUFFIX}";
        }
    }
}
