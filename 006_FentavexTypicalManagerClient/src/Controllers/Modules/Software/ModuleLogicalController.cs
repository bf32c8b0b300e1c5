/*
 * Builds and runs the logical-module maintenance screen. It shows a main grid of logical modules
 * with attribute and selection-typical detail levels, plus side panels for library details,
 * variable attribute status, the typical viewer, value-set attribute values and a hidden
 * information panel. BuildForm creates and lays out these views, and ReloadData calls it again.
 * Dragging typicals onto a module or onto one of its selection typicals is checked in
 * DoAcceptsObjects and carried out in OnDoSetLink through LinkTypicalToModule, followed by a save.
 * Other drops go to the base controller.
 */
using DevExpress.Data;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu;
using Fentavex.TypicalManager.Services;
using static Fentavex.TypicalManager.Client.UserControls.TabViewUC;

namespace Fentavex.TypicalManager.Client.Controllers.Modules.Software
{
    internal class ModuleLogicalController : ModuleSoftwareController, IFormPresenter
    {
        private ITypicalLogicalController TypicalLogicalController { get; }
        private ITypicalLogicalDisplayFieldsBuilder TypicalLogicalDisplayFieldsBuilder { get; }
        private Lazy<ITemplateTypeManager<ITemplateTypeLogical>> TemplateTypeLogicalService { get; }

        public ModuleLogicalController()
            : base(GuiView.ActiveView, ServiceLocator.Get<Lazy<ITypicalVariableAttributeStatusController>>(), ServiceLocator.Get<Lazy<IGridColumnRefreshInUseExtender>>(),
                  ServiceLocator.Get<IModuleContextMenuExtender>(), ServiceLocator.Get<ICreateModulesFormController>(), ServiceLocator.Get<IModuleProvider<IModuleLogical>>(), ServiceLocator.Get<IButtonPanelBuilder>())
        {
            // This controller is created directly against the active view, while the other
            // collaborators come from ServiceLocator.
            this.TypicalLogicalController = new TypicalLogicalController(GuiView.ActiveView);
            TypicalLogicalDisplayFieldsBuilder = ServiceLocator.Get<ITypicalLogicalDisplayFieldsBuilder>();
            // Lazy, so the template type manager is resolved only when detail fields or
            // TemplateTypes first need it.
            TemplateTypeLogicalService = ServiceLocator.Get<Lazy<ITemplateTypeManager<ITemplateTypeLogical>>>();
        }


        /// <summary>
        /// Panels are created and tagged before SubscribeToEvents and before the grid is
        /// configured. The information panel is created only after Configure.
        /// </summary>
        public void BuildForm()
        {
            // Create
            ModuleBaseUC = new ModuleBaseUC(GuiView.BaseForm, DragDropMode.KeepBaseViewActive);
            SetTags(ModuleBaseUC, Position.Left);
            SetDelegates(ModuleBaseUC);
            // Computed early because Configure at the grid step needs these detail levels.
            List<DetailType> detailTypes = GetDetailsLogicalModulesViewDetails();

            DetailsUC = GetLibraryDataView();
            SetTags(DetailsUC, Position.Right);
            TypicalViewerUC = GetTypicalViewer();
            SetTags(TypicalViewerUC, Position.Right);
            TypicalVariableAttributeStatusUC = TypicalVariableAttributeStatusController.Value.GetTypicalVariableAttributeStatusView(false);
            SetTags(TypicalVariableAttributeStatusUC.TypicalVariablesView, Position.Right);
            SubscribeToEvents(ModuleBaseUC);

            // Binds the grid to the company standard's sandbox module for the Logical type, using
            // the main columns and the two detail levels.
            ModuleBaseUC.GridController.Configure(ModuleBaseUC, ActiveCompanyStandard.GetSandBoxModule(ModuleType.Logical), GetDisplayFieldsViewMaintenance(), detailTypes);

            CreateInformationUC();
            SetTags(InformationUC, Position.Right);

            ValueSetAttributeValuesUC = GetValueSetAttributeValuesView();
            SetTags(ValueSetAttributeValuesUC, Position.Right);

            // Enrich
            GridColumnHeaderRefreshExtender.Value.AddRefreshButton(ModuleBaseUC);

            // Act
            ViewInfoDto viewInfoDto = new ViewInfoBuilder(ModuleBaseUC)
                    .AddNewColumn(DetailsUC)
                    .AddBelow(TypicalVariableAttributeStatusUC)
                    .AddNewColumn(TypicalViewerUC)
                    .AddBelow(ValueSetAttributeValuesUC)
                    .AddHidden(InformationUC)
                    .Build();

            // The layout puts the module grid first. Its next column holds details above variable
            // status, the column after that holds the typical viewer above value-set values, and
            // the information panel stays hidden.
            DoViewChanged(viewInfoDto);
            // Seeds the dependent panels from the first grid row. If the grid is empty or row 0 is
            // not a ModuleLogical, null is passed instead of a list.
            OnSelectedSelectionTypicalsChanged((ModuleBaseUC.GridView.GetRow(0) as ModuleLogical)?.SelectionTypicalLogicals.OfType<ISelectionTypicalBase>().ToList());
        }

