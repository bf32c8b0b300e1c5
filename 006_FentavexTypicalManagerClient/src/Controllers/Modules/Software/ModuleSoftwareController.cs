/*
 * Abstract base for software module screens that creates software modules from selected typicals,
 * shows a typical's text file in a viewer, and links selection typicals with modules. Module
 * creation starts from the context-menu extender's event or from a Create Modules button on a
 * typical grid. Both paths pass a reversed list of typicals to the create-modules form controller.
 * When that controller raises OnCreateModule, the modules are loaded or created from the DTO,
 * checked, and saved, and then the form closes and the module grid reloads. The event
 * subscriptions are made once in the constructor, after the extender and form controller have been
 * stored.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraNavBar;

using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.UserControls.Base;

using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;

using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.UserControls.ContextMenu;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Controllers.Modules.Software
{
    internal abstract partial class ModuleSoftwareController: ModuleBaseController
    {
        /// <summary>
        /// Each of the four extra dependencies is verified before it is stored. SetEvents must run
        /// last, because it subscribes to the extender and the form controller stored just before
        /// it.
        /// </summary>
        protected ModuleSoftwareController(
            GuiView view,
            Lazy<ITypicalVariableAttributeStatusController> typicalVariableAttributeStatusController,
            Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender,
            IModuleContextMenuExtender moduleContextMenuExtender,
            ICreateModulesFormController createModulesFormController,
            IModuleProvider<IModuleSoftware> moduleService,
            IButtonPanelBuilder buttonPanelBuilder)
            : base(view, typicalVariableAttributeStatusController, gridColumnHeaderRefreshExtender)
        {
            ModuleContextMenuExtender = moduleContextMenuExtender.VerifyInput(nameof(IModuleContextMenuExtender));
            CreateModulesFormController = createModulesFormController.VerifyInput(nameof(ICreateModulesFormController));
            ModuleSoftwareService = moduleService.VerifyInput(nameof(IModuleProvider<IModuleSoftware>));
            ButtonPanelBuilder = buttonPanelBuilder.VerifyInput(nameof(IButtonPanelBuilder));
            SetEvents();
        }

        private void SetEvents()
        {
            ModuleContextMenuExtender.ShowCreateModulesFormEventHandler
                += new ItemsEventHandler<ITypicalBase>(ShowCreateModulesForm);
            CreateModulesFormController.OnCreateModule += new ItemEventHandler<ModuleBaseDto>(OnCreateModule);
        }

        private void ShowCreateModulesForm(object sender, ItemsEventArgs<ITypicalBase> e)
        {
            // The context-menu items are reversed in the same way as on the grid-button path
            // before the form is shown.
            ShowCreateModulesForm(e.Items.Reverse().ToList());
        }

        protected void ShowCreateModulesForm(object sender, EventArgs e)
        {
            // Does nothing unless the details area is a TabViewUC whose selected tab holds a grid.
            // Selected records that are not ITypicalBase are dropped by OfType.
            if (!(DetailsUC is TabViewUC tabViewUC))
                return;

            if (!(tabViewUC.TabPages[tabViewUC.SelectedPageIndex].Control is IBaseGridUC typicalSoftwareUC))
                return;

            ShowCreateModulesForm(typicalSoftwareUC.GetSelectedRecords().OfType<ITypicalBase>().Reverse().ToList());
        }

        private void ShowCreateModulesForm(List<ITypicalBase> typicals)
        {
            // Returns without opening the form for a null list or one that AnyNotNull rejects. The
            // form receives the template types, the typicals and the module permission, with null
            // as the last argument.
            if (typicals == null || !typicals.AnyNotNull())
                return;

            CreateModulesFormController.ShowForm(TemplateTypes, typicals, ModulePermission, null);
        }

        private void OnCreateModule(object sender, ItemEventArgs<ModuleBaseDto> e)
        {
            var modules = CreateModules(e.Item).ToList<IModuleBase>();
            // If the controller's validity check fails, nothing is saved and the form stays open,
            // so the user can correct the input.
            if (modules == null || !modules.AnyNotNull() || !CreateModulesFormController.IsModuleValid(modules))
                return;
            // Everything is saved before the grid's data source is replaced with a fresh fetch for
            // the current session. The last module built is then made the active row.
            DoSaveAll();
            CreateModulesFormController.CloseForm();
            ModuleBaseUC.GridControl.DataSource = ModuleSoftwareService.GetModules(BusinessServices.Data.CurrentSession, false);
            ModuleBaseUC.SetActiveRow(modules.Last());
        }

        private IEnumerable<IModuleSoftware> CreateModules(ModuleBaseDto moduleBaseDto)
        {
            List<IModuleSoftware> ret = new List<IModuleSoftware>();
            // When the typical has its own module, the modules are loaded from the service and any
            // ignored typicals are reported to the user. Otherwise exactly one module is created
            // from the DTO.
            if (moduleBaseDto.HasTypicalOwnModule)
            {
                List<IModuleSoftware> modules
                    = ModuleSoftwareService.LoadModules(BusinessServices.Data.CurrentSession, moduleBaseDto)
                                           .ToList();
                ShowIgnoredTypicals(modules, moduleBaseDto);
                ret.AddRange(modules);
            }
            else
                ret.Add(ModuleSoftwareService.CreateModule(BusinessServices.Data.CurrentSession,
                                                                      moduleBaseDto));
            return ret;
        }

        protected override void OnTypicalChanged(TypicalBase typical)
        {
            // Typicals that are not TypicalSoftware are ignored. A software typical's text file is
            // shown as ASCII with an empty last argument, and any variable status from the
            // previous selection is cleared.
            var typicalSoftware = typical as TypicalSoftware;
            if (typicalSoftware == null)
                return;

            SetTypicalViewerData(typicalSoftware.TypicalTextFile, typicalSoftware.Name, DataType.ASCII, string.Empty);
            TypicalVariableAttributeStatusController.Value.ClearVariableStatus();
        }

        protected override void OnSelectionTypicalChanged(SelectionTypicalBase typical)
        {
            var selectionTypicalSoftware = typical as SelectionTypicalSoftware;
            if (selectionTypicalSoftware == null)
                return;

            // If the linked typical is not a TypicalSoftware, the viewer receives a null text file
            // but still gets the typical's name.
            SetTypicalViewerData((selectionTypicalSoftware.Typical as TypicalSoftware)?.TypicalTextFile,
                                 selectionTypicalSoftware.Typical.Name, DataType.ASCII, string.Empty);
        }

        protected override void OnSelectedSelectionTypicalsChanged(List<ISelectionTypicalBase> typicals)
        {
            TypicalVariableAttributeStatusController.Value.SetVariableStatus(typicals);
        }

        protected override bool IsTypicalDetailViewVisible(IFentavexGridView visibleDetailView)
        {
            // A detail view counts as the typical view only when its level name is exactly
            // "SelectionTypicalSoftwares".
            return visibleDetailView.LevelName == "SelectionTypicalSoftwares";
        }

        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            // Logical sources link only to logical targets, and SCADA sources only to SCADA
            // targets. A mismatch returns before saving: for example, a LogicalModule dropped on a
            // ScadaModule changes and saves nothing. Any other source type is handled by the base,
            // and after either successful path everything is saved.
            var tmType = GetTMType(e.XpoSources);
            switch (tmType)
            {
                case TMObjectType.SelectionTypicalLogical:
                case TMObjectType.LogicalModule:
                    var targetType = GetTMType(e.Target);
                    if (targetType is TMObjectType.SelectionTypicalLogical || targetType is TMObjectType.LogicalModule)
                        SetLinkedItems(targetType, e);
                    else
                        return;
                    break;
                case TMObjectType.SelectionTypicalScada:
                case TMObjectType.ScadaModule:
                    targetType = GetTMType(e.Target);
                    if (targetType is TMObjectType.SelectionTypicalScada || targetType is TMObjectType.ScadaModule)
                        SetLinkedItems(targetType, e);
                    else
                        return;
                    break;
                default:
                    base.OnDoSetLink(sender, e);
                    break;
            }

            DoSaveAll();
        }

        protected void AddButtonCreateModules(BaseGridUC typicalGridUC)
        {
            // The button's click handler is ShowCreateModulesForm, and the built button panel is
            // added to the typical grid's own controls.
            var cancelButtonPanelBuilder = ButtonPanelBuilder.WithCustomButton("Caption_CreateModules".TranslateGuiString(),
                                             ShowCreateModulesForm, out var createModuleButton);
            SetCreateModuleButtonEnabled(createModuleButton, typicalGridUC);
            typicalGridUC.Controls.Add(cancelButtonPanelBuilder.Build());
        }

        private void SetCreateModuleButtonEnabled(SimpleButton createModuleButton,
                                                  IBaseGridUC typicalGridUC)
        {
            // The initial state uses the row count, while later changes use the selection. So a
            // grid with 3 rows and no selection starts with the button enabled, and the button
            // becomes disabled once a selection change leaves nothing selected.
            createModuleButton.Enabled = typicalGridUC.GridView.RowCount > 0;
            typicalGridUC.GridView.SelectionChanged += (sender, args) =>
                                                       {
                                                           createModuleButton.Enabled =
                                                               typicalGridUC.GetSelectedRecords()?.Any() == true;
                                                       };
        }
        protected override IEnumerable<ISelectionTypicalBase> GetAllSelectedTypicals(
            IModuleBase moduleBase)
        {
            var module = moduleBase as ModuleSoftware;
            // Returns the module's software selection typicals, or an empty sequence when the
            // module is not a ModuleSoftware or that list is null.
            return module?.SelectionTypicalSoftwares ?? Enumerable.Empty<ISelectionTypicalBase>();
        }
    }
}
