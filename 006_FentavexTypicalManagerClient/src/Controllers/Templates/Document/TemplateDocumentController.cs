/*
 * Runs the template document module screen. It builds a main grid of template documents with an
 * attributes detail level and a set of side views: details, typical viewer, value set attribute
 * values, information, variable attribute status and a document typicals tab. It also handles
 * linking, unlinking and deleting document typicals through the business linker. BuildForm must
 * run before the handlers, because it assigns ModuleBaseUC and the side views they use, and
 * ReloadData simply runs it again. Each link or unlink is followed by DoSaveAll. Selection changes
 * coming from the base class arrive through the On…Changed overrides, which refresh the typical
 * viewer and the variable status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using System.Linq.Expressions;
using static Fentavex.TypicalManager.Client.UserControls.TabViewUC;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
using IImportDocumentService = Fentavex.TypicalManager.Services.ITypicalDocumentLoader;

namespace Fentavex.TypicalManager.Client.Controllers.Templates.Document
{
    public class TemplateDocumentController : TemplateBaseController, IFormPresenter
    {
        /// <summary>
        /// Lazy so the loader is only created when needed; it is passed on to the
        /// TypicalDocumentController built in CreateTabPageCustomDetail.
        /// </summary>
        private readonly Lazy<IImportDocumentService> fImportDocumentService;

        #region [ Constructors ]

        /// <summary>
        /// Takes all three dependencies from the service locator and chains to the injectable
        /// constructor below; the parameterless constructor does the same without a view.
        /// </summary>
        public TemplateDocumentController(GuiView view)
            : this(view,
                   ServiceLocator.Resolve<Lazy<ITypicalVariableAttributeStatusController>>(),
                   ServiceLocator.Resolve<Lazy<IGridColumnRefreshInUseExtender>>(),
                   ServiceLocator.Resolve<Lazy<IImportDocumentService>>())
        {
        }

        public TemplateDocumentController(GuiView view, 
                                          Lazy<ITypicalVariableAttributeStatusController> typicalVariableAttributeStatusController,
                                          Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender,
                                          Lazy<IImportDocumentService> importDocumentService)
            : base(view, typicalVariableAttributeStatusController, gridColumnHeaderRefreshExtender)
        {
            // The base class keeps the other two dependencies; only the document loader is stored
            // here.
            this.fImportDocumentService = importDocumentService.ValueNotNull("IImportDocumentService");
        }

        public TemplateDocumentController()
            : this(ServiceLocator.Resolve<Lazy<ITypicalVariableAttributeStatusController>>(),
                   ServiceLocator.Resolve<Lazy<IGridColumnRefreshInUseExtender>>(),
                   ServiceLocator.Resolve<Lazy<IImportDocumentService>>())
        {
        }

        /// <summary>
        /// Injectable counterpart of the parameterless constructor, used when no view is supplied.
        /// </summary>
        internal TemplateDocumentController(Lazy<ITypicalVariableAttributeStatusController> typicalVariableAttributeStatusController, 
                                            Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender,
                                            Lazy<IImportDocumentService> importDocumentService)
            : base(typicalVariableAttributeStatusController, gridColumnHeaderRefreshExtender)
        {
            this.fImportDocumentService = importDocumentService.ValueNotNull("IImportDocumentService");
        }

        #endregion

        #region Public

        public void BuildForm()
        {
            // The main grid is both drag source and destination, so template documents can receive
            // document typicals dropped onto them.
            ModuleBaseUC = new ModuleBaseUC(GuiView.PropertyManager, DragDropMode.SourceAndDestination);

            SetTags(ModuleBaseUC, Position.Left);
            SetDelegates(ModuleBaseUC);

            // Detail definitions are built before Configure, which takes them as its last
            // argument.
            List<DetailType> detailTypeFields = GetDetailsTemplateDocument();

            DetailsUC = GetLibraryDataView();
            SetTags(DetailsUC, Position.Right);

            TypicalViewerUC = GetTypicalViewer();
            SetTags(TypicalViewerUC, Position.Right);

            SubscribeToEvents(ModuleBaseUC);

            ModuleBaseUC.GridController.Configure(ModuleBaseUC,
                                                  ActiveCompanyStandard.GetSandBoxModule(ModuleType.TemplateDocument),
                                                  GetDisplayFieldsTemplateDocument(),
                                                  detailTypeFields);

            ValueSetAttributeValuesUC = GetValueSetAttributeValuesView();
            SetTags(ValueSetAttributeValuesUC, Position.Right);

            CreateInformationUC();
            SetTags(InformationUC, Position.Right);

            TypicalVariableAttributeStatusUC = TypicalVariableAttributeStatusController.Value.GetTypicalVariableAttributeStatusView(true);
            SetTags(TypicalVariableAttributeStatusUC.TypicalVariablesView, Position.Right);

            // Seeds the variable status with the focused document's typical; with no focused
            // TemplateDocument the list holds a single null entry.
            TypicalVariableAttributeStatusController.Value.SetVariableStatus(new List<ISelectionTypicalBase> { (ModuleBaseUC.GetFocusedRecord() as TemplateDocument)?.TemplateTypical });

            GridColumnHeaderRefreshExtender.Value.AddRefreshButton(ModuleBaseUC);

            // Hands the main grid and all five side views to the base view logic together.
            DoViewChanged(ModuleBaseUC, DetailsUC, TypicalVariableAttributeStatusUC, TypicalViewerUC, InformationUC, ValueSetAttributeValuesUC);
        }
        #endregion

        #region Fields

        private List<GridField> GetDisplayFieldsTemplateDocument()
        {
            // The typical name column is a button editor wired to DoDeleteTemplateTypical; the
            // value set column is also a button but gets no handler here. Only the template name
            // column sorts ascending.
            var list = new List<GridField>
                {
                    new GridField(typeof(string), ReflectionHelper.GetMemberName((TemplateDocument x) => x.Name), Resources.Gridheader_TemplateName, false, ColumnSortOrder.Ascending, true, false),
                    new GridField(typeof(string), ReflectionHelper.GetMemberName((TemplateDocument x) => x.Group), Resources.Gridheader_Group, false),
                    new GridField(typeof(string), ReflectionHelper.GetMemberName((TemplateDocument x) => x.SubGroup), Resources.Gridheader_SubGroup, false),
                    new GridField(typeof(string), ReflectionHelper.GetMemberName((TemplateDocument x) => x.TemplateTypical.Name), Resources.Gridheader_DocumentTypicalName, false, ColumnSortOrder.None, GridFieldDisplayFieldType.Button)
                    {
                        // Pressing the button on the typical name unlinks that typical from the
                        // document.
                        CustomButtonEditClickEventHandler = DoDeleteTemplateTypical
                    },
                    new GridField(typeof(string), ReflectionHelper.GetMemberName((TemplateDocument x) => x.ValueSet.Name), Resources.Gridheader_ValueSet, false, ColumnSortOrder.None, GridFieldDisplayFieldType.Button),
                    new GridField(typeof(bool), ReflectionHelper.GetMemberName((TemplateDocument x) => x.Enabled), Resources.Gridheader_Enable, false),
                    new GridField(typeof(UnboundColumnType), "UnboundInUse", Resources.Gridheader_InUse, true, ColumnSortOrder.None, GridFieldDisplayFieldType.Default),
                };

            return list;
        }

        internal void DoDeleteTemplateTypical(object sender, ButtonPressedEventArgs e)
        {
            // Acts on the selected module, not necessarily on the row whose editor raised the
            // event.
            TemplateDocument templateDocument = GetSelectedModule() as TemplateDocument;

            if (templateDocument == null)
            {
                return;
            }

            // With no linked typical nothing is unlinked or saved, but the editor value is still
            // cleared afterwards.
            if (templateDocument.TemplateTypical != null)
            {
                // The unlink is saved right away, so it does not wait for a separate save.
                BusinessServices.Linker.UnLink(templateDocument, templateDocument.TemplateTypical);

                DoSaveAll();
            }

            (sender as DevExpress.XtraEditors.ButtonEdit).EditValue = null;
        }

        private List<DetailType> GetDetailsTemplateDocument()
        {
            List<DetailType> detailTypes = new List<DetailType>(2);

            // The only detail level: attributes with their values, under the relation name
            // "Attributes" that GetDataSourceDetailViewOne serves.
            DetailType detailType = new DetailType(Resources.Caption_Attributes, "Attributes",
                                                   AttributesController.GetDisplayFieldsAttributeWithValues(false, true));
            
            detailTypes.Add(detailType);

            return detailTypes;
        }

        internal List<GridField> GetDetailFields_Typicals_DocumentTemplate()
        {
            // Columns for the document typicals detail, with group and subgroup read through the
            // linked typical.
            List<GridField> gridFields = new List<GridField>();

            //1
            gridFields.Add(new GridField(typeof(string), ReflectionHelper.GetMemberName((TemplateDocument x) => x.TemplateTypical.Name),
                                         Resources.Gridheader_DocumentTypicalName, true));

            //2
            gridFields.Add(new GridField(typeof(string), ReflectionHelper.GetMemberName((TemplateDocument x) => x.TemplateTypical.Typical.Group),
                                         Resources.Gridheader_Group, true));

            //3
            gridFields.Add(new GridField(typeof(string), ReflectionHelper.GetMemberName((TemplateDocument x) => x.TemplateTypical.Typical.SubGroup),
                                         Resources.Gridheader_SubGroup, true));

            //4
            gridFields.Add(new GridField(typeof(int), ReflectionHelper.GetMemberName((TemplateDocument x) => x.SequenceNumber),
                                         Resources.Gridheader_SequenceNumber, true, ColumnSortOrder.Ascending, visible: false));
            
            return gridFields;
        }

        public BaseUC GetDocumentTemplateLibraryView(GuiView guiView, DragDropMode dragDropMode, bool multiSelect)
        {
            // Builds a standalone library grid of template documents with the same delegates as
            // the main view.
            var baseGridUC = new BaseGridUC(guiView, dragDropMode);

            SetDelegates(baseGridUC);

            baseGridUC.GridController.Configure(ActiveCompanyStandard.GetSandBoxModule(ModuleType.TemplateDocument), GetFieldsDocumentTemplatesViewLibrary());

            // Starts with no active row set.
            baseGridUC.SetActiveRow(null);

            baseGridUC.MultiSelectMode = multiSelect;

            return baseGridUC;
        }

        internal List<GridField> GetFieldsDocumentTemplatesViewLibrary()
        {
            // Library columns use literal field names, where the main grid derives its names
            // through ReflectionHelper.
            return new List<GridField>
                {
                    new GridField(typeof(string), "Name", Resources.Gridheader_TemplateName, sortOrder: ColumnSortOrder.Ascending),
                    new GridField(typeof(string), "Description", Resources.Gridheader_Description, gridFieldDisplayFieldType: GridFieldDisplayFieldType.Memo),
                    new GridField(typeof(string), "Group", Resources.Gridheader_Group),
                    new GridField(typeof(string), "SubGroup", Resources.Gridheader_SubGroup)
                };
        }

        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            // A new object goes straight into the active company standard's module collection.
            ActiveCompanyStandard.Modules.Add(fentavexObject as ModuleBase);
        }

        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            (source as TemplateDocument).Copy(destination as ICopyable);
        }

        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            // Only the first dragged source is checked. A document typical dropped onto another
            // document typical is refused, onto a template document the linker decides, and onto
            // anything else it is refused. Any other source falls through to the base rules.
            if (GetTMType(e.XpoSources.FirstOrDefault()) == TMObjectType.DocumentTypical)
            {
                switch (GetTMType(e.Target))
                {
                    case TMObjectType.DocumentTypical:
                        return false;
                    case TMObjectType.DocumentTemplate:
                        return BusinessServices.Linker.Accepts(e.Target as ILinkedOwner, e.XpoSources.FirstOrDefault() as ILinked);
                    default:
                        return false;
                }
            }

            return base.DoAcceptsObjects(sender, e);
        }

        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            // Here the type comes from the whole source collection, while DoAcceptsObjects looks
            // at its first item.
            if (GetTMType(e.XpoSources) == TMObjectType.DocumentTypical)
            {
                switch (GetTMType(e.Target))
                {
                    case TMObjectType.DocumentTypical:
                        // Dropping onto a document typical row links the source to that row's
                        // owning template document.
                        e.LinkedItems = new List<ILinked>
                        {
                            BusinessServices.Linker.Link((e.Target as SelectionTypicalDocument)?.TemplateDocument, e.XpoSources.FirstOrDefault() as ILinked)
                        };
                        break;
                    case TMObjectType.DocumentTemplate:
                        e.LinkedItems = new List<ILinked>
                        {
                            BusinessServices.Linker.Link(e.Target as ILinkedOwner, e.XpoSources.FirstOrDefault() as ILinked)
                        };
                        break;
                    default:
                        // Unhandled targets return without linking or saving.
                        return;
                }

                // Saves after a document typical link and returns, so the base link logic never
                // runs for it.
                DoSaveAll();

                return;
            }

            // Any other link is done by the base class and then saved as well.
            base.OnDoSetLink(sender, e);

            DoSaveAll();
        }

        public override void DoDelete(object sender, DoDeleteEventArgs e)
        {
            // Standard deletion is the default; an empty list returns with the flag still true.
            e.StandardDeleteAction = true;

            if (e.FentavexObjects.Count <= 0)
            {
                return;
            }

            // Only the first object decides what happens. A document typical is unlinked from the
            // target row, saved and removed from the focused grid view, with standard deletion
            // turned off. An attribute is deleted by the base class. Other types only keep the
            // flag set.
            switch (e.FentavexObjects[0])
            {
                case SelectionTypicalDocument selectionTypicalDocument:
                    e.StandardDeleteAction = false;

                    BusinessServices.Linker.UnLink(e.TargetRow as ILinkedOwner, e.FentavexObjects[0] as ILinked);

                    DoSaveAll();
                    ((DevExpress.XtraGrid.Views.Grid.GridView)(((BaseView)ModuleBaseUC.GridView).GridControl?.FocusedView)).DeleteSelectedRows();

                    return;
                case AttributeBase attributeBase:
                    base.DoDelete(sender, e);

                    break;
            }
        }

        public override void DoOnChanged(DevExpress.XtraGrid.Views.Grid.GridView gridView, IFentavexBase entity)
        {
            if (gridView == null)
            {
                return;
            }

            // The memo description is set only for template documents; any other entity passes
            // null.
            SetMemoDescription(entity is TemplateDocument ? entity : null);

            base.DoOnChanged(gridView, entity);
        }

        #endregion

        #region [ Private ]

        protected internal override void ReloadData()
        {
            // Reloading rebuilds the whole form, so every grid and side view is created again.
            BuildForm();
        }

        protected override void OnModuleBaseChanged(ModuleBase moduleBase)
        {
            // Direct cast: a module that is not a TemplateDocument throws InvalidCastException.
            TemplateDocument templateDocument = (TemplateDocument)moduleBase;

            OnSelectionTypicalChanged(templateDocument.TemplateTypical);
        }

        protected override void OnSelectionTypicalChanged(SelectionTypicalBase typical)
        {
            // A null typical clears both the viewer and the variable status.
            if (typical != null)
            {
                SetTypicalViewerData(typical.FileName, typical.Name, DataType.General, typical.TypicalImagePath);
            }
            else
            {
                ClearTypicalViewerData();
                TypicalVariableAttributeStatusController.Value.ClearVariableStatus();
            }
        }

        protected override void OnSelectedSelectionTypicalsChanged(List<ISelectionTypicalBase> typicals)
        {
            TypicalVariableAttributeStatusController.Value.SetVariableStatus(typicals);
        }

        protected override void OnTypicalChanged(TypicalBase typical)
        {
            SetTypicalViewerData(typical.FileName, typical.Name, DataType.General, typical.TypicalImagePath);
            // Unlike the selection case, the variable status is cleared even though the typical is
            // shown.
            TypicalVariableAttributeStatusController.Value.ClearVariableStatus();
        }

        protected override IEnumerable<ISelectionTypicalBase> GetAllSelectedTypicals(IModuleBase moduleBase)
        {
            // A document has at most one typical, yielded as a sequence; a null or
            // non-TemplateDocument module falls back to an empty sequence.
            IEnumerable<ISelectionTypicalBase> allSelectedTypicals = (moduleBase as TemplateDocument)?.TemplateTypical.YieldCollection();

            return allSelectedTypicals ?? Enumerable.Empty<ISelectionTypicalBase>();
        }

        protected override TabPage CreateTabPageCustomDetail()
        {
            // Each call creates a new TypicalDocumentController that shares this controller's
            // refresh extender and document loader.
            IBaseGridUC usercontrol = new TypicalDocumentController(GridColumnHeaderRefreshExtender, fImportDocumentService).GetLibraryDataTypicalTemplateDocument();
            
            SetDelegates(usercontrol);

            TabPage tabPage = new TabPage
            {
                Name = Resources.Caption_DocumentTypicals,
                Control = usercontrol
            };
            
            SetTags(tabPage.Control, Position.Right);

            return tabPage;
        }

        protected override object GetDataSourceDetailViewOne(FentavexGridView subGrid)
        {
            // Feeds the "Attributes" detail level; null when the parent row is not a template
            // document.
            return (subGrid.ParentRow as TemplateDocument)?.Attributes;
        }

        protected override Type GetModuleType()
        {
            return typeof(TemplateDocument);
        }

        protected override string GetToolTipMessage(IFentavexBase rowItem, string columnFieldName)
        {
            // Only the derived column gets a tooltip; every other column gets an empty string.
            if (columnFieldName == "UnboundDerived")
            {
                return Resources.ToolTip_TemplateAttributeIsDerivedFromTypical;
            }

            return string.Empty;
        }

        #endregion
    }
}
