/*
 * Drives the SCADA module screen. BuildForm creates the module grid, the details, typical viewer,
 * variable-status, value-set and information panels, tags them, configures the grid and lays them
 * out. ReloadData rebuilds everything by calling BuildForm again. SCADA parameters or values
 * dropped on a module or on one of its selection typicals are linked to the module and then saved.
 * Any other drop goes to the base controller. The SCADA template types are read from the current
 * session each time they are needed, through a lazily created service.
 */
namespace Fentavex.TypicalManager.Client.Controllers.Modules.Software
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using DevExpress.Data;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Columns.Enums;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.Components.GridControl;
    using Fentavex.TypicalManager.Client.Controllers.MenuControl;
    using Fentavex.TypicalManager.Client.Interfaces;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Common.UI;
    using Fentavex.TypicalManager.Common.UI.Events;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;
    using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
    using Fentavex.TypicalManager.Interface.Enum;
    using Fentavex.TypicalManager.Client.UserControls;
    using Fentavex.TypicalManager.Client.UserControls.ContextMenu;
    using Fentavex.TypicalManager.Services;
    using static Fentavex.TypicalManager.Client.UserControls.TabViewUC;
    using ResourceManager = Fentavex.TypicalManager.Client.Properties.Resources;

    /// <summary>
    /// Plugs SCADA-specific grid fields, detail tabs, link handling and a custom typicals tab into
    /// the shared software-module controller.
    /// </summary>
    internal class ModuleScadaController : ModuleSoftwareController, IFormPresenter
    {
        private ITypicalScadaController TypicalScadaController { get; }
        private ITypicalScadaDisplayFieldsBuilder TypicalPropertiesDisplayFieldsBuilder { get; }
        /// <summary>
        /// Lazy, so the template type manager is only resolved the first time template types are
        /// read, by the detail fields, the TemplateTypes property or the typicals detail tab.
        /// </summary>
        private Lazy<ITemplateTypeManager<ITemplateTypeScada>> TemplateTypeScadaService { get; }

        internal ModuleScadaController(
            ITypicalScadaController typicalScadaController,
            ITypicalScadaDisplayFieldsBuilder typicalScadaDisplayFieldsBuilder,
            Lazy<ITemplateTypeManager<ITemplateTypeScada>> templateTypeScadaService,
            Lazy<ITypicalVariableAttributeStatusController> typicalVariableAttributeStatusController,
            Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender,
            IModuleContextMenuExtender moduleContextMenuExtender,
            ICreateModulesFormController createModulesFormController,
            IModuleProvider<IModuleScada> moduleScadaService,
            IButtonPanelBuilder buttonPanelBuilder)
            : base(
            GuiView.Default,
            typicalVariableAttributeStatusController,
            gridColumnHeaderRefreshExtender,
            moduleContextMenuExtender,
            createModulesFormController,
            moduleScadaService,
            buttonPanelBuilder)
        {
            // The three SCADA-specific dependencies are checked here; the remaining ones are
            // handed to the base constructor.
            TypicalScadaController = typicalScadaController.EnsureNotNull(nameof(ITypicalScadaController));
            TypicalPropertiesDisplayFieldsBuilder = typicalScadaDisplayFieldsBuilder.EnsureNotNull(nameof(ITypicalScadaDisplayFieldsBuilder));
            TemplateTypeScadaService = templateTypeScadaService.EnsureNotNull(nameof(ITemplateTypeManager<ITemplateTypeScada>));
        }

        public void BuildForm()
        {
            // Each call builds a new grid control with dimmed view and all drag-drop modes, so a
            // reload replaces the previous control instead of refreshing it.
            ModuleBaseUC = new ModuleBaseUC(GuiView.Dimmed, DragDropMode.All);
            SetTags(ModuleBaseUC);
            SetDelegates(ModuleBaseUC);
            // Built before Configure because the grid needs these detail definitions when it
            // creates its sub-grids.
            var displayFieldsDetailsView = GetDetailsScadaModulesViewDetails();

            DetailsUC = GetLibraryDataView();
            SetTags(DetailsUC, Position.Second);

            TypicalViewerUC = GetTypicalViewer();
            SetTags(TypicalViewerUC, Position.Second);

            TypicalVariableAttributeStatusUC = TypicalVariableAttributeStatusController.Value.GetTypicalVariableAttributeStatusView(false);
            SetTags(TypicalVariableAttributeStatusUC.TypicalVariablesView, Position.Second);

            SubscribeToEvents(ModuleBaseUC);
            // The grid receives the sandbox SCADA module, the main columns and the two detail tab
            // definitions, and only after the events above are subscribed.
            ModuleBaseUC.GridController.Configure(ModuleBaseUC, ActiveCompanyStandard.GetSandBoxModule(ModuleType.Scada), GetDisplayFieldsViewMaintenance(), displayFieldsDetailsView);

            CreateInformationUC();
            SetTags(InformationUC, Position.Second);

            ValueSetAttributeValuesUC = GetValueSetAttributeValuesView();
            SetTags(ValueSetAttributeValuesUC, Position.Second);
            GridColumnHeaderRefreshExtender.Value.AddRefreshButton(ModuleBaseUC);

            // Layout is three columns: the module grid, then details over variable status, then
            // typical viewer over value-set values, with the information panel present but hidden.
            var viewInfo = new ViewInfoBuilder(ModuleBaseUC)
                .AddNewColumn(DetailsUC)
                .AddBelow(TypicalVariableAttributeStatusUC)
                .AddNewColumn(TypicalViewerUC)
                .AddBelow(ValueSetAttributeValuesUC)
                .AddHidden(InformationUC)
                .Build();
            DoViewChanged(viewInfo);

            // Seeds the dependent panels from the first grid row. If the grid is empty or that row
            // is not a ModuleScada, null is passed on.
            OnSelectedSelectionTypicalsChanged((ModuleBaseUC.GridView.GetRow(0) as ModuleScada)?.SelectionTypicalScadas.OfType<ISelectionTypicalBase>().ToList());
        }

        private List<GridField> GetDisplayFieldsViewMaintenance()
        {
            var fentavexGridFields = new List<GridField>();

            // Name is the only column given an ascending sort, so rows start ordered by SCADA
            // name.
            fentavexGridFields.Add(new GridField(typeof(string), "Name", ResourceManager.Gridheader_Scada, false, ColumnSortOrder.Ascending));
            fentavexGridFields.Add(new GridField(typeof(string), nameof(ModuleScada.Group), ResourceManager.Gridheader_Group));
            fentavexGridFields.Add(new GridField(typeof(string), nameof(ModuleScada.SubGroup), ResourceManager.Gridheader_SubGroup));
            // Binds the nested path ValueSet.Name, resolved from a lambda so the path follows the
            // property names, and shows it as a probe field.
            fentavexGridFields.Add(new GridField(typeof(string), ExpressionHelper<ModuleBase>.GetMemberName(x => x.ValueSet.Name), ResourceManager.Gridheader_ValueSet, displayFieldType: GridFieldDisplayFieldType.Probe));
            fentavexGridFields.Add(new GridField(typeof(bool), nameof(ModuleScada.Enabled), ResourceManager.Gridheader_Enable));
            // Unbound in-use column with the row settings column attached; it is not backed by a
            // ModuleScada property.
            fentavexGridFields.Add(new GridField(typeof(UnboundColumnType), "UnboundInUse", ResourceManager.Gridheader_InUse, true, ColumnSortOrder.None, shouldRowSettingsColumnBeAttached: true));

            return fentavexGridFields;
        }

        private List<DetailType> GetDetailsScadaModulesViewDetails()
        {
            // Two detail tabs in order: attributes with values, then SCADA typicals bound to
            // SelectionTypicalSoftwares. The typicals tab columns are generated from the session's
            // current SCADA template types.
            var detailTypes = new List<DetailType>
            {
                new DetailType(ResourceManager.Caption_Attributes, nameof(ModuleScada.Attributes), AttributesController.GetDisplayFieldsAttributeWithValues(false)),
                new DetailType(ResourceManager.Caption_ScadaTypicals, nameof(ModuleScada.SelectionTypicalSoftwares), TypicalPropertiesDisplayFieldsBuilder.GetDisplayFieldsForXPCollection(false, TemplateTypeScadaService.Value.GetTemplateTypes(BusinessServices.Data.CurrentSession)))
            };
            return detailTypes;
        }

        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            // The object is cast to ModuleBase before being added to the active company standard's
            // module list.
            ActiveCompanyStandard.Modules.Add(fentavexObject as ModuleBase);
        }

        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            (source as ModuleScada)?.Copy(destination as ICopyable);
        }

        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            // Only SCADA parameters and SCADA values are handled here. For these, a target other
            // than a module or selection typical is refused rather than passed to the base.
            if (GetTMType(e.XpoSources) == TMObjectType.ParameterScada || GetTMType(e.XpoSources) == TMObjectType.ValueScada)
            {
                switch (GetTMType(e.Target))
                {
                    case TMObjectType.ScadaModule:
                        return BusinessServices.Linker.Accepts(e.Target as ILinkedOwner, e.XpoSources);
                    case TMObjectType.SelectionTypicalScada:
                        // A selection typical target is checked against its owning module, since
                        // linking always lands on the module.
                        return BusinessServices.Linker.Accepts((e.Target as SelectionTypicalScada)?.ModuleScada, e.XpoSources);
                    default:
                        return false;
                }
            }

            return base.DoAcceptsObjects(sender, e);
        }

        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            if (GetTMType(e.XpoSources) == TMObjectType.ParameterScada || GetTMType(e.XpoSources) == TMObjectType.ValueScada)
            {
                switch (GetTMType(e.Target))
                {
                    case TMObjectType.ScadaModule:
                        // Dropping on the module itself passes sequence position 0.
                        e.LinkedItems = LinkTypicalToModule(e.XpoSources.ToList(), e.Target as ModuleScada, 0);
                        break;
                    case TMObjectType.SelectionTypicalScada:
                        // Dropping on a selection typical passes the position after it: a target
                        // with SequenceNumber 3 passes 4.
                        e.LinkedItems = LinkTypicalToModule(e.XpoSources.ToList(), (e.Target as SelectionTypicalScada).GetOwner() as ModuleScada, (e.Target as SelectionTypicalScada).SequenceNumber + 1);
                        break;
                    default:
                        // Returning here skips DoSaveAll, so an unsupported target saves nothing.
                        return;
                }
            }
            else
            {
                base.OnDoSetLink(sender, e);
            }

            // Both the SCADA branch and the base branch end with a save of all changes.
            DoSaveAll();
        }

        /// <summary>
        /// Evaluated on every access, so template types always come from the current session.
        /// </summary>
        protected override IEnumerable<ITemplateTypeBase> TemplateTypes => TemplateTypeScadaService.Value.GetTemplateTypes(BusinessServices.Data.CurrentSession);

        public override void DoOnChanged(GridView gridView, IFentavexBase entity)
        {
            // A missing grid view ignores the change completely; the base handler is not called
            // either.
            if (gridView == null)
            {
                return;
            }

            // The memo description is cleared when the changed entity is not a SCADA module.
            SetMemoDescription(entity is ModuleScada ? entity : null);
            base.DoOnChanged(gridView, entity);
        }

        internal protected override void ReloadData()
        {
            BuildForm();
        }

        /// <summary>
        /// Same two target cases as OnDoSetLink, but with no source-type check and no save. Other
        /// types leave LinkedItems unchanged.
        /// </summary>
        protected override void SetLinkedItems(TMObjectType tmType, SetLinkEventArgs e)
        {
            switch (tmType)
            {
                case TMObjectType.ScadaModule:
                    e.LinkedItems = LinkTypicalToModule(e.XpoSources.ToList(), e.Target as ModuleScada, 0);
                    break;
                case TMObjectType.SelectionTypicalScada:
                    e.LinkedItems = LinkTypicalToModule(e.XpoSources.ToList(), (e.Target as SelectionTypicalScada).GetOwner() as ModuleScada, (e.Target as SelectionTypicalScada).SequenceNumber + 1);
                    break;
            }
        }

        protected override ModulePermission ModulePermission => ModulePermission.SCADA;

        protected override TabPage CreateTabPageCustomDetail()
        {
            // The typicals control receives the create-modules button, the shared delegates and
            // the module context menu before it is wrapped in a tab.
            var scadaTypicals = TypicalScadaController.GetTypicalSystemData();
            AddButtonCreateModules(scadaTypicals);
            SetDelegates(scadaTypicals);
            ModuleContextMenuExtender.ExtendUC(scadaTypicals);

            var tabPageScadaTypicals = new TabPage
            {
                Name = ResourceManager.Caption_ScadaTypicals,
                Control = scadaTypicals
            };
            SetTags(tabPageScadaTypicals.Control, Position.Second);

            return tabPageScadaTypicals;
        }

        protected override object GetDataSourceDetailViewOne(FentavexGridView subGrid)
        {
            // Data source for detail view one: the parent module's attributes, or null when the
            // parent row is not a ModuleScada.
            return (subGrid.ParentRow as ModuleScada)?.Attributes;
        }

        protected override object GetDataSourceDetailViewTwo(FentavexGridView subGrid)
        {
            // Data source for detail view two: the parent module's SelectionTypicalSoftwares,
            // matching the second detail tab defined above.
            return (subGrid.ParentRow as ModuleScada)?.SelectionTypicalSoftwares;
        }

        protected override Type GetModuleType()
        {
            return typeof(ModuleScada);
        }
    }
}
