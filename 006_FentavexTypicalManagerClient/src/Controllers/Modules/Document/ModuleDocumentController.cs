/*
 * Drives the document-module screen: it builds a WinForms layout with a master grid of document
 * modules, their attribute and selection-typical detail grids, and side views for details,
 * variable status, the typical viewer, value-set values and information. Lookup edits of a
 * selection typical's document type and location level go through the Linker, which may refuse
 * them. Location-level choices are cached per document type Oid in a dictionary that both the
 * editor-shown and the cell-edit handlers fill and read. The typicals tab button and the context
 * menu open the create-modules form, whose callback creates modules, saves, reloads the grid and
 * focuses the last new module. Drag and drop links typicals into modules and then saves
 * everything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Controllers.Modules;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu;
using Fentavex.TypicalManager.Services;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
using IImportDocumentService = Fentavex.TypicalManager.Services.ITypicalDocumentLoader;

namespace Fentavex.TypicalManager.Client.Controllers.Modules.Document
{
    /// <summary>
    /// Controller for document modules; most screen behaviour comes from ModuleBaseController, and
    /// this class supplies the document-specific grid handlers, linking rules and the
    /// create-modules flow.
    /// </summary>
    internal class ModuleDocumentController : ModuleBaseController,
                                              IModuleDocumentController, IFormPresenter
    {
        /// <summary>
        /// Lazy, so the import loader is only resolved when the typicals tab controller first uses
        /// it.
        /// </summary>
        private Lazy<IImportDocumentService> ImportDocumentService { get; }
        private IModuleProvider<IModuleDocument> ModuleDocumentService { get; }
        private IDocumentTypeLocationProvider TemplateTypeDocumentService { get; }

        /// <summary>
        /// Cache of location-format levels keyed by DocumentType.Oid, filled on first need by the
        /// editor and cell-edit handlers so each document type is queried once and both handlers
        /// hand out the same collection.
        /// </summary>
        private readonly Dictionary<int, XPCollection<LocationFormatLevelDocument>> fDocumentTypeDict;

        /// <summary>
        /// All collaborators come from the ServiceLocator; the base constructor receives the lazy
        /// variable-status controller and the lazy column-refresh extender that BuildForm later
        /// uses.
        /// </summary>
        public ModuleDocumentController()
            : base(GuiView.WindowsForm, ServiceLocator.Resolve<Lazy<ITypicalVariableAttributeStatusController>>(), ServiceLocator.Resolve<Lazy<IGridColumnRefreshInUseExtender>>())
        {
            TypicalDisplayFieldsBuilder = ServiceLocator.Resolve<ITypicalDocumentDisplayFieldsBuilder>();
            ImportDocumentService = ServiceLocator.Resolve<Lazy<IImportDocumentService>>();
            ModuleContextMenuExtender = ServiceLocator.Resolve<IModuleContextMenuExtender>();
            CreateModulesFormController = ServiceLocator.Resolve<Interfaces.ICreateModulesFormController>();
            ModuleDocumentService = ServiceLocator.Resolve<IModuleProvider<IModuleDocument>>();
            TemplateTypeDocumentService = ServiceLocator.Resolve<IDocumentTypeLocationProvider>();
            ButtonPanelBuilder = ServiceLocator.Resolve<IButtonPanelBuilder>();
            ServiceLocator.Resolve<Fentavex.TypicalManager.Common.UI.GuiSupport.PolicyEnforcer>();

            // The cache is created here, and the event subscriptions are made once per controller,
            // not in BuildForm, so reloading the form does not add handlers twice.
            fDocumentTypeDict = new Dictionary<int, XPCollection<LocationFormatLevelDocument>>();
            SetEvents();
        }

        private ITypicalDocumentDisplayFieldsBuilder TypicalDisplayFieldsBuilder { get; }
        private IModuleContextMenuExtender ModuleContextMenuExtender { get; }
#pragma warning disable IDE1006
        private Interfaces.ICreateModulesFormController CreateModulesFormController { get; }
#pragma warning restore IDE1006
        private IButtonPanelBuilder ButtonPanelBuilder { get; }

        /// <summary>
        /// Both the context-menu request and the form's create callback come back to this
        /// controller.
        /// </summary>
        private void SetEvents()
        {
            ModuleContextMenuExtender.ShowCreateModulesFormEventHandler += ShowCreateModulesForm;
            CreateModulesFormController.OnCreateModule += OnCreateModule;
        }

        /// <summary>
        /// Builds or rebuilds the whole screen; ReloadData calls it again, each time creating a new
        /// ModuleBaseUC and views.
        /// </summary>
        public void BuildForm()
        {
            // The master control must exist first because SetTags, SetDelegates and the grid
            // configuration below all use it.
            ModuleBaseUC = new ModuleBaseUC(GuiView.WindowsForm, DragDropMode.DragDropBetweenGrids);
            SetTags(ModuleBaseUC, Position.Left);
            var detailUCs = GetDetailsModulesDocument();

            DetailsUC = GetLibraryDataView();
            SetTags(DetailsUC, Position.CenterLower);

            TypicalVariableAttributeStatusUC = TypicalVariableAttributeStatusController.Value.GetTypicalVariableAttributeStatusView(false);
            SetTags(TypicalVariableAttributeStatusUC.TypicalVariablesView, Position.CenterLower);

            TypicalViewerUC = GetTypicalViewer();
            SetTags(TypicalViewerUC, Position.CenterLower);

            ValueSetAttributeValuesUC = GetValueSetAttributeValuesView();
            SetTags(ValueSetAttributeValuesUC, Position.CenterLower);

            CreateInformationUC();
            SetTags(InformationUC, Position.CenterLower);

            // Handlers are attached before Configure, which is the point where the grid receives
            // its data, columns and the two detail levels.
            SetDelegates(ModuleBaseUC);
            SubscribeToEvents(ModuleBaseUC);

            ModuleBaseUC.GridController.Configure(ModuleBaseUC, BusinessServices.Document.GetAllModulesDocument(false), GetDisplayFieldsModulesDocument(), detailUCs);
            GridColumnHeaderRefreshExtender.Value.AddRefreshButton(ModuleBaseUC);

            // Layout: master grid, then a column with the details view above the variable status
            // view, then a column with the typical viewer above the value-set values, and the
            // information view hidden.
            ViewInfoDto viewInfo = new ViewInfoBuilder(ModuleBaseUC)
                                   .AddNewColumn(DetailsUC)
                                   .AddBelow(TypicalVariableAttributeStatusUC)
                                   .AddNewColumn(TypicalViewerUC)
                                   .AddBelow(ValueSetAttributeValuesUC)
                                   .AddHidden(InformationUC)
                                   .Build();

            DoViewChanged(viewInfo);

            // Seeds the variable status with the first module's selection typicals; when row 0 is
            // not a ModuleDocument, such as on an empty grid, null is passed instead.
            OnSelectedSelectionTypicalsChanged((ModuleBaseUC.GridView.GetRow(0) as ModuleDocument)?.SelectionTypicalDocuments.OfType<ISelectionTypicalBase>().ToList());
        }

        /// <summary>
        /// Adds the document-specific grid handlers and then lets the base class attach its own; it
        /// is also used for the typicals tab grid.
        /// </summary>
        private void SetDelegates(ModuleBaseUC moduleBaseUC)
        {
            moduleBaseUC.GridController.OnLookupValueXpoChanging += GridController_OnLookupValueChanging;
            moduleBaseUC.GridController.OnGetXpoCellValueType += GridController_OnGetCellValueType;

            moduleBaseUC.OnDetailShownEditor += gridView_OnMainShownEditor;
            moduleBaseUC.GridController.OnCustomDisplayTextEvent += GridController_OnCustomDisplayTextEvent;

            base.SetDelegates(moduleBaseUC);
        }

        /// <summary>
        /// Runs when an editor opens; it acts only on the location-level lookup column, whose field
        /// name carries a trailing "!".
        /// </summary>
        private void gridView_OnMainShownEditor(object sender, EventArgs e)
        {
            GridView gridView = (GridView)sender;

            if (gridView.FocusedColumn.FieldName != nameof(SelectionTypicalDocument.LocationFormatLevelDocument) + "!")
            {
                return;
            }

            // The lookup list depends on the row's document type: with one set, the cached levels
            // of that type are offered, and without one the list is emptied so no level can be
            // picked.
            if (gridView.GetRow(gridView.FocusedRowHandle) is SelectionTypicalDocument selectionTypical)
            {
                if (selectionTypical.DocumentType is DocumentType documentType)
                {
                    // Example: the first editor opened on a row whose document type has Oid 5
                    // loads its levels and stores them under 5; later rows of that type reuse the
                    // same collection.
                    if (!fDocumentTypeDict.ContainsKey(documentType.Oid))
                    {
                        fDocumentTypeDict.Add(documentType.Oid, BusinessServices.Document.GetAllLocationFormatLevelDocuments(documentType));
                    }
                    if (gridView.ActiveEditor is LookUpEdit lookUpEdit)
                    {
                        lookUpEdit.Properties.DataSource = fDocumentTypeDict[documentType.Oid];
                    }
                }
                else
                {
                    if (gridView.ActiveEditor is LookUpEdit lookUpEdit)
                    {
                        lookUpEdit.Properties.DataSource = null;
                    }
                }
            }
        }

        /// <summary>
        /// Returns whether the grid may take the new lookup value; only the document-type and
        /// location-level columns are checked, and all other columns are allowed.
        /// </summary>
        private bool GridController_OnLookupValueChanging(IFentavexBase fentavexBase, object editValue, EventArgs e, GridView gv)
        {
            // Null when the edited row is not a selection typical; the handlers below pass it on
            // unchanged.
            SelectionTypicalDocument selectionTypicalDocument = fentavexBase as SelectionTypicalDocument;

            if (gv.FocusedColumn.FieldName == nameof(SelectionTypicalDocument.DocumentType) + "!")
            {
                DocumentType eventDocumentType = editValue as DocumentType;
                // The old value comes from ChangingEventArgs; with any other event args it is null
                // and the change is treated as having no prior value.
                DocumentType eventOldDocumentType = (e as ChangingEventArgs)?.OldValue as DocumentType;
                return HandleLookupValueChanging_DocumentType(selectionTypicalDocument, eventDocumentType, eventOldDocumentType);
            }

            if (gv.FocusedColumn.FieldName == nameof(SelectionTypicalDocument.LocationFormatLevelDocument) + "!")
            {
                LocationFormatLevelDocument eventLocationLevel = editValue as LocationFormatLevelDocument;
                LocationFormatLevelDocument eventOldLocationLevel = (e as ChangingEventArgs)?.OldValue as LocationFormatLevelDocument;
                return HandleLookupValueChanging_LocationLevel(selectionTypicalDocument, eventLocationLevel, eventOldLocationLevel);
            }

            return true;
        }

        /// <summary>
        /// Sets the row's lookup data source from the same cache the editor-shown handler uses, so
        /// the cell shows levels of that row's document type; it returns null in every case and
        /// acts only through that assignment.
        /// </summary>
        private GridField GridController_OnGetCellValueType(IFentavexBase fentavexBase, CustomRowCellEditEventArgs e)
        {
            if (!(fentavexBase is SelectionTypicalDocument selectionTypicalDocument)) return null;
            if (!(selectionTypicalDocument.DocumentType is DocumentType documentType)) return null;
            if (!fDocumentTypeDict.ContainsKey(documentType.Oid))
            {
                fDocumentTypeDict.Add(documentType.Oid, BusinessServices.Document.GetAllLocationFormatLevelDocuments(documentType));
            }
            ((RepositoryItemLookUpEdit)e.RepositoryItem).DataSource = fDocumentTypeDict[documentType.Oid];
            return null;
        }

        /// <summary>
        /// Shows a location level by its Name; any other value keeps the grid's own text.
        /// </summary>
        private void GridController_OnCustomDisplayTextEvent(object sender, CustomDisplayTextEventArgs e)
        {
            if (e.Value is LocationFormatLevelDocument locationFormatLevelDocument)
            {
                e.DisplayText = locationFormatLevelDocument.Name;
            }
        }

        /// <summary>
        /// Three cases: a new document type is linked if the Linker accepts it; a cleared value
        /// unlinks the old type if unlinking is permitted; with neither a new nor an old type the
        /// change is refused. Every refusal by the Linker shows its fail message and returns false
        /// so the grid keeps the old value.
        /// </summary>
        private bool HandleLookupValueChanging_DocumentType(SelectionTypicalDocument selectionTypicalDocument, DocumentType documentType, DocumentType oldDocumentType)
        {
            if (documentType != null)
            {
                if (!BusinessServices.Linker.Accepts(documentType, selectionTypicalDocument))
                {
                    ShowMessage(BusinessServices.Linker.FailMessage);
                    return false;
                }
                BusinessServices.Linker.Link(documentType, selectionTypicalDocument);
                return true;
            }

            if (oldDocumentType != null)
            {
                if (!BusinessServices.Linker.CheckUnLinkPermitted(oldDocumentType, selectionTypicalDocument))
                {
                    ShowMessage(BusinessServices.Linker.FailMessage);
                    return false;
                }

                BusinessServices.Linker.UnLink(oldDocumentType, selectionTypicalDocument);
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same accept/link and permit/unlink rules as the document-type handler, applied to
        /// location levels.
        /// </summary>
        private bool HandleLookupValueChanging_LocationLevel(SelectionTypicalDocument selectionTypicalDocument, LocationFormatLevelDocument locationLevel, LocationFormatLevelDocument oldLocationLevel)
        {
            if (locationLevel != null)
            {
                if (!BusinessServices.Linker.Accepts(locationLevel, selectionTypicalDocument))
                {
                    ShowMessage(BusinessServices.Linker.FailMessage);
                    return false;
                }
                BusinessServices.Linker.Link(locationLevel, selectionTypicalDocument);
                return true;
            }

            if (oldLocationLevel != null)
            {
                if (!BusinessServices.Linker.CheckUnLinkPermitted(oldLocationLevel, selectionTypicalDocument))
                {
                    ShowMessage(BusinessServices.Linker.FailMessage);
                    return false;
                }

                BusinessServices.Linker.UnLink(oldLocationLevel, selectionTypicalDocument);
                return true;
            }

            return false;
        }

        private void ShowMessage(string message)
        {
            FormDialog.ShowWarningDialog(message);
        }

        /// <summary>
        /// Two detail levels for the master grid; their level names are strings that must match
        /// ModuleDocument property names, and IsTypicalDetailViewVisible compares against the
        /// second one.
        /// </summary>
        private List<DetailType> GetDetailsModulesDocument()
        {
            List<DetailType> detailUCs = new List<DetailType>(2);
            string detailCaption = Resources.Caption_Attributes;
            string documentCaption = Resources.Caption_DocumentTypicals;

            detailUCs.Add(new DetailType(detailCaption, "Attributes", AttributesController.GetDisplayFieldsAttributeWithValues(false, true)));
            // The typical columns depend on the active company standard's document types.
            detailUCs.Add(new DetailType(documentCaption, "SelectionTypicalDocuments", TypicalDisplayFieldsBuilder.GetDisplayFieldsModules(ActiveCompanyStandard.DocumentTypes)));
            return detailUCs;
        }

        /// <summary>
        /// Master grid columns; the module name is sorted ascending.
        /// </summary>
        private List<GridField> GetDisplayFieldsModulesDocument()
        {
            var displayFields = new List<GridField>();
            displayFields.Add(new GridField(typeof(string), nameof(ModuleDocument.Name), Resources.Gridheader_Document, false, DevExpress.Data.ColumnSortOrder.Ascending, true, false));
            displayFields.Add(new GridField(typeof(string), nameof(ModuleDocument.Group), Resources.Gridheader_Group, false));
            displayFields.Add(new GridField(typeof(string), nameof(ModuleDocument.SubGroup), Resources.Gridheader_SubGroup, false));
            displayFields.Add(new GridField(typeof(bool), nameof(ModuleDocument.Enabled), Resources.Gridheader_Enable, false));
            // The value-set column binds to the property path ValueSet.Name obtained from
            // ModuleBase.
            displayFields.Add(new GridField(typeof(string), PropertyHelper<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.ModuleBase>.GetPropertyName(x => x.ValueSet.Name), Resources.Gridheader_ValueSet, false, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.ValueSet));
            // Unbound column for the in-use state, marked differently from the other columns by
            // its true flags.
            displayFields.Add(new GridField(typeof(DevExpress.Data.UnboundColumnType), "UnboundInUse", Resources.Gridheader_InUse, true, DevExpress.Data.ColumnSortOrder.None, GridFieldDisplayFieldType.None, true));
            return displayFields;
        }

        /// <summary>
        /// Adds a panel with a create-modules button to the typicals grid; a click runs the
        /// EventArgs overload of ShowCreateModulesForm.
        /// </summary>
        private void AddButtonCreateModules(Common.UI.Interfaces.UserControls.IBaseGridUC typicalGridUC)
        {
            IButtonPanelBuilder panelBuilder = ButtonPanelBuilder.WithCustomButton(Resources.Caption_CreateModules, ShowCreateModulesForm, out var createModuleButton);
            SetCreateModuleButtonEnabled(createModuleButton, typicalGridUC);
            typicalGridUC.Controls.Add(panelBuilder.Build());
        }
        /// <summary>
        /// At first the button follows the grid's row count, and after that it follows the
        /// selection. Example: with 3 rows it starts enabled, and a selection change that leaves
        /// nothing selected disables it.
        /// </summary>
        private void SetCreateModuleButtonEnabled(SimpleButton createModuleButton, IBaseGridUC typicalGridUC)
        {
            createModuleButton.Enabled = typicalGridUC.GridView.RowCount > 0;

            typicalGridUC.GridView.SelectionChanged += (sender, args) =>
            {
                // A null selection counts as empty, so the button is disabled.
                createModuleButton.Enabled = typicalGridUC.GetSelectedRecords()?.Any() ?? false;
            };
        }

        /// <summary>
        /// Context-menu path; the items are reversed so this and the button path pass typicals to
        /// the form in the same order.
        /// </summary>
        private void ShowCreateModulesForm(object sender, ItemsEventArgs<ITypicalBase> e)
        {
            ShowCreateModulesForm(e.Items.Reverse().ToList());
        }

        /// <summary>
        /// Button path: reads the selected records of the grid on the current tab of the details
        /// view, and does nothing unless the details view is a TabViewUC whose current page holds a
        /// grid.
        /// </summary>
        private void ShowCreateModulesForm(object sender, EventArgs e)
        {
            if (DetailsUC is TabViewUC tabViewUC)
            {
                if (tabViewUC.TabPages[tabViewUC.SelectedPageIndex].Control is IBaseGridUC typicalsUC)
                {
                    ShowCreateModulesForm(typicalsUC.GetSelectedRecords().OfType<ITypicalBase>().Reverse().ToList());
                }
            }
        }
        /// <summary>
        /// With nothing selected the form is not shown.
        /// </summary>
        private void ShowCreateModulesForm(List<ITypicalBase> typicals)
        {
            if (typicals == null || !typicals.Any())
            {
                return;
            }

            // Maps every document type to its available location levels so the form can offer
            // levels per type.
            var availableLocationsDictionary = new Dictionary<IDocumentType, IEnumerable<ILocationFormatLevelDocument>>();
            foreach (var documentType in BusinessServices.Document.GetDocumentTypes())
            {
                var locationFormatLevelDocuments = TemplateTypeDocumentService.GetLocationFormatLevels(documentType);
                availableLocationsDictionary.Add(documentType, locationFormatLevelDocuments);
            }

            // The form gets the template types from the current session, the typicals and the
            // Documentation permission.
            CreateModulesFormController.ShowForm(TemplateTypeDocumentService.GetTemplateTypes(BusinessServices.Data.CurrentSession), typicals, ModulePermission.Documentation, availableLocationsDictionary);
        }

        /// <summary>
        /// Called by the form when the user confirms. With no modules created or with invalid ones
        /// it returns without saving, and the form stays open.
        /// </summary>
        private void OnCreateModule(object sender, ItemEventArgs<ModuleBaseDto> e)
        {
            var createdModules = CreateModules(e.Item).OfType<Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IModuleBase>().ToList();
            if (createdModules == null || !createdModules.Any() || !CreateModulesFormController.IsModuleValid(createdModules))
            {
                return;
            }

            // Saves before the form closes and before the grid reloads, so the reload from the
            // current session includes the new modules.
            DoSaveAll();
            CreateModulesFormController.CloseForm();
            ModuleBaseUC.GridControl.DataSource = ModuleDocumentService.GetModules(BusinessServices.Data.CurrentSession, false);
            // Focuses the last module in the created list.
            ModuleBaseUC.SetActiveRow(createdModules.Last());
        }

        /// <summary>
        /// With HasTypicalOwnModule the service loads several modules, one set from the typicals,
        /// and ShowIgnoredTypicals reports any typicals that were not used; otherwise a single
        /// module is created from the whole dto.
        /// </summary>
        private IEnumerable<Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IModuleDocument> CreateModules(ModuleBaseDto moduleBaseDto)
        {
            var result = new List<Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IModuleDocument>();
            if (moduleBaseDto.HasTypicalOwnModule)
            {
                List<Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IModuleDocument> modules = ModuleDocumentService.LoadModules(BusinessServices.Data.CurrentSession, moduleBaseDto).ToList();
                ShowIgnoredTypicals(modules, moduleBaseDto);
                result.AddRange(modules);
            }
            else
            {
                result.Add(ModuleDocumentService.CreateModule(BusinessServices.Data.CurrentSession, moduleBaseDto));
            }
            return result;
        }

        #region DoSetLink

        /// <summary>
        /// New modules are registered in the active company standard's module collection.
        /// </summary>
        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            ActiveCompanyStandard.Modules.Add(fentavexObject as ModuleBase);
        }

        /// <summary>
        /// Copying happens only when the source is a ModuleDocument; otherwise nothing is copied.
        /// </summary>
        public override void DoCopy(Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase source, Fentavex.TypicalManager.Interface.BusinessLayer.Basic.IFentavexBase destination)
        {
            (source as ModuleDocument)?.Copy(destination as ICopyable);
        }

        /// <summary>
        /// Decides whether a drop is allowed. Typical documents and selection typicals may be
        /// dropped on a module or on one of its selection typicals, and in the latter case the
        /// owning module is checked. Other targets refuse them, and other source types are left to
        /// the base class.
        /// </summary>
        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            switch (GetTMType(e.XpoSources))
            {
                case TMObjectType.TypicalDocument:
                case TMObjectType.SelectionTypicalDocument:
                    {
                        switch (GetTMType(e.Target))
                        {
                            case TMObjectType.DocumentModule:
                                return BusinessServices.Linker.Accepts(e.Target as Fentavex.TypicalManager.Interface.BusinessLayer.Basic.ILinkedOwner, e.XpoSources);

                            case TMObjectType.SelectionTypicalDocument:
                                return BusinessServices.Linker.Accepts((e.Target as SelectionTypicalDocument)?.ModuleDocument, e.XpoSources);
                        }
                        return false;
                    }

                default:
                    return base.DoAcceptsObjects(sender, e);
            }
        }

        /// <summary>
        /// Performs the drop and records the created links in e.LinkedItems.
        /// </summary>
        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            switch (GetTMType(e.XpoSources))
            {
                case TMObjectType.TypicalDocument:
                case TMObjectType.SelectionTypicalDocument:

                    switch (GetTMType(e.Target))
                    {
                        case TMObjectType.DocumentModule:
                            {
                                // Dropping on the module itself passes sequence number 0.
                                e.LinkedItems = LinkTypicalDocumentToModuleDocument(e.XpoSources, (ModuleDocument)e.Target, 0);
                                break;
                            }

                        case TMObjectType.SelectionTypicalDocument:
                            {
                                // Dropping on a selection typical places the new ones after it.
                                // Example: a target with SequenceNumber 3 gives a start of 4.
                                e.LinkedItems = LinkTypicalDocumentToModuleDocument(e.XpoSources,
                                                                                    (e.Target as SelectionTypicalDocument).GetOwner() as ModuleDocument, (e.Target as SelectionTypicalDocument).SequenceNumber + 1);
                                break;
                            }
                        default:
                            // An unknown target leaves without linking and without saving.
                            return;
                    }
                    break;

                default:
                    base.OnDoSetLink(sender, e);
                    break;
            }
            // Every path that links, including the base handling, is saved at once.
            DoSaveAll();
        }

        private IList<ILinked> LinkTypicalDocumentToModuleDocument(IEnumerable<IFentavexBase> source, ModuleDocument module, int sequenceNumber)
        {
            return BusinessServices.Linker.Link(module, source, sequenceNumber);
        }

        #endregion

        /// <summary>
        /// A null grid view skips everything, including the base handling.
        /// </summary>
        public override void DoOnChanged(GridView gridView, IFentavexBase entity)
        {
            if (gridView == null)
            {
                return;
            }
            // The memo shows the module's description and is cleared when a non-module row is
            // changed.
            if (entity is ModuleDocument)
            {
                SetMemoDescription(entity);
            }
            else
            {
                SetMemoDescription(null);
            }
            base.DoOnChanged(gridView, entity);
        }

        /// <summary>
        /// Rebuilds the whole form rather than just refreshing the data.
        /// </summary>
        protected internal override void ReloadData()
        {
            BuildForm();
        }

        protected override void OnSelectionTypicalChanged(SelectionTypicalBase typical)
        {
            SetTypicalViewerData(typical.FileName, typical.Name, DataType.LocalFileTypicalImage, typical.TypicalImagePath);
        }

        protected override void OnSelectedSelectionTypicalsChanged(List<ISelectionTypicalBase> typicals)
        {
            TypicalVariableAttributeStatusController.Value.SetVariableStatus(typicals);
        }

        /// <summary>
        /// A library typical is not part of a module, so the variable status is cleared instead of
        /// filled.
        /// </summary>
        protected override void OnTypicalChanged(TypicalBase typical)
        {
            SetTypicalViewerData(typical.FileName, typical.Name, DataType.LocalFileTypicalImage, typical.TypicalImagePath);
            TypicalVariableAttributeStatusController.Value.ClearVariableStatus();
        }

        /// <summary>
        /// The typical detail level is recognised by the same level name used in
        /// GetDetailsModulesDocument.
        /// </summary>
        protected override bool IsTypicalDetailViewVisible(IFentavexGridView visibleDetailView)
        {
            return visibleDetailView.LevelName == nameof(ModuleDocument.SelectionTypicalDocuments);
        }

        /// <summary>
        /// Gives an empty sequence for a null module or one that is not a ModuleDocument.
        /// </summary>
        protected override IEnumerable<ISelectionTypicalBase> GetAllSelectedTypicals(IModuleBase moduleBase)
        {
            return (moduleBase as ModuleDocument)?.SelectionTypicalDocuments ?? Enumerable.Empty<ISelectionTypicalBase>();
        }

        /// <summary>
        /// Builds the typicals tab from a new TypicalDocumentController that shares this
        /// controller's refresh extender and import loader, then adds the create button, the grid
        /// handlers and the context menu to it.
        /// </summary>
        protected override TabViewUC.TabPage CreateTabPageCustomDetail()
        {
            var typictaUC  = new TypicalDocumentController(GridColumnHeaderRefreshExtender, ImportDocumentService).GetLibraryDataTypicalsDocument();
            AddButtonCreateModules(typictaUC);
            SetDelegates(typictaUC);
            ModuleContextMenuExtender.ExtendUC(typictaUC);

            TabViewUC.TabPage typicalTab = new TabViewUC.TabPage { Name = Resources.Caption_DocumentTypicals, Control = typictaUC };
            SetTags(typicalTab.Control, Position.CenterLower);
            return typicalTab;
        }

        protected override Type GetModuleType()
        {
            return typeof(ModuleDocument);
        }

        /// <summary>
        /// Data for the attributes detail grid, taken from the parent row; null when the parent is
        /// not a ModuleDocument.
        /// </summary>
        protected override object GetDataSourceDetailViewOne(FentavexGridView subGrid)
        {
            return (subGrid.ParentRow as ModuleDocument)?.Attributes;
        }
        /// <summary>
        /// Data for the selection-typicals detail grid, with the same null rule as the attributes
        /// grid.
        /// </summary>
        protected override object GetDataSourceDetailViewTwo(FentavexGridView subGrid)
        {
            return (subGrid.ParentRow as ModuleDocument)?.SelectionTypicalDocuments;
        }
    }
}
