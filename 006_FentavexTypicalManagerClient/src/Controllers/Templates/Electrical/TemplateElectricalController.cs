/*
 * Builds and drives the electrical template module screen. BuildForm creates the module grid, the
 * details, typical viewer, configuration, value-set, information and variable-status views, tags
 * each with a position and passes them all to DoViewChanged. The drag-and-drop overrides decide
 * whether electrical typicals may be linked onto templates, link or unlink them through
 * BusinessServices.Linker and then call DoSaveAll. Selection events route the selected template's
 * TemplateTypical to the configuration controller and the typical viewer. ReloadData simply calls
 * BuildForm again, so every view is recreated.
 */
using Ninject;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Components;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Labels = Fentavex.TypicalManager.Client.Properties.Resources;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using System.Linq.Expressions;
using DevExpress.XtraGrid.Views.Grid;
using TabPage = Fentavex.TypicalManager.Client.UserControls.TabViewUC.TabPage;

namespace Fentavex.TypicalManager.Client.Controllers.Templates.Electrical
{
    /// <summary>
    /// Controller for Template of electrical module.
    /// </summary>
    public class TemplateElectricalController : TemplateBaseController, IFormPresenter
    {
        /// <summary>
        /// The base receives GuiView cast from zero and two lazily resolved services;
        /// AttributesController is built afterwards from the base's GuiView and must exist before
        /// BuildForm, because GetDetailsTemplateElectrical reads it.
        /// </summary>
        internal TemplateElectricalController()
            : base((GuiView)0, ServiceLocator.Get<Lazy<ITypicalVariableAttributeStatusController>>(), ServiceLocator.Get<Lazy<IGridColumnRefreshInUseExtender>>())
            => AttributesController = new AttributeController(GuiView);

        #region BuildForm
        /// <summary>
        /// Builds this instance.
        /// </summary>
        public void BuildForm()
        {
            // The sandbox module collection for ModuleType.TemplateElectrical becomes the grid's
            // data source when Configure runs further down.
            var moduleBaseCollection = ActiveCompanyStandard.GetSandBoxModule(ModuleType.TemplateElectrical);
            var typiclaGridFields = GetDisplayFieldsTemplateElectrical();

            // A new ModuleBaseUC is assigned on every call, so a ReloadData replaces the previous
            // grid rather than reusing it.
            ModuleBaseUC = new ModuleBaseUC(GuiView, DragDropMode.Typical);
            SetTags(ModuleBaseUC, Position.Linksoben);
            SetDelegates(ModuleBaseUC);

            // The details list and the display fields are built before Configure, which takes the
            // collection, the columns and the detail definitions together.
            var details = GetDetailsTemplateElectrical();
            DetailsUC = GetLibraryDataView();
            SetTags(DetailsUC, Position.LinksungerundOut);

            TypicalViewerUC = GetTypicalViewer();
            SetTags(TypicalViewerUC, Position.LinksungerundOut);

            SubscribeToEvents(ModuleBaseUC);

            // Configure runs after events are subscribed and the refresh button is added only
            // after this, once the grid is configured.
            ModuleBaseUC.GridController.Configure(ModuleBaseUC, moduleBaseCollection, typiclaGridFields, details);

            // Electrical Typical Configuration
            TypicalElectricalConfigurationUC = GetElectricalTypicalConfiguration();
            SetTags(TypicalElectricalConfigurationUC, Position.LinksungerundOut);

            // Value Set Attribute Values
            ValueSetAttributeValuesUC = GetValueSetAttributeValuesView();
            SetTags(ValueSetAttributeValuesUC, Position.LinksungerundOut);

            // Project Typical and Electrical Typical statistics
            CreateInformationUC();
            SetTags(InformationUC, Position.LinksungerundOut);

            TypicalVariableAttributeStatusUC = TypicalVariableAttributeStatusController.Value.GetTypicalVariableAttributeStatusView(true);
            SetTags(TypicalVariableAttributeStatusUC.TypicalVariablesView, Position.LinksungerundOut);

            GridColumnHeaderRefreshExtender.Value.AddRefreshButton(ModuleBaseUC);

            DoViewChanged(ModuleBaseUC, DetailsUC, TypicalVariableAttributeStatusUC, TypicalViewerUC, TypicalElectricalConfigurationUC, InformationUC, ValueSetAttributeValuesUC);
        }