        /// <summary>
        /// Name is the only column sorted ascending. UnboundInUse is the only field built with an
        /// unbound type.
        /// </summary>
        private List<GridField> GetDisplayFieldsViewMaintenance()
        {
            List<GridField> gridFields = new List<GridField>();

            gridFields.Add(new GridField(typeof(string), "Name", TextResources.Get("Gridheader_Logical"), false, ColumnSortOrder.Ascending, true, false));
            gridFields.Add(new GridField(typeof(string), "Group", TextResources.Get("Gridheader_Group"), false));
            gridFields.Add(new GridField(typeof(string), "SubGroup", TextResources.Get("Gridheader_SubGroup"), false));
            // The property path is taken from a lambda, so the column follows a rename of
            // ValueSet.Name.
            gridFields.Add(new GridField(typeof(string), DataMember<ModuleBase>.GetPropertyName(x => x.ValueSet.Name), TextResources.Get("Gridheader_ValueSet"), false, ColumnSortOrder.None, GridFieldDisplayFieldType.ComboBox));
            gridFields.Add(new GridField(typeof(bool), "Enabled", TextResources.Get("Gridheader_Enable"), false));
            gridFields.Add(new GridField(typeof(UnboundColumnType), "UnboundInUse", TextResources.Get("Gridheader_InUse"), true, ColumnSortOrder.None, GridFieldDisplayFieldType.Text, true));

            return gridFields;
        }

        /// <summary>
        /// The list order matters. The first entry feeds GetDataSourceDetailViewOne (Attributes)
        /// and the second feeds GetDataSourceDetailViewTwo (SelectionTypicalSoftwares).
        /// </summary>
        private List<DetailType> GetDetailsLogicalModulesViewDetails()
        {
            List<DetailType> details = new List<DetailType>();

            details.Add(new DetailType(TextResources.Get("Caption_Attributes"), "Attributes", AttributesController.GetDisplayFieldsAttributeWithValues(false, true)));
            // The columns depend on the template types in the current session when the form is
            // built, so later template changes need a ReloadData.
            details.Add(new DetailType(TextResources.Get("Caption_LogicalTypicals"), "SelectionTypicalSoftwares", TypicalLogicalDisplayFieldsBuilder.GetDisplayFieldsForXPCollection(false,
                TemplateTypeLogicalService.Value.GetTemplateTypes(BusinessServices.Data.CurrentSession))));

            return details;
        }

        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            // New modules are added to the active company standard's module collection.
            ActiveCompanyStandard.Modules.Add(fentavexObject as ModuleBase);
        }

