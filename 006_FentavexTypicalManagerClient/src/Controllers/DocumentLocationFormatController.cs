/*
 * Builds and runs a docked editor for the location format of document types. The editor has four
 * parts: a tree of location levels for the selected type, a document type grid, a template library
 * tab, and a detail grid of the focused level's name and description attribute levels. Choosing a
 * DocumentType row reaches DoOnChanged, which swaps the tree to that type's format. Tree and grid
 * events create, move, link and unlink levels, templates and attributes through
 * BusinessServices.Linker, and most of these paths end in DoSaveAll. New levels are built inside
 * an isolated nested unit of work kept in fNestedUnitOfWork for the length of DoCreateNewLevel.
 * fTargetLocation and fTargetSequenceNumber carry the insertion point from the event handlers into
 * LinkDocumentLocation.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.Xpo;

using MoreLinq;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Exceptions;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.TreeView;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.TreeView;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.Controllers.Templates.Document;
using TabPage = Fentavex.TypicalManager.Client.UserControls.TabViewUC.TabPage;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class DocumentLocationFormatController : LocationFormatBaseController, MenuControl.IFormPresenter
    {
        #region Declarations

        /// <summary>
        /// Name given to the first level made by DoCreateNewLevel; extra copies added in the
        /// multiply dialog are named "Location (i)" with i their index in the list.
        /// </summary>
        private const string LOCATION = "Location";

        /// <summary>
        /// Document type grid, recreated by GetTypeView on every GetDocumentLocationFormatView call
        /// and disposed in Dispose.
        /// </summary>
        private BaseUC fTypeUC;
        private readonly DocumentTypeController fDocumentTypeController;
        /// <summary>
        /// Template library shown on the custom template tab; it is a drag source, and a template
        /// dropped on a tree level is linked in documentLocationsUC_OnLinkSources.
        /// </summary>
        private BaseUC fTemplateUC;
        /// <summary>
        /// Detail grid that SetLocationAttributes fills with the focused level's name and
        /// description level objects; it is a drag target for attributes, handled by OnDoSetLink.
        /// </summary>
        private BaseGridUC fLocationAttributeView;
        private readonly TemplateDocumentController fDocumentTemplateController;

        /// <summary>
        /// Document type whose format the tree shows; set by BuildForm and DoOnChanged, and reused
        /// by ReloadData to rebuild the same view.
        /// </summary>
        private DocumentType fSelectedDocumentType;

        /// <summary>
        /// Format of fSelectedDocumentType, refreshed by GetDocumentLocationFormatCollection; it is
        /// the owner used whenever a level goes to the top of the tree.
        /// </summary>
        private LocationFormatDocument fLocationFormatDocument;
        private NewLevelTreeUC fDocumentLocationsUC;
        /// <summary>
        /// Isolated unit of work that is non-null only while DoCreateNewLevel runs;
        /// LinkDocumentLocation dereferences it, so it may only be called inside that window, which
        /// includes DoSetValuesLocations while the dialog is open.
        /// </summary>
        private NestedUnitOfWork? fNestedUnitOfWork;
        /// <summary>
        /// Multiply dialog, held only during MultiplyLocations so that DoSetValuesLocations can
        /// suspend, refresh and resume it.
        /// </summary>
        private MultiplyObjectTypeForm fMultiplyLocationForm;
        /// <summary>
        /// Parent for the next created or dropped level; null means the top level of
        /// fLocationFormatDocument.
        /// </summary>
        private LocationFormatLevelDocument fTargetLocation;
        /// <summary>
        /// Sequence number for the next created level; null together with a null fTargetLocation
        /// means append at the end of the top level.
        /// </summary>
        private int? fTargetSequenceNumber;

        #endregion

        #region Constructors

        public DocumentLocationFormatController()
        {
            fDocumentTypeController = new DocumentTypeController();
            fDocumentTemplateController = new TemplateDocumentController();
        }

        #endregion

        #region Methods

        /// <summary>
        /// Picks the alphabetically first document type, or null when there are none, and builds
        /// the view for it; this must run before any handler here uses the view fields.
        /// </summary>
        public void BuildForm()
        {
            fSelectedDocumentType = BusinessServices.Document.GetDocumentTypes().OrderBy(x => x.Name).FirstOrDefault();
            GetDocumentLocationFormatView(fSelectedDocumentType);
        }

        /// <summary>
        /// Creates every panel anew and hands the layout to DoViewChanged. The tree takes the first
        /// column; the library view and the attribute grid are stacked in a second column; the type
        /// grid is docked on the left.
        /// </summary>
        private void GetDocumentLocationFormatView(DocumentType? selectedDocumentType)
        {
            var documentLocationFormatCollection = GetDocumentLocationFormatCollection(selectedDocumentType);
            var fields = GetFieldsDocumentLocationFormatView();

            NewLevelTreeSettings newLevelTreeSettings = new NewLevelTreeSettings()
            {
                ShowSelectOptions = true,
                NewNodeButtonCaption = "Button_Location".Translate(),
                NewChildNodeButtonCaption = "Button_SubLocation".Translate(),
                SelectCaption = "Button_Select".Translate(new object[] { "Gridheader_NewPage".Translate() }),
                DeselectCaption = "Button_Deselect".Translate(new object[] { "Gridheader_NewPage".Translate() })
            };

            fDocumentLocationsUC = new NewLevelTreeUC(newLevelTreeSettings);
            SetTags(fDocumentLocationsUC, Position.Left);
            // Sorting is switched off on the field list before it is handed to the tree in
            // Configure.
            fields.DisableSorting();
            fDocumentLocationsUC.Configure(documentLocationFormatCollection, fields, GetImages());
            fTypeUC = GetTypeView();
            SetTags(fTypeUC, Position.Top);

            var libraryView = GetLibraryDataView();

            fLocationAttributeView = GetLocationAttributeView();
            SetTags(fLocationAttributeView, Position.Top);

            // The tree overload adds the create, link, unlink, selection, focus and image handlers
            // on top of the common delegates.
            SetDelegates(fDocumentLocationsUC);

            var viewInfoDto = new ViewInfoBuilder(fDocumentLocationsUC)
                                  .AddNewColumn(libraryView)
                                  .AddBelow(fLocationAttributeView)
                                  .AddNewColumn(fTypeUC, DevExpress.XtraBars.Docking.DockingStyle.Left)
                                  .Build();
            DoViewChanged(viewInfoDto);
        }

        /// <summary>
        /// Supplies the template tab; fTemplateUC is replaced each time this runs and is tagged
        /// like the other top-positioned views.
        /// </summary>
        protected override TabPage CreateTabPageCustomTemplateDetail()
        {
            var tabPage = new TabPage() { Name = "Caption_DocumentTemplates".Translate() };
            fTemplateUC = GetTemplateView();
            tabPage.Control = fTemplateUC;
            SetTags(fTemplateUC, Position.Top);
            return tabPage;
        }

        /// <summary>
        /// Only the attribute grid is re-read; the tree and library grids are left as they are.
        /// </summary>
        protected override void RefreshViews()
        {
            fLocationAttributeView.GridView.RefreshData();
        }

        /// <summary>
        /// Returns null when the type or its format is missing. As a side effect,
        /// fLocationFormatDocument always ends up matching the given type, so later top-level links
        /// target that type's format.
        /// </summary>
        private ITreeViewCollection? GetDocumentLocationFormatCollection(DocumentType? documentType)
        {
            fLocationFormatDocument = null;
            if (documentType != null)
            {
                fLocationFormatDocument = documentType.LocationFormatDocument;
            }
            return fLocationFormatDocument != null ? TreeViewFactory.GetTreeViewCollection(TreeViewTypes.LocationFormatDocument, fLocationFormatDocument) : null;
        }

        /// <summary>
        /// Tree columns: the Template column is read-only text with a delete button handled by
        /// DoDeleteTemplate, "New page" is the bool column toggled by the select/deselect buttons,
        /// and SequenceNumber carries the ascending sort.
        /// </summary>
        private List<GridField> GetFieldsDocumentLocationFormatView()
        {
            List<GridField> fields = new List<GridField>
            {
                new GridField(typeof(string), "Name", "Gridheader_Name".Translate(), false),
                new GridField(typeof(string), "Description", "Gridheader_Description".Translate(), false),
                new GridField(typeof(string), "Template", "Gridheader_TemplateName".Translate(), false, ColumnSortOrder.None, GridFieldDisplayFieldType.ReadOnlyTextBox), 
                new GridField(typeof(bool), "New page", "Gridheader_NewPage".Translate(), false, ColumnSortOrder.None, GridFieldDisplayFieldType.Text, true),
                new GridField(typeof(int), "SequenceNumber", "Gridheader_SequenceNumber".Translate(), true, ColumnSortOrder.Ascending, false, false)
            };
            return fields;
        }

        /// <summary>
        /// Lists every document type with the document type controller's library fields;
        /// DoOnChanged reacts to the DocumentType entities this grid holds.
        /// </summary>
        private BaseUC GetTypeView()
        {
            var documentTypes = BusinessServices.Document.GetDocumentTypes();
            var typeView = new BaseGridUC(GuiView.Library);
            var fields = fDocumentTypeController.GetFieldsDocumentTypesViewLibrary();
            typeView.GridController.Configure(documentTypes, fields);

            typeView.Caption = "Document type";

            SetDelegates(typeView);
            return typeView;
        }
        /// <summary>
        /// Single selection matches the drag rules, which refuse more than one template source at a
        /// time.
        /// </summary>
        private BaseUC GetTemplateView()
        {
            var documentTemplates = DocumentTemplateHelper.GetAllTemplateDocuments(true);
            var templateView = new BaseGridUC(GuiView.Library, DragDropMode.Source);
            var fields = fDocumentTemplateController.GetFieldsDocumentTemplatesViewLibrary();
            templateView.GridController.Configure(documentTemplates, fields);
            templateView.MultiSelectMode = false;

            SetDelegates(templateView);
            return templateView;
        }

        /// <summary>
        /// Creating, copying and deleting rows is hidden, because the rows are fixed level objects;
        /// a Delete button in a cell editor unlinks the attribute instead
        /// (DoButtonEditOnClickEvent). Style, editor, tooltip and cell-type hooks are attached
        /// here.
        /// </summary>
        private BaseGridUC GetLocationAttributeView()
        {
            var locationAttributeView = new BaseGridUC(GuiView.DetailView, DragDropMode.Target);
            locationAttributeView.ShowCopyingButton = false;
            locationAttributeView.ShowCreateNewButton = false;
            locationAttributeView.ShowDeletingButton = false;
            List<GridField> fields = GetDetailFieldsLocationLevels();
            locationAttributeView.GridController.Configure(null, fields);
            locationAttributeView.Caption = "Location Attributes";

            SetDelegates(locationAttributeView);
            locationAttributeView.RowCellSetStyleEvent += locationAttributeUC_RowCellSetStyleEvent;
            locationAttributeView.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
            locationAttributeView.GridControl.ToolTipController.GetActiveObjectInfo += DoToolTipController_GetActiveObjectInfo;
            locationAttributeView.GridController.DoButtonEditOnClickEvent += DoButtonEditOnClickEvent;
            locationAttributeView.GridController.OnGetXpoCellValueType += DoGetXpoCellValueType;
            return locationAttributeView;
        }

        /// <summary>
        /// Member names come from expressions, so the paths follow the properties; Attribute.Name
        /// and Attribute.TypeAsString are nested paths through the linked attribute.
        /// </summary>
        private List<GridField> GetDetailFieldsLocationLevels()
        {
            List<GridField> fields = new List<GridField>();
            fields.Add(new GridField(typeof(string), ExpressionHelper<LocationFormatLevelBase>.GetMemberName(x => x.Name), "Gridheader_Name".Translate(), true));
            fields.Add(new GridField(typeof(string), ExpressionHelper<LocationFormatLevelBase>.GetMemberName(x => x.Attribute.Name), "Gridheader_Attribute".Translate(), false, ColumnSortOrder.None, GridFieldDisplayFieldType.ReadOnlyTextBox));
            // The editor for AttributeValue is chosen per row by DoGetXpoCellValueType, and the
            // column sorts by its shown text rather than the raw value.
            fields.Add(new GridField(typeof(string), ExpressionHelper<LocationFormatLevelBase>.GetMemberName(x => x.AttributeValue), "Gridheader_AttributeValue".Translate(), false, ColumnSortOrder.None) { SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText, HandleEditControlManually = true });
            fields.Add(new GridField(typeof(string), ExpressionHelper<LocationFormatLevelBase>.GetMemberName(x => x.Attribute.TypeAsString), "Gridheader_AttributeType".Translate(), true));
            return fields;
        }

        /// <summary>
        /// Builds the editor field from the row's attribute, so a value cell edits according to
        /// that attribute's type; rows of any other kind get null.
        /// </summary>
        private GridField? DoGetXpoCellValueType(IFentavexBase fentavexBase, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            if (fentavexBase is LocationFormatLevelBase locationFormatLevel)
            {
                var attributeGridFieldHelper = new AttributeGridFieldHelper(locationFormatLevel.Attribute);
                return attributeGridFieldHelper.GetGridFieldForAttribute();
            }
            return null;
        }

        /// <summary>
        /// Returns an empty list, so the tree is configured with no images from this controller.
        /// </summary>
        private List<KeyValuePair<string, Image>> GetImages()
        {
            return new List<KeyValuePair<string, Image>>()
            {
            };
        }

        /// <summary>
        /// The select/deselect buttons set NewPage on every selected level and then redraw the
        /// selection; nothing is saved here.
        /// </summary>
        private void OnSelectionStatusChange(object sender, bool status)
        {
            foreach (LocationFormatLevelDocument item in fDocumentLocationsUC.GetSelectedObjects())
            {
                item.NewPage = status;
            }
            fDocumentLocationsUC.RefreshSelection(true);
        }

        /// <summary>
        /// Non-DocumentType entities are ignored. The old Oid is read before fSelectedDocumentType
        /// is replaced, so SwitchTreeView receives both the tree to leave and the one to show.
        /// </summary>
        public override void DoOnChanged(DevExpress.XtraGrid.Views.Grid.GridView gridView, IFentavexBase entity)
        {
            var documentType = entity as DocumentType;
            if (documentType == null)
            {
                return;
            }

            var id = fSelectedDocumentType.Oid;
            fSelectedDocumentType = documentType;
            var collection = GetDocumentLocationFormatCollection(fSelectedDocumentType);
            fDocumentLocationsUC.SwitchTreeView(id, collection, fSelectedDocumentType.Oid);
        }

        private void SetDelegates(NewLevelTreeUC documentLocationsUC)
        {
            // The cast selects the base SetDelegates overload for the shared wiring, so that this
            // overload does not call itself.
            SetDelegates((IBaseDBTreeListUC)documentLocationsUC);
            documentLocationsUC.TreeController.DoButtonEditOnClickEvent += DoDeleteTemplate;
            documentLocationsUC.OnAcceptSources += documentLocationsUC_OnAcceptSources;
            documentLocationsUC.OnLinkSources += documentLocationsUC_OnLinkSources;
            documentLocationsUC.UnlinkTreeObjects += DoUnlinkTreeObjects;
            documentLocationsUC.OnSelectionStatusChange += OnSelectionStatusChange;
            documentLocationsUC.OnCreateNewLevel += DoCreateNewLevel;
            documentLocationsUC.TreeListFocusedNodeChanged += OnTreeListFocusedNodeChanged;
            documentLocationsUC.OnGetUnboundImage += OnGetUnboundImage;
        }

        /// <summary>
        /// Unlinks the template from the first selected level only, then clears the editor's shown
        /// value; no save is made here.
        /// </summary>
        private void DoDeleteTemplate(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var selectedItems = fDocumentLocationsUC.GetSelectedItems();
            if (selectedItems.IsNullOrEmpty())
            {
                return;
            }

            BusinessServices.Linker.UnLink(((LocationFormatLevelDocument)selectedItems[0]).TemplateDocument, selectedItems[0] as ILinked);
            var buttonEdit = sender as DevExpress.XtraEditors.ButtonEdit;
            buttonEdit.EditValue = null;
        }

        /// <summary>
        /// Sets the insertion point, creates the new level and any copies in an isolated unit of
        /// work, and commits only when the multiply dialog returns OK. Example for After: a target
        /// with sequence number 2 gives sequence 3 under the target's TopLevel. Otherwise the new
        /// level goes under the target, after its existing sub levels: with 4 sub levels it gets 4.
        /// </summary>
        private void DoCreateNewLevel(object sender, CreateNewLevelEventArgs e)
        {
            var targetLinked = e.Target as ILinked;

            var locationFormatLevelDocumentTarget = targetLinked as LocationFormatLevelDocument;
            if (locationFormatLevelDocumentTarget != null)
            {
                if (e.InsertPosition == InsertPosition.After)
                {
                    fTargetLocation = locationFormatLevelDocumentTarget.TopLevel;
                    fTargetSequenceNumber = targetLinked.SequenceNumber + 1;
                }
                else
                {
                    fTargetLocation = locationFormatLevelDocumentTarget;
                    fTargetSequenceNumber = locationFormatLevelDocumentTarget.SubLevels.Count;
                }
            }
            else
            {
                // A target that is not a level, or no target, clears both fields, so
                // LinkDocumentLocation appends at the top level of the format.
                fTargetLocation = null;
                fTargetSequenceNumber = null;
            }

            object collection = null;

            try
            {
                // The field is assigned by the using statement so that LinkDocumentLocation, both
                // here and from the dialog's OnSetValues, creates objects in this same unit of
                // work.
                using (fNestedUnitOfWork = BusinessServices.Data.CreateIsolatedUnitOfWork())
                {
                    var locationFormatLevelDocument = LinkDocumentLocation();

                    if (locationFormatLevelDocument != null)
                    {
                        locationFormatLevelDocument.Name = LOCATION;

                        // The multiply dialog may add or remove copies through
                        // DoSetValuesLocations; the list it leaves is returned in collection.
                        if (MultiplyLocations(locationFormatLevelDocument, ref collection))
                        {
                            BusinessServices.Data.CommitIsolatedChanges(true);
                            var locations = collection as List<LocationFormatLevelDocument>;
                            var yellaxes = new List<FentavexBase>();
                            foreach (LocationFormatLevelDocument item in locations)
                            {
                                // Each created level is mapped to its counterpart in the parent
                                // session.
                                yellaxes.Add(GetMainLocation(item));
                            }

                            //need to update new level in TreeListNode
                            e.NewLevel = GetMainLocation(locationFormatLevelDocument);
                        }
                    }
                    else
                    {
                        // Reached only when LinkDocumentLocation returns null; nothing is created,
                        // so the isolated changes are dropped.
                        BusinessServices.Data.CancelIsolatedChanges();
                    }
                }
            }
            finally
            {
                // Cleared in finally so no later call can reach the disposed unit of work; the
                // save runs whatever the outcome.
                fNestedUnitOfWork = null;
                DoSaveAll();
            }
        }

        /// <summary>
        /// Drops onto the tree: the type of sources[0] alone decides between moving levels and
        /// linking a template. Errors go to the exception handler, and the tree then gets an empty
        /// list.
        /// </summary>
        private IList<ILinked> documentLocationsUC_OnLinkSources(ILinked target, List<ILinked> sources, DevExpress.XtraTreeList.DragInsertPosition dragInsertPosition)
        {
            fTargetLocation = target as LocationFormatLevelDocument;
            try
            {
                if (sources[0] is LocationFormatLevelDocument)
                {
                    var linked = ReLinkDocumentLocation(fTargetLocation, sources.Cast<ILinked>().ToList(), dragInsertPosition);
                    DoSaveAll();
                    return linked;
                }
                else if (sources[0] is TemplateDocument)
                {
                    // A dropped template becomes the owner of the target level, and the target
                    // alone is returned as the linked list.
                    BusinessServices.Linker.Link(sources[0] as ILinkedOwner, target);
                    DoSaveAll();
                    return target.CreateList();
                }
            }
            catch (Exception ex)
            {
                TmExceptionHandler.ManageException(ex);
            }
            return new List<ILinked>();
        }

        /// <summary>
        /// Shows the multiply dialog, starting with the single new level and allowing 1 to 20
        /// items. Returns true only on OK.
        /// </summary>
        private bool MultiplyLocations(LocationFormatLevelDocument locationFormatLevelDocument, ref object collection)
        {
            List<LocationFormatLevelDocument> items = new List<LocationFormatLevelDocument>() { locationFormatLevelDocument };
            var fields = GetDisplayFieldsMultiplyLocationForm();

            try
            {
                using (fMultiplyLocationForm = new MultiplyObjectTypeForm(TmForms.MultiplyDocumentLocationsForm, items, fields, GuiView.DetailView, 1, false))
                {
                    fMultiplyLocationForm.MinimumAmount = 1;
                    fMultiplyLocationForm.MaximumAmount = 20;
                    fMultiplyLocationForm.OnSetValues += DoSetValuesLocations;
                    // collection is taken from the form before the dialog opens; the caller reads
                    // it after ShowDialog returns.
                    collection = fMultiplyLocationForm.Collection;
                    return fMultiplyLocationForm.ShowDialog() == DialogResult.OK;
                }
            }
            finally
            {
                fMultiplyLocationForm = null;
            }
        }

        private List<GridField> GetDisplayFieldsMultiplyLocationForm()
        {
            var fields = new List<GridField>
            {
                new GridField(typeof(string), "Name", "Gridheader_Name".Translate(), false, ColumnSortOrder.None, true, false),
                new GridField(typeof(string), "Description", "Gridheader_Description".Translate(), false)
            };
            return fields;
        }

        /// <summary>
        /// Keeps the dialog's list at the count the user chose. Example: with 3 items and a new
        /// count of 1, indexes 2 and 1 are removed and unlinked. With 1 item and a new count of 3,
        /// "Location (1)" and "Location (2)" are created under the same insertion point.
        /// </summary>
        private void DoSetValuesLocations(object sender, MultiplyObjectSetValuesEventArgs e)
        {
            //object list possibly changed
            var originalCollection = (List<LocationFormatLevelDocument>)e.OriginalCollection;
            var count = originalCollection.Count;

            try
            {
                fMultiplyLocationForm.SuspendLayout();
                if (count > e.Count)
                {
                    var yellaxes = new List<FentavexBase>(count - e.Count);
                    // The loop walks from the end so each RemoveAt leaves the remaining indexes
                    // valid.
                    for (int i = count - 1; i >= e.Count; i--)
                    {
                        yellaxes.Add(originalCollection[i]);
                        originalCollection.RemoveAt(i);
                    }

                    DoUnLinkLocations(yellaxes);
                }
                else
                {
                    //items added
                    for (int i = count; i < e.Count; i++)
                    {
                        var locationFormatLevelDocumentWithoutTemplate = LinkDocumentLocation();
                        locationFormatLevelDocumentWithoutTemplate.Name = string.Format("{0} ({1})", LOCATION, i);
                        originalCollection.Add(locationFormatLevelDocumentWithoutTemplate);
                    }
                }

                // The dialog is redrawn from the changed list; layout is suspended around the
                // whole change and resumed in finally, even when an error was handled.
                fMultiplyLocationForm.RefreshData(originalCollection);
            }
            catch (Exception ex)
            {
                TmExceptionHandler.ManageException(ex);
            }
            finally
            {
                fMultiplyLocationForm.ResumeLayout();
            }
        }

        /// <summary>
        /// Creates one level in fNestedUnitOfWork, under the nested copy of either the format (top
        /// level) or fTargetLocation. Example: a format with 5 top-level levels and no target
        /// sequence gives sequence 5, the end of the list.
        /// </summary>
        private LocationFormatLevelDocument LinkDocumentLocation()
        {
            int? sequence;
            ILinkedOwner linkedOwner;
            if (fTargetLocation == null)
            {
                linkedOwner = fNestedUnitOfWork.GetNestedObject<LocationFormatDocument>(fLocationFormatDocument);
                if (!fTargetSequenceNumber.HasValue)
                {
                    sequence = (linkedOwner as LocationFormatDocument).LocationFormatLevelDocuments.Count;
                }
                else
                {
                    sequence = fTargetSequenceNumber.Value;
                }
            }
            else
            {
                linkedOwner = fNestedUnitOfWork.GetNestedObject<LocationFormatLevelDocument>(fTargetLocation);
                sequence = fTargetSequenceNumber.Value;
            }

            return BusinessServices.Document.CreateLocationFormatLevelDocument(fNestedUnitOfWork, linkedOwner, sequence.Value);
        }

        /// <summary>
        /// Moves existing levels in the current session. No target appends them to the format's top
        /// level; After places them at target + 1 and Before at the target's own number, both under
        /// the target's TopLevel; AsChild places them after the target's sub levels.
        /// </summary>
        private IList<ILinked> ReLinkDocumentLocation(LocationFormatLevelDocument target, IList<ILinked> sources, DevExpress.XtraTreeList.DragInsertPosition dragInsertPosition)
        {
            int sequence = 0;
            ILinkedOwner linkedOwner = null;
            if (target == null)
            {
                sequence = fLocationFormatDocument.LocationFormatLevelDocuments.Count;
            }
            else
            {
                switch (dragInsertPosition)
                {
                    case DevExpress.XtraTreeList.DragInsertPosition.After:
                        sequence = target.SequenceNumber + 1;
                        linkedOwner = target.TopLevel;
                        break;

                    case DevExpress.XtraTreeList.DragInsertPosition.Before:
                        sequence = target.SequenceNumber;
                        linkedOwner = target.TopLevel;
                        break;

                    case DevExpress.XtraTreeList.DragInsertPosition.AsChild:
                        sequence = target.SubLevels.Count;
                        linkedOwner = target;
                        break;
                }
            }

            // A null owner (no target, or a position outside the three cases) sends the sources to
            // the format itself, using the sequence computed above.
            if (linkedOwner == null)
            {
                return BusinessServices.Linker.Link(fLocationFormatDocument, sources, sequence);
            }
            else
            {
                return BusinessServices.Linker.Link(linkedOwner, sources, sequence);
            }
        }

        /// <summary>
        /// Each item is unlinked from its own owner, so items from different parents can be removed
        /// in one call.
        /// </summary>
        private void DoUnLinkLocations(IEnumerable<FentavexBase> collectionToUnlink)
        {
            foreach (ILinked linked in collectionToUnlink.Cast<ILinked>())
            {
                BusinessServices.Linker.UnLink(linked.GetOwner(), linked);
            }
        }

        /// <summary>
        /// Items that are not in a nested unit of work are returned unchanged.
        /// </summary>
        private LocationFormatLevelDocument GetMainLocation(LocationFormatLevelDocument item)
        {
            var nestedUnitOfWork = item.Session as NestedUnitOfWork;
            if (nestedUnitOfWork == null)
            {
                return item;
            }

            return nestedUnitOfWork.GetParentObject(item);
        }

        /// <summary>
        /// Unlinks every selected item (GetSelectedItems(true)) from its owner, last first; the
        /// save and the cursor reset run in finally, even after an error.
        /// </summary>
        private void DoUnlinkTreeObjects(List<IType> treeObjects)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                List<ILinked> selectedObjects = fDocumentLocationsUC.GetSelectedItems(true).Cast<ILinked>().ToList();
                for (int i = selectedObjects.Count - 1; i >= 0; i--)
                {
                    BusinessServices.Linker.UnLink(selectedObjects[i].GetOwner(), selectedObjects[i]);
                }
            }
            finally
            {
                DoSaveAll();
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Drop rules: an empty list, or a null first source, is refused. With no target the format
        /// must accept the sources. A template must come alone and, as owner, must accept the
        /// target level. Any other source is accepted only if the target, as owner, accepts the
        /// sources.
        /// </summary>
        private bool documentLocationsUC_OnAcceptSources(ILinked target, List<ILinked> sources, DevExpress.XtraTreeList.DragInsertPosition dragInsertPosition)
        {
            if (sources.FirstOrDefault() == null)
            {
                return false;
            }           

            if (target == null)
            {
                return BusinessServices.Linker.Accepts(fLocationFormatDocument, sources);
            }
            else
            {
                if (sources[0] is TemplateDocument)
                {
                    if (sources.Count > 1)
                    {
                        return false;
                    }
                    return BusinessServices.Linker.Accepts(sources[0] as ILinkedOwner, target);
                }
                return BusinessServices.Linker.Accepts(target as ILinkedOwner, sources);
            }
        }

        /// <summary>
        /// Only level nodes refresh the attribute grid; other nodes leave it showing the last
        /// level.
        /// </summary>
        private void OnTreeListFocusedNodeChanged(object sender, IType nodeItem)
        {
            if (sender == null || nodeItem == null)
            {
                return;
            }

            var locationFormatLevelDocument = nodeItem as LocationFormatLevelDocument;
            if (locationFormatLevelDocument != null)
            {
                SetLocationAttributes(locationFormatLevelDocument);
            }
        }

        /// <summary>
        /// Maps depth to an image key: LevelPosition 0 gives Level1, and so on up to 9, which gives
        /// Level10. Deeper levels leave ImageKey unchanged.
        /// </summary>
        private void OnGetUnboundImage(object sender, Common.UI.Events.UnboundImageEventArgs e)
        {
            var locationFormatLevelDocument = e.NodeData as LocationFormatLevelDocument;
            if (locationFormatLevelDocument == null)
            {
                return;
            }

            switch (locationFormatLevelDocument.LevelPosition)
            {
                case 0:
                    e.ImageKey = LocationLevel.Level1.ToString();
                    break;

                case 1:
                    e.ImageKey = LocationLevel.Level2.ToString();
                    break;

                case 2:
                    e.ImageKey = LocationLevel.Level3.ToString();
                    break;

                case 3:
                    e.ImageKey = LocationLevel.Level4.ToString();
                    break;

                case 4:
                    e.ImageKey = LocationLevel.Level5.ToString();
                    break;

                case 5:
                    e.ImageKey = LocationLevel.Level6.ToString();
                    break;

                case 6:
                    e.ImageKey = LocationLevel.Level7.ToString();
                    break;

                case 7:
                    e.ImageKey = LocationLevel.Level8.ToString();
                    break;

                case 8:
                    e.ImageKey = LocationLevel.Level9.ToString();
                    break;

                case 9:
                    e.ImageKey = LocationLevel.Level10.ToString();
                    break;

                default:
                    break;
            }
        }

        private void SetLocationAttributes(LocationFormatLevelDocument locationFormatLevelDocument)
        {
            if (fLocationAttributeView == null)
            {
                return;
            }

            // The XPCollection is created with loading disabled, so it holds only the two level
            // objects added here: the name and description rows, in the level's own session.
            XPCollection<LocationFormatLevelBase> xpCollection = new XPCollection<LocationFormatLevelBase>(locationFormatLevelDocument.Session, false)
            {
                locationFormatLevelDocument.LocationFormatLevelName,
                locationFormatLevelDocument.LocationFormatLevelDescription
            };

            fLocationAttributeView.GridControl.DataSource = xpCollection;
        }

        /// <summary>
        /// The AttributeValue editor is read-only when the row has no attribute or its attribute is
        /// not editable.
        /// </summary>
        private void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (e.Column.FieldName == "AttributeValue")
            {
                e.ReadOnly = !IsEditable((view.GetRow(e.RowHandle) as LocationFormatLevelBase).Attribute);
            }
        }

        /// <summary>
        /// The same editable rule as the editor check, shown visually: locked AttributeValue cells
        /// get the disabled background color.
        /// </summary>
        private void locationAttributeUC_RowCellSetStyleEvent(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            var view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null)
            {
                return;
            }

            if (e.Column.FieldName != "AttributeValue")
            {
                return;
            }

            if (!(view.GetRow(e.RowHandle) is LocationFormatLevelBase locationLevels))
            {
                return;
            }

            if (!IsEditable(((LocationFormatLevelBase)view.GetRow(e.RowHandle)).Attribute))
            {
                e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
            }
        }

        private bool IsEditable(AttributeBase attribute)
        {
            // A missing attribute counts as not editable.
            return attribute != null && attribute.IsEditable;
        }


        #endregion

        #region Linking

        /// <summary>
        /// Dropping on the attribute grid links exactly one source to the target row as owner;
        /// empty or multiple drops are ignored. After the save, the focused row is redrawn.
        /// </summary>
        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            if (e.XpoSources == null || e.XpoSources.Count == 0)
            {
                return;
            }

            if (e.XpoSources.Count > 1)
            {
                return;
            }

            e.LinkedItems = new List<ILinked>
            {
                BusinessServices.Linker.Link(e.Target as ILinkedOwner, e.XpoSources.FirstOrDefault() as ILinked)
            };
            DoSaveAll();

            var gridControl = sender as DevExpress.XtraGrid.GridControl;
            if (gridControl != null)
            {
                gridControl.FocusedView.UpdateCurrentRow();
            }
        }

        /// <summary>
        /// The accept check follows the same one-source rule as OnDoSetLink before asking the
        /// linker.
        /// </summary>
        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            if (e.XpoSources == null || e.XpoSources.Count == 0)
            {
                return false;
            }

            if (e.XpoSources.Count > 1)
            {
                return false;
            }

            return BusinessServices.Linker.Accepts(e.Target as ILinkedOwner, e.XpoSources.FirstOrDefault() as ILinked);
        }

        #endregion

        #region Unlinking Attributes

        /// <summary>
        /// Only the Delete button acts: it unlinks the attribute of the focused level row, and the
        /// row is then redrawn whether or not anything was unlinked.
        /// </summary>
        private void DoButtonEditOnClickEvent(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            var focusedRecord = fLocationAttributeView.GetFocusedRecord();
            if (focusedRecord == null)
            {
                return;
            }

            if (e.Button.Kind == DevExpress.XtraEditors.Controls.ButtonPredefines.Delete)
            {
                if (focusedRecord is LocationFormatLevelBase locationLevel)
                {
                    UnlinkAttributeFromLevel(locationLevel);
                }
                fLocationAttributeView.GridControl.FocusedView.UpdateCurrentRow();
            }
        }

        /// <summary>
        /// A save happens only when an attribute was actually unlinked.
        /// </summary>
        private void UnlinkAttributeFromLevel(LocationFormatLevelBase locationLevel)
        {
            if (locationLevel.Attribute != null)
            {
                BusinessServices.Linker.UnLink(locationLevel, locationLevel.Attribute);
                DoSaveAll();
            }
        }

        #endregion

        #region IFormPresenter

        /// <summary>
        /// Rebuilds every panel for the current type by repeating GetDocumentLocationFormatView.
        /// </summary>
        protected internal override void ReloadData()
        {
            GetDocumentLocationFormatView(fSelectedDocumentType);
        }

        /// <summary>
        /// Disposes the views and the two helper controllers this controller created, before the
        /// base class cleans up.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                fDocumentLocationsUC?.Dispose();
                fTypeUC?.Dispose();
                fTemplateUC?.Dispose();
                fLocationAttributeView?.Dispose();
                fDocumentTemplateController?.Dispose();
                fDocumentTypeController?.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