        /// <summary>
        /// Eleven columns: Name is the only one sorted ascending, and the ValueSet and
        /// TemplateTypical names are taken from property expressions rather than literals so their
        /// paths follow the TemplateElectrical properties.
        /// </summary>
        private List<GridField> GetDisplayFieldsTemplateElectrical()
        {
            var displayFields = new List<GridField>
            {
                new GridField(typeof(string), "Name", Labels.Gridheader_PageModule, false, sortOrder: DevExpress.Data.ColumnSortOrder.Ascending, imageFieldName: true, displayInMemoTooltip: false),
                new GridField(typeof(string), "OffSetX", Labels.Gridheader_OffsetX, false),
                new GridField(typeof(string), "OffSetY", Labels.Gridheader_OffsetY, false),
                new GridField(typeof(string), "Width", Labels.Gridheader_Width, false, isDetail: false),
                new GridField(typeof(string), "Height", Labels.Gridheader_Height, false, isDetail: false),
                new GridField(typeof(string), "Group", Labels.Gridheader_Group, false),
                new GridField(typeof(string), "SubGroup", Labels.Gridheader_SubGroup, false),
                new GridField(typeof(string), TypeSupport<TemplateElectrical>.PropertyName(x => x.ValueSet.Name), Labels.Gridheader_ValueSet, false, sortOrder: DevExpress.Data.ColumnSortOrder.None, buttonType: GridFieldDisplayFieldType.Text),
                new GridField(typeof(string), TypeSupport<TemplateElectrical>.PropertyName(x => x.TemplateTypical.Name), Labels.Gridheader_ElectricalTypicalName, false, sortOrder: DevExpress.Data.ColumnSortOrder.None, buttonType: GridFieldDisplayFieldType.Text) { CustomButtonEditClickEventHandler = DoDeleteTemplateTypical },
                new GridField(typeof(bool), "Enabled", Labels.Gridheader_Enable, false),
                new GridField(typeof(DevExpress.Data.UnboundColumnType), "UnboundInUse", Labels.Gridheader_InUse, unboundColumn: true, sortOrder: DevExpress.Data.ColumnSortOrder.None, isDetail: true, displayInMemoTooltip: true)
            };
            return displayFields;
        }

        /// <summary>
        /// Acts on the selected module, not on the clicked row; if that module is not a
        /// TemplateElectrical it returns without touching the editor.
        /// </summary>
        internal void DoDeleteTemplateTypical(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            if (!(GetSelectedModule() is TemplateElectrical electricalTemplate)) return;
            if (electricalTemplate.TemplateTypical != null)
            {
                // Unlinking and saving happen only when a typical is linked; the editor value
                // below is cleared in both cases.
                BusinessServices.Linker.UnLink(electricalTemplate, electricalTemplate.TemplateTypical);
                DoSaveAll();
            }
            ((DevExpress.XtraEditors.ButtonEdit)sender).EditValue = null;
        }

        private List<DetailType> GetDetailsTemplateElectrical()
        {
            // Capacity one because exactly one detail, the attribute list, is added.
            var details = new List<DetailType>(1);

            var genericDetailType = new DetailType(Labels.Caption_Attributes, "Attributes", AttributesController.GetDisplayFieldsAttributeWithValues(false, true));
            details.Add(genericDetailType);

            return details;
        }
        #endregion

        #region D&D Delegates
        /// <inheritdoc />
        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            // The `as` cast passes null for objects that are not TemplateElectrical.
            ActiveCompanyStandard.Modules.Add(fentavexObject as TemplateElectrical);
        }