        /// <summary>
        /// Copies only when the source is a ModuleLogical; any other source does nothing.
        /// </summary>
        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            (source as ModuleLogical)?.Copy(destination as ICopyable);
        }

        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            // Only typical or software-typical sources are handled here; every other source type
            // is judged by the base controller.
            TMObjectType tmType = GetTMType(e.XpoSources);
            if (tmType == TMObjectType.Typical || tmType == TMObjectType.TypicalSoftware)
            {
                // A module target is checked by the linker directly, and a selection-typical
                // target is checked against its owning module. Any other target rejects the drop.
                TMObjectType tmTypeTarget = GetTMType(e.Target);
                switch (tmTypeTarget)
                {
                    case TMObjectType.LogicalModule:
                        return BusinessServices.Linker.Accepts(e.Target as ILinkedOwner, e.XpoSources);
                    case TMObjectType.SelectionTypicalLogical:
                        return BusinessServices.Linker.Accepts((e.Target as SelectionTypicalLogical)?.ModuleLogical, e.XpoSources);
                }
                return false;
            }
            return base.DoAcceptsObjects(sender, e);
        }

        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            // Uses the same source and target split as DoAcceptsObjects, so the accept check and
            // the link action stay consistent.
            TMObjectType tmType = GetTMType(e.XpoSources);
            if (tmType == TMObjectType.Typical || tmType == TMObjectType.TypicalSoftware)
            {
                TMObjectType tmTypeTarget = GetTMType(e.Target);
                switch (tmTypeTarget)
                {
                    case TMObjectType.LogicalModule:
                        e.LinkedItems = LinkTypicalToModule(e.XpoSources.ToList(), e.Target as ModuleLogical);
                        break;

                    case TMObjectType.SelectionTypicalLogical:

                        // For a selection-typical target, the typicals are linked to the owning
                        // module after the target. For example, dropping on SequenceNumber 3
                        // inserts at position 4.
                        ModuleLogical moduleLogical = (e.Target as SelectionTypicalLogical)?.GetOwner() as ModuleLogical;
                        e.LinkedItems = LinkTypicalToModule(e.XpoSources.ToList(), moduleLogical, (e.Target as IFentavexOid).SequenceNumber + 1);
                        break;

                    // This path returns before DoSaveAll, so nothing is saved for an unhandled
                    // target.
                    default:
                        return;
                }
            }
            else
            {
                base.OnDoSetLink(sender, e);
            }
            // Reached after a handled typical link or after the base handler, and persists the
            // change.
            DoSaveAll();
        }


        /// <summary>
        /// Re-queried from the current session on every access rather than cached.
        /// </summary>
        protected override IEnumerable<ITemplateTypeBase> TemplateTypes => TemplateTypeLogicalService.Value.GetTemplateTypes(BusinessServices.Data.CurrentSession);

        public override void DoOnChanged(GridView gridView, IFentavexBase entity)
        {
            // A null grid view skips both the memo update and the base handling.
            if (gridView == null) { return; }

            // The memo description is refreshed before the base reacts to the change.
            SetMemoDescription(entity as ModuleLogical);

            base.DoOnChanged(gridView, entity);
        }

        protected internal override void ReloadData()
        {
            // Rebuilds the whole form, including a new ModuleBaseUC.
            BuildForm();
        }

        /// <summary>
        /// Matches the target switch in OnDoSetLink but neither checks the source type nor saves.
        /// Other targets leave LinkedItems unchanged.
        /// </summary>
        protected override void SetLinkedItems(TMObjectType tmType, SetLinkEventArgs e)
        {
            switch (tmType)
            {
                case TMObjectType.LogicalModule:
                    e.LinkedItems = LinkTypicalToModule(e.XpoSources.ToList(), e.Target as ModuleLogical);
                    break;
                case TMObjectType.SelectionTypicalLogical:
                    e.LinkedItems = LinkTypicalToModule(e.XpoSources.ToList(), (e.Target as SelectionTypicalLogical)?.GetOwner() as ModuleLogical, (e.Target as IFentavexOid).SequenceNumber + 1);
                    break;
            }
        }

        protected override ModulePermission ModulePermission
        {
            // Access to this module is governed by the Logical_plc_dcs permission.
            get { return ModulePermission.Logical_plc_dcs; }
        }

        protected override TabPage CreateTabPageCustomDetail()
        {
            // The custom tab shows the typical system data grid. It gets the create-modules
            // button, the same delegates as the main grid and the module context menu.
            BaseGridUC baseGridUC = TypicalLogicalController.GetTypicalSystemData();

            AddButtonCreateModules(baseGridUC);
            SetDelegates(baseGridUC);
            ModuleContextMenuExtender.ExtendUC(baseGridUC);
            TabPage tabPage = new TabPage()
            {
                Name = TextResources.Get("Caption_LogicalTypicals"),
                Control = baseGridUC
            };
            // Tagged to the right, like the other side panels.
            SetTags(tabPage.Control, Position.Right);

            return tabPage;
        }

        protected override Type GetModuleType()
        {
            return typeof(ModuleLogical);
        }

        protected override object GetDataSourceDetailViewOne(FentavexGridView subGrid)
        {
            // Returns null when the parent row is not a ModuleLogical, leaving the first detail
            // level without data.
            return (subGrid.ParentRow as ModuleLogical)?.Attributes;
        }

        protected override object GetDataSourceDetailViewTwo(FentavexGridView subGrid)
        {
            // Same null rule for the second, selection-typical detail level.
            return (subGrid.ParentRow as ModuleLogical)?.SelectionTypicalSoftwares;
        }
    }
}
