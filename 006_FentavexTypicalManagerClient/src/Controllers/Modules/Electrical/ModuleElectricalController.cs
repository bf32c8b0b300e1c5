/*
 * Shows electrical modules in a master grid, with detail panes for library data tabs, typical
 * configuration, typical viewer, variable attribute status, value set attribute values and
 * information. The constructor resolves services through ServiceLocator and wires the context-menu
 * and create-modules-form events. BuildForm then creates the controls, loads the current session's
 * modules into the grid and lays out the panes. Typicals picked in the library tab or context menu
 * go to the create-modules form, whose callback creates or loads modules, saves, reloads the grid
 * and selects the last one. Drops onto module or selection-typical rows are checked by the linker,
 * then linked and saved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Ninject;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Services;
using Resource = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.Modules.Electrical
{
    internal class ModuleElectricalController : ModuleBaseController, IFormPresenter
    {
        /// <summary>
        /// Supplies modules for the current session, both as the grid's data source and for
        /// creating or loading modules in CreateModules.
        /// </summary>
        private IModuleProvider<IModuleElectrical> ModuleElectricalService { get; }
        /// <summary>
        /// Supplies the template types that are passed to the create-modules form.
        /// </summary>
        private ITemplateTypeManager<ITemplateTypeElectrical> TemplateTypeElectricalService { get; }

        /// <summary>
        /// Used for the electrical typicals library tab and for the detail fields of the
        /// SelectionTypicalElectricals level.
        /// </summary>
        private readonly TypicalElectricalController fTypicalElectricalController;
        private readonly IModuleElectricalDisplayFieldsBuilder fDisplayFieldBuilder;

        /// <summary>
        /// SetEvents must run last, because it subscribes to the extender and form controller that
        /// are assigned just above it.
        /// </summary>
        public ModuleElectricalController() : base(GuiView.None, ServiceLocator.GetInstance<Lazy<ITypicalVariableAttributeStatusController>>(), ServiceLocator.GetInstance<Lazy<IGridColumnRefreshInUseExtender>>())
        {
            fTypicalElectricalController = new TypicalElectricalController(GuiView.None, ServiceLocator.GetInstance<Lazy<IGridColumnRefreshInUseExtender>>());
            fDisplayFieldBuilder = ServiceLocator.GetInstance<IModuleElectricalDisplayFieldsBuilder>();
            ModuleContextMenuExtender = ServiceLocator.GetInstance<IModuleContextMenuExtender>();
            CreateModulesFormController = ServiceLocator.GetInstance<ICreateModulesFormController>();
            TemplateTypeElectricalService = ServiceLocator.GetInstance<ITemplateTypeManager<ITemplateTypeElectrical>>();
            ModuleElectricalService = ServiceLocator.GetInstance<IModuleProvider<IModuleElectrical>>();
            ButtonPanelBuilder = ServiceLocator.GetInstance<IButtonPanelBuilder>();
            SetEvents();
        }

        private IModuleContextMenuExtender ModuleContextMenuExtender { get; }

        private ICreateModulesFormController CreateModulesFormController { get; }

        private IButtonPanelBuilder ButtonPanelBuilder { get; }

        /// <summary>
        /// Runs once per controller, so both handlers stay attached for the controller's whole
        /// lifetime.
        /// </summary>
        private void SetEvents()
        {
            ModuleContextMenuExtender.ShowCreateModulesFormEventHandler += ShowCreateModulesForm;
            CreateModulesFormController.OnCreateModule += OnCreateModule;
        }

        /// <summary>
        /// Builds the whole view from scratch. ReloadData also calls it, so each call creates new
        /// user controls and subscribes to them again.
        /// </summary>
        public void BuildForm()
        {
            ModuleBaseUC = new ModuleBaseUC(GuiView.ModuleElectrical, DragDropMode.DragAndDrop);
            SetTags(ModuleBaseUC, Position.Master);

            // Computed before Configure, which takes these detail-level definitions together with
            // the module list and master display fields.
            var detailFields = GetDetailsModulesElectrical();

            DetailsUC = GetLibraryDataView();
            SetTags(DetailsUC, Position.Detail);
            TypicalElectricalConfigurationUC = GetElectricalTypicalConfiguration();
            SetTags(TypicalElectricalConfigurationUC, Position.Detail);
            TypicalViewerUC = GetTypicalViewer();
            SetTags(TypicalViewerUC, Position.Detail);
            TypicalVariableAttributeStatusUC = TypicalVariableAttributeStatusController.Value.GetTypicalVariableAttributeStatusView(false);
            SetTags(TypicalVariableAttributeStatusUC.TypicalVariablesView, Position.Detail);

            // Runs after the detail controls exist and before the grid receives its data source.
            SubscribeToEvents(ModuleBaseUC);

            // The grid gets the current session's modules, the master display fields and the two
            // detail levels built by GetDetailsModulesElectrical.
            ModuleBaseUC.GridController.Configure(ModuleBaseUC, ModuleElectricalService.GetModules(BusinessServices.Data.CurrentSession, false), fDisplayFieldBuilder.GetDisplayFieldsModules(), detailFields);
            CreateInformationUC();
            SetTags(InformationUC, Position.Detail);
            ValueSetAttributeValuesUC = GetValueSetAttributeValuesView();
            SetTags(ValueSetAttributeValuesUC, Position.Detail);
            SetDelegates(ModuleBaseUC);

            // The first column holds the details tabs, with variable status below at one third of
            // the height. The second column stacks configuration, viewer and value set attribute
            // values. The information pane is added hidden.
            var viewInfoDto = new ViewInfoBuilder(ModuleBaseUC)
                              .AddNewColumn(DetailsUC)
                              .AddBelow(TypicalVariableAttributeStatusUC)
                              .WithHeightRatio(0.3333333333333333)
                              .AddNewColumn(TypicalElectricalConfigurationUC)
                              .AddBelow(TypicalViewerUC)
                              .AddBelow(ValueSetAttributeValuesUC)
                              .AddHidden(InformationUC).Build();

            GridColumnHeaderRefreshExtender.Value.AddRefreshButton(ModuleBaseUC);

            DoViewChanged(viewInfoDto);

            // Seeds the variable status view from the first grid row. An empty grid, or a row 0
            // that is not a ModuleElectrical, passes null.
            OnSelectedSelectionTypicalsChanged((ModuleBaseUC.GridView.GetRow(0) as ModuleElectrical)
                                               ?.SelectionTypicalElectricals.OfType<ISelectionTypicalBase>().ToList());
        }

        /// <summary>
        /// Two detail levels. Each key string equals the property that GetDataSourceDetailViewOne
        /// and GetDataSourceDetailViewTwo read from the parent row, Attributes and
        /// SelectionTypicalElectricals.
        /// </summary>
        private List<DetailType> GetDetailsModulesElectrical()
        {
            var detailFields = new List<DetailType>(2);

            var caption_Attributes = Resource.Caption_Attributes;
            var caption_ElectricalTypicals = Resource.Caption_ElectricalTypicals;

            detailFields.Add(new DetailType(caption_Attributes, "Attributes", AttributesController.GetDisplayFieldsAttributeWithValues(false, true)));
            detailFields.Add(new DetailType(caption_ElectricalTypicals, "SelectionTypicalElectricals", fTypicalElectricalController.GetDetailFields_ElectricalTypicals_ElectricalModules()));

            return detailFields;
        }

        /// <summary>
        /// Adds the cell-style and editor hooks on top of the base subscriptions.
        /// </summary>
        protected override void SubscribeToEvents(ModuleBaseUC contentUC)
        {
            base.SubscribeToEvents(contentUC);
            contentUC.RowCellSetStyleEvent += contentUC_RowCellSetStyleEvent;
            contentUC.BeforeShowingGridEditor += DoBeforeShowingGridEditor;
        }

        /// <summary>
        /// Only the DerivedFromTypical column of an electrical module row gets its own tooltip.
        /// Every other cell falls back to the base message.
        /// </summary>
        protected override string GetToolTipMessage(IFentavexBase rowItem, string columnFieldName)
        {
            return rowItem is IModuleElectrical && columnFieldName == "DerivedFromTypical" ? Resource.ToolTip_ModuleIsDerivedFromTypical : base.GetToolTipMessage(rowItem, columnFieldName);
        }

        /// <summary>
        /// Acts only on SelectionTypicalElectrical rows. Module rows and other grids keep the
        /// editor state the base logic gave them.
        /// </summary>
        private void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            if (!(sender is GridView gridView) || !(gridView.GetRow(e.RowHandle) is SelectionTypicalElectrical selectionTypical))
            {
                return;
            }

            switch (e.Column.FieldName)
            {
                case "NewTemplate":
                {
                    // The cell is read-only whenever the selection typical reports that its new
                    // template cannot be edited.
                    e.ReadOnly = !selectionTypical.IsNewTemplateEditable;
                    break;
                }
                // The template type is locked when the typical's plugin module setting has one
                // specific name. The active editor is then closed so it cannot stay open for
                // input.
                case "TemplateTypeElectrical!":
                    e.ReadOnly = selectionTypical.TypicalElectrical.PluginModuleSetting.Name == "Eplan Cogineer/eBuild";
                    if (e.ReadOnly)
                    {
                        gridView.CloseEditor();
                    }

                    break;
            }
        }

        /// <summary>
        /// Mirrors DoBeforeShowingGridEditor, painting exactly the cells made read-only there with
        /// the disabled colour. The two switches must be changed together.
        /// </summary>
        private void contentUC_RowCellSetStyleEvent(object sender, RowCellStyleEventArgs e)
        {
            if (!(sender is GridView gridView) || !(gridView.GetRow(e.RowHandle) is SelectionTypicalElectrical selectionTypical))
            {
                return;
            }

            switch (e.Column.FieldName)
            {
                case "NewTemplate":

                    if (!selectionTypical.IsNewTemplateEditable)
                    {
                        e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
                    }

                    break;
                case "TemplateTypeElectrical!":
                    if (selectionTypical.TypicalElectrical.PluginModuleSetting.Name == "Eplan Cogineer/eBuild")
                    {
                        e.Appearance.BackColor = GuiSupport.Appearance.ItemDisabledColor;
                    }

                    break;
            }
        }

        /// <summary>
        /// Adds a button to the typical library grid. Clicking it runs the EventArgs overload of
        /// ShowCreateModulesForm.
        /// </summary>
        private void AddButtonCreateModules(IBaseGridUC typicalGridUC)
        {
            var createModulesButtonBuilder = ButtonPanelBuilder.WithCustomButton(Resource.Caption_CreateModules, ShowCreateModulesForm,
                                                                                 out var createModuleButton);
            SetCreateModuleButtonEnabled(createModuleButton, typicalGridUC);
            typicalGridUC.Controls.Add(createModulesButtonBuilder.Build());
        }

        private void SetCreateModuleButtonEnabled(SimpleButton createModuleButton, IBaseGridUC typicalGridUC)
        {
            // At first the button depends only on whether the grid has rows. After any selection
            // change it depends on at least one record being selected, and becomes false when
            // GetSelectedRecords returns null.
            createModuleButton.Enabled = typicalGridUC.GridView.RowCount > 0;
            // The lambda captures the button and grid, so the handler lives as long as the grid
            // view.
            typicalGridUC.GridView.SelectionChanged += (sender, args) => createModuleButton.Enabled = typicalGridUC.GetSelectedRecords()?.Any() ?? false;
        }

        /// <summary>
        /// Context-menu path. Items are reversed before showing the form, just as on the button
        /// path.
        /// </summary>
        private void ShowCreateModulesForm(object sender, ItemsEventArgs<ITypicalBase> e)
        {
            ShowCreateModulesForm(e.Items.Reverse().ToList());
        }

        /// <summary>
        /// Button path, reading the selection from the active tab of DetailsUC. It returns quietly
        /// when DetailsUC is not a TabViewUC. A tab whose control is not an IBaseGridUC yields
        /// null, which the list overload ignores.
        /// </summary>
        private void ShowCreateModulesForm(object sender, EventArgs e)
        {
            if (!(DetailsUC is TabViewUC tabViewUC))
            {
                return;
            }

            var detailList = tabViewUC.TabPages[tabViewUC.SelectedPageIndex].Control as IBaseGridUC;
            var selectedRecords = detailList?.GetSelectedRecords();

            ShowCreateModulesForm(selectedRecords?.OfType<ITypicalBase>().Reverse().ToList());
        }

        /// <summary>
        /// Shared entry point. A null or empty list does nothing, so the form only opens with at
        /// least one typical.
        /// </summary>
        private void ShowCreateModulesForm(List<ITypicalBase> typicals)
        {
            if (typicals?.Any() != true)
            {
                return;
            }

            CreateModulesFormController.ShowForm(TemplateTypeElectricalService.GetTemplateTypes(BusinessServices.Data.CurrentSession), typicals, ModulePermission.Electrical, null);
        }

        /// <summary>
        /// Callback from the form. Saving and closing happen only when at least one module was
        /// produced and the form controller validates them; otherwise the form stays open.
        /// </summary>
        private void OnCreateModule(object sender, ItemEventArgs<ModuleBaseDto> e)
        {
            var createdModules = CreateModules(e.Item).OfType<IModuleBase>().ToList();

            if (createdModules?.Any() != true || !CreateModulesFormController.IsModuleValid(createdModules))
            {
                return;
            }

            DoSaveAll();
            CreateModulesFormController.CloseForm();
            // Data is fetched again after saving so new modules appear. The last created module
            // becomes the active row, so if three are created, the third is selected.
            ModuleBaseUC.GridControl.DataSource = ModuleElectricalService.GetModules(BusinessServices.Data.CurrentSession, false);
            ModuleBaseUC.SetActiveRow(createdModules.Last());
        }

        /// <summary>
        /// When the DTO says typicals have their own module, LoadModules may return several modules
        /// and ShowIgnoredTypicals reports the skipped typicals. Otherwise exactly one module is
        /// created.
        /// </summary>
        private IEnumerable<IModuleElectrical> CreateModules(ModuleBaseDto moduleBaseDto)
        {
            List<IModuleElectrical> moduleElectricals = [];
            if (moduleBaseDto.HasTypicalOwnModule)
            {
                var modules = ModuleElectricalService.LoadModules(BusinessServices.Data.CurrentSession, moduleBaseDto).ToList();
                ShowIgnoredTypicals(modules, moduleBaseDto);
                moduleElectricals.AddRange(modules);
            }
            else
            {
                moduleElectricals.Add(ModuleElectricalService.CreateModule(BusinessServices.Data.CurrentSession, moduleBaseDto));
            }

            return moduleElectricals;
        }

        /// <summary>
        /// Uses an as-cast, so an object that is not a ModuleBase is added as null.
        /// </summary>
        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            ActiveCompanyStandard.Modules.Add(fentavexObject as ModuleBase);
        }

        /// <summary>
        /// Copies only when the source is a ModuleElectrical; any other source leaves the
        /// destination unchanged.
        /// </summary>
        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            (source as ModuleElectrical)?.Copy(destination as ICopyable);
        }

        /// <summary>
        /// Only the first source's type decides. An electrical typical or module may be dropped
        /// only on a module row, or on a selection-typical row checked against its
        /// ModuleElectrical. Any other target is refused, and other source types go to the base
        /// logic.
        /// </summary>
        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            switch (GetTMType(e.XpoSources.FirstOrDefault()))
            {
                case TMObjectType.TypicalElectrical:
                case TMObjectType.ElectricalModule:
                    switch (GetTMType(e.Target))
                    {
                        case TMObjectType.ElectricalModule:
                            return BusinessServices.Linker.Accepts(e.Target as ILinkedOwner, e.XpoSources);
                        case TMObjectType.SelectionTypicalElectrical:
                            return BusinessServices.Linker.Accepts((e.Target as SelectionTypicalElectrical)?.ModuleElectrical, e.XpoSources);
                    }

                    return false;
            }

            return base.DoAcceptsObjects(sender, e);
        }

        /// <summary>
        /// Performs the link after DoAcceptsObjects. Every path except the unknown-target return
        /// ends with DoSaveAll, including the base branch.
        /// </summary>
        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            switch (GetTMType(e.XpoSources))
            {
                case TMObjectType.TypicalElectrical:
                case TMObjectType.ElectricalModule:
                    switch (GetTMType(e.Target))
                    {
                        case TMObjectType.ElectricalModule:
                            // Dropping on a module row inserts the sources at sequence position 0,
                            // the start of its typical list.
                            e.LinkedItems = LinkTypicalToModule(e.XpoSources.ToList(), e.Target as ModuleElectrical, 0);
                            break;
                        case TMObjectType.SelectionTypicalElectrical:
                            // Dropping on a selection typical inserts after it, in its owning
                            // module. For example, a target with SequenceNumber 4 inserts at 5.
                            e.LinkedItems = LinkTypicalToModule(e.XpoSources.ToList(), (e.Target as SelectionTypicalElectrical)?.GetOwner() as ModuleElectrical,
                                                                (e.Target as IFentavexOid).SequenceNumber + 1);
                            break;
                        default:
                            // Returns before DoSaveAll, so nothing is saved for an unsupported
                            // target.
                            return;
                    }

                    break;
                default:
                    base.OnDoSetLink(sender, e);
                    break;
            }

            DoSaveAll();
        }

        /// <summary>
        /// A null grid view ignores the change completely, including the base handling.
        /// </summary>
        public override void DoOnChanged(GridView gridView, IFentavexBase entity)
        {
            if (gridView == null)
            {
                return;
            }

            SetCopyButtonAvailability(entity);
            // The memo description is shown only for electrical modules. Any other entity clears
            // it by passing null.
            SetMemoDescription(entity is ModuleElectrical ? entity : null);
            base.DoOnChanged(gridView, entity);
        }

        /// <summary>
        /// Copy is enabled only for electrical modules not derived from a typical. Any other
        /// entity, including null, disables it.
        /// </summary>
        private void SetCopyButtonAvailability(IFentavexBase entity) =>
            ModuleBaseUC.SetCopyButtonAvailability(entity is IModuleElectrical  { DerivedFromTypical: false });

        /// <summary>
        /// Reload rebuilds the entire form, with all its controls, instead of just refreshing data.
        /// </summary>
        protected internal override void ReloadData()
        {
            BuildForm();
        }

        /// <summary>
        /// A selected selection typical gets an editable configuration. The viewer is cleared when
        /// its module is derived from a typical, and shows the typical's file otherwise.
        /// </summary>
        protected override void OnSelectionTypicalChanged(SelectionTypicalBase typical)
        {
            if (!(typical is SelectionTypicalElectrical selectionTypicalElectrical))
            {
                return;
            }

            TypicalConfigurationController.SetData(new TypicalElectricalConfigurationDto(selectionTypicalElectrical));
            if (typical.Module.DerivedFromTypical)
            {
                SetTypicalViewerData(null, null, DataType.NoData, null);
            }
            else
            {
                SetTypicalViewerData(typical.FileName, typical.Name, DataType.Typical, typical.TypicalImagePath);
            }
        }

        protected override void OnSelectedSelectionTypicalsChanged(List<ISelectionTypicalBase> typicals)
        {
            TypicalVariableAttributeStatusController.Value.SetVariableStatus(typicals);
        }

        /// <summary>
        /// A library typical gets a read-only configuration and clears the variable status, because
        /// no module selection applies to it.
        /// </summary>
        protected override void OnTypicalChanged(TypicalBase typical)
        {
            if (!(typical is TypicalElectrical typicalElectrical))
            {
                return;
            }

            TypicalConfigurationController.SetDataReadonly(new TypicalElectricalConfigurationDto(typicalElectrical));
            TypicalVariableAttributeStatusController.Value.ClearVariableStatus();
            SetTypicalViewerData(typical.FileName, typical.Name, DataType.Typical, typical.TypicalImagePath);
        }

        protected override bool IsTypicalDetailViewVisible(IFentavexGridView visibleDetailView)
        {
            // Matches the key of the second detail level set in GetDetailsModulesElectrical.
            return visibleDetailView.LevelName == "SelectionTypicalElectricals";
        }

        protected override IEnumerable<ISelectionTypicalBase> GetAllSelectedTypicals(IModuleBase moduleBase)
        {
            // Returns an empty sequence for null or non-electrical modules, so callers never
            // receive null.
            return (IEnumerable<ISelectionTypicalBase>)(moduleBase as ModuleElectrical)?.SelectionTypicalElectricals ?? Enumerable.Empty<ISelectionTypicalBase>();
        }

        /// <summary>
        /// The custom detail tab hosts the electrical typicals library grid with the create-modules
        /// button, delegates and context menu.
        /// </summary>
        protected override TabViewUC.TabPage CreateTabPageCustomDetail()
        {
            var typicalGridUC = fTypicalElectricalController.GetLibraryDataTypicalsElectrical();
            AddButtonCreateModules(typicalGridUC);
            SetDelegates(typicalGridUC);
            ModuleContextMenuExtender.ExtendUC(typicalGridUC);
            var tabPage = new TabViewUC.TabPage
                          {
                              Name = Resource.Caption_ElectricalTypicals,
                              Control = typicalGridUC
                          };
            SetTags(tabPage.Control, Position.Detail);
            return tabPage;
        }

        protected override Type GetModuleType()
        {
            return typeof(ModuleElectrical);
        }

        /// <summary>
        /// First detail level, the parent module's Attributes. Null when the parent row is not a
        /// ModuleElectrical.
        /// </summary>
        protected override object GetDataSourceDetailViewOne(FentavexGridView subGrid)
        {
            return (subGrid.ParentRow as ModuleElectrical)?.Attributes;
        }

        /// <summary>
        /// Second detail level, the parent module's SelectionTypicalElectricals. Null for other
        /// parent rows.
        /// </summary>
        protected override object GetDataSourceDetailViewTwo(FentavexGridView subGrid)
        {
            return (subGrid.ParentRow as ModuleElectrical)?.SelectionTypicalElectricals;
        }
    }
}