        /// <inheritdoc />
        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            ((TemplateElectrical)source).Copy(destination as ICopyable);
        }

        /// <inheritdoc />
        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            // Only drags of electrical typicals are decided here; every other source type falls
            // through to the base rule.
            if (GetTMType(e.XpoSources) == TMObjectType.ElectricalTypical)
            {
                switch (GetTMType(e.Target))
                {
                    case TMObjectType.ElectricalTypical:
                        // A typical dropped on another typical is refused.
                        return false;

                    case TMObjectType.ElectricalTemplate:
                        // Collects templates in the active project's electrical locations that
                        // share the target's DefinitionId but whose location uses a different
                        // plugin module setting GlobalId than the first dragged typical. Example:
                        // target definition D is used in a location with setting A and the typical
                        // comes from setting B, so one match is found and the drop is refused with
                        // setting A's name in the message.
                        var alreadyLinkedTemplates = BusinessServices.ProjectService.ActiveProject.ElectricalLocations.SelectMany(location => location.TemplateElectricals)
                            .Where(template =>
                            template.DefinitionId == (e.Target as TemplateElectrical)?.DefinitionId
                            && template.ElectricalLocation.PluginModuleSetting.GlobalId != (e.XpoSources.FirstOrDefault() as TypicalElectrical)?.PluginModuleSetting.GlobalId)
                            .ToList();
                        if (alreadyLinkedTemplates.Any())
                        {
                            e.ErrorMessages = Labels.Warning_CannotLinkTemplateTypicalWrongManufacturer.LocalizeWithFormat(alreadyLinkedTemplates.First().ElectricalLocation.PluginModuleSetting.Name);
                            return false;
                        }

                        // With no conflicting manufacturer, the Linker decides using the target as
                        // owner and only the first source.
                        return BusinessServices.Linker.Accepts(e.Target as ILinkedOwner, e.XpoSources.FirstOrDefault() as ILinked);
                }
                // Any other target type refuses electrical typicals.
                return false;
            }

            return base.DoAcceptsObjects(sender, e);
        }

        /// <summary>
        /// Linking the selected items.
        /// </summary>
        /// <param name="sender">Source of event.</param>
        /// <param name="e">EventArgs.</param>
        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            // Mirrors DoAcceptsObjects: electrical typical sources are linked here, everything
            // else goes to the base.
            if (GetTMType(e.XpoSources) == TMObjectType.ElectricalTypical)
            {
                switch (GetTMType(e.Target))
                {
                    case TMObjectType.ElectricalTypical:
                        // Dropping on a selection typical links all sources to that selection
                        // typical's TemplateElectrical; a null owner is passed when the cast
                        // fails.
                        e.LinkedItems = BusinessServices.Linker.Link((e.Target as SelectionTypicalElectrical)?.TemplateElectrical, e.XpoSources);
                        break;

                    case TMObjectType.ElectricalTemplate:
                        // Dropping on a template links only the first source and wraps the single
                        // result in a list.
                        e.LinkedItems = new List<ILinked> { BusinessServices.Linker.Link(e.Target as ILinkedOwner, e.XpoSources.FirstOrDefault() as ILinked) };
                        break;
                }
            }
            else
            {
                base.OnDoSetLink(sender, e);
            }

            // Saving runs after every link attempt, including the base path and target types that
            // linked nothing.
            DoSaveAll();
        }

        /// <summary>
        /// Called when [do delete].
        /// </summary>
        /// <param name="sender">Source of event.</param>
        /// <param name="e">EventArgs.</param>
        public override void DoDelete(object sender, DoDeleteEventArgs e)
        {
            // Standard deletion is the default; only the first object in the list selects the
            // branch below.
            e.StandardDeleteAction = true;
            if (e.FentavexObjects.Count <= 0)
                return;
            var toDelete = e.FentavexObjects[0];

            switch (toDelete)
            {
                // Selection typical rows are unlinked from the target row's owner instead of being
                // deleted, saved, then removed from the focused view directly.
                case SelectionTypicalElectrical _:
                    e.StandardDeleteAction = false;
                    BusinessServices.Linker.UnLink(e.TargetRow as ILinkedOwner, e.FentavexObjects[0] as ILinked);

                    DoSaveAll();
                    ModuleBaseUC.GridView.GridControl.FocusedView.DeleteSelectedRows();
                    break;

                // Attributes use the base delete; other object types keep StandardDeleteAction
                // true and are not handled here.
                case AttributeBase _:
                    base.DoDelete(sender, e);
                    break;
            }
        }

        /// <summary>
        /// Modifies When value is changed
        /// </summary>
        /// <param name="gridView">Main gridview, where the selected row lies.</param>
        /// <param name="entity">Displays the affected entity</param>
        public override void DoOnChanged(GridView gridView, IFentavexBase entity)
        {
            // Without a grid view neither the memo nor the base handling runs.
            if (gridView == null)
                return;

            // Only TemplateElectrical entities supply a memo description; other entities pass
            // null.
            SetMemoDescription(entity is TemplateElectrical ? entity : null);

            base.DoOnChanged(gridView, entity);
        }
        #endregion

        #region Events
        /// <inheritdoc />
        protected internal override void ReloadData()
        {
            // Reloading rebuilds every view from the current sandbox module collection.
            BuildForm();
        }

        /// <summary>
        /// Called when [module base changed].
        /// </summary>
        /// <param name="moduleBase">The module base.</param>
        protected override void OnModuleBaseChanged(ModuleBase moduleBase)
        {
            // The module base must be a TemplateElectrical; the direct cast throws otherwise.
            var templateElectrical = (TemplateElectrical)moduleBase;
            OnSelectionTypicalChanged(templateElectrical.TemplateTypical);
        }

        /// <summary>
        /// Called when [template changed].
        /// </summary>
        /// <param name="typical">The template.</param>
        protected override void OnTypicalChanged(TypicalBase typical)
        {
            // The typical is dereferenced without a check, so it must not be null; project
            // typicals also clear the variable statuses shown.
            ConfigTypicalElectricalConfigurationUC(typical);
            TypicalVariableAttributeStatusController.Value.ClearVariableStatus();
            SetTypicalViewerData(typical.FileName, typical.Name, DataType.NoImage, typical.TypicalImagePath);
        }

        /// <summary>
        /// Called when [template changed].
        /// </summary>
        /// <param name="typical">The template.</param>
        protected override void OnSelectionTypicalChanged(SelectionTypicalBase typical)
        {
            // A null typical matches no branch in ConfigTypicalElectricalConfigurationUC, so only
            // the viewer is cleared.
            ConfigTypicalElectricalConfigurationUC(typical);
            if (typical != null)
                SetTypicalViewerData(typical.FileName, typical.Name, DataType.NoImage, typical.TypicalImagePath);
            else
                ClearTypicalViewerData();
        }

        /// <summary>
        /// Called when [selected templates changed].
        /// </summary>
        /// <param name="typicals">The typicals.</param>
        protected override void OnSelectedSelectionTypicalsChanged(List<ISelectionTypicalBase> typicals) => TypicalVariableAttributeStatusController.Value.SetVariableStatus(typicals);

        /// <summary>
        /// Gets all selection typicals of the module.
        /// </summary>
        /// <param name="moduleBase">The moduleBase.</param>
        /// <returns></returns>
        protected override IEnumerable<ISelectionTypicalBase> GetAllSelectedTypicals(IModuleBase moduleBase)
        {
            // An electrical template yields its single TemplateTypical as a collection; any other
            // module type yields an empty sequence instead of null.
            var electricalModule = moduleBase as TemplateElectrical;

            var allSelectedTypicals = moduleBase is TemplateElectrical
                        ? electricalModule.TemplateTypical.YieldCollection() : null;

            return allSelectedTypicals ?? Enumerable.Empty<ISelectionTypicalBase>();
        }

        /// <summary>
        /// Sets the technical attributes Typical or SelectionTypical
        /// </summary>
        /// <param name="typical">Selected Typical from Library</param>
        private void ConfigTypicalElectricalConfigurationUC(IFentavexBase typical)
        {
            // Selection typicals are editable and project typicals read-only; an object
            // implementing both interfaces would take the editable branch because it is tested
            // first, and other types leave the configuration unchanged.
            if (typical is ISelectionTypicalElectrical selectionTypical)
            {
                TypicalConfigurationController.SetData(new TypicalElectricalConfigurationDto(selectionTypical));
            }
            else if (typical is ITypicalElectrical projectTypical)
            {
                TypicalConfigurationController.SetDataReadonly(new TypicalElectricalConfigurationDto(projectTypical));
            }
        }

        /// <summary>
        /// Create TabPage
        /// </summary>
        /// <returns></returns>
        protected override TabPage CreateTabPageCustomDetail()
        {
            // A new TypicalElectricalController is created on each call and shares this
            // controller's column refresh extender.
            var typicalTemplates = new TypicalElectricalController(GridColumnHeaderRefreshExtender);
            var userControl = typicalTemplates.GetLibraryDataTypicalTemplateElectrical();
            // This controller's delegates are set on the library view, as they are on ModuleBaseUC
            // in BuildForm.
            SetDelegates(userControl);

            var tabPageDetail1 = new TabPage()
            {
                Name = Labels.Caption_ElectricalTypicals,
                Control = userControl,
            };
            SetTags(tabPageDetail1.Control, Position.LinksungerundOut);

            return tabPageDetail1;
        }

        #region SubGrid

        /// <summary>
        /// Gets the data source detail view one.
        /// </summary>
        /// <param name="subGrid">The sub grid.</param>
        /// <returns></returns>
        protected override object GetDataSourceDetailViewOne(FentavexGridView subGrid) => (subGrid.ParentRow as TemplateElectrical)?.Attributes;
        #endregion

        /// <summary>
        /// Gets the type of the module.
        /// </summary>
        /// <returns></returns>
        protected override Type GetModuleType() => typeof(TemplateElectrical);

        /// <summary>
        /// Gets the tooltip message.
        /// </summary>
        /// <param name="rowItem">The row item.</param>
        /// <param name="columnFieldName">Name of the column field.</param>
        /// <returns></returns>
        protected override string GetToolTipMessage(IFentavexBase rowItem, string columnFieldName)
        {
            // Only the UnboundDerived column has a tooltip; every other column returns an empty
            // string.
            switch (columnFieldName)
            {
                case "UnboundDerived":
                    return Labels.ToolTip_TemplateAttributeIsDerivedFromTypical;

                default:
                    return string.Empty;
            }
        }

        #endregion
    }
}
