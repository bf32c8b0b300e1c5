/*
 * Presents logical templates of the active company standard in a grid with an attributes detail
 * view, and links logical typicals to those templates. BuildForm loads the sandbox module, builds
 * the column and detail definitions, creates a fresh ModuleBaseUC, configures its grid and then
 * initializes the shared software controls. Dragging a logical typical onto a logical template
 * goes through DoAcceptsObjects, which checks the target type, the manufacturer and the linker,
 * and then through OnDoSetLink, which creates the link and saves. The link can be removed from the
 * memo button column or by deleting the typical row, and both paths unlink and save. Changes of
 * the selected row or typical update the typical viewer and the variable attribute status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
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
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.Templates.Software
{
    internal class TemplateLogicalController : TemplateSoftwareController, IFormPresenter
    {
        /// <summary>
        /// Separate controller for logical typicals, used here only to build the library grid of
        /// typicals.
        /// </summary>
        private readonly ITypicalLogicalController fTypicalLogicalController;

        #region Construktor

        public TemplateLogicalController()
            : base(GuiView.NoView,
                   ServiceLocator.Get<Lazy<ITypicalVariableAttributeStatusController>>(),
                   ServiceLocator.Get<Lazy<IGridColumnRefreshInUseExtender>>())
        {
            this.fTypicalLogicalController = new TypicalLogicalController(GuiView.NoView);
        }

        #endregion

        #region IFormPresenter

        /// <summary>
        /// Each call creates a new ModuleBaseUC rather than refreshing the existing one, and
        /// ReloadData relies on this. Tags and delegates are set on the new control before
        /// Configure binds the data and details to it.
        /// </summary>
        public void BuildForm()
        {
            // 1. get data
            var logicalTemplates = ActiveCompanyStandard.GetSandBoxModule(ModuleType.TemplateLogical);

            // 2. get display fields
            var displayFields = this.GetDisplayFieldsTemplateLogical();

            // 3. build the form
            this.ModuleBaseUC = new ModuleBaseUC(GuiView.NoView, DragDropMode.BothDragDrop);
            this.SetTags(this.ModuleBaseUC, Position.Top);
            this.SetDelegates(this.ModuleBaseUC);

            // 4. build details
            var details = this.GetDetailsTemplateLogical();

            // 5. Configure
            this.ModuleBaseUC.GridController.Configure(this.ModuleBaseUC, logicalTemplates, displayFields, details);

            // 6. prepare the base of the soft ware bounded user controls (selectedtypical, typicalviewer, )
            this.SoftwareBaseInitialization();
        }

        private List<GridField> GetDisplayFieldsTemplateLogical()
        {
            var fields = new List<GridField>();

            // Only the Name column gets an explicit ascending sort, so rows are ordered by
            // template name; the other columns use the GridField defaults or no sort.
            fields.Add(new GridField(typeof(string), "Name", Language.GetString("Gridheader_LogicalTemplate"), false,
                                     ColumnSortOrder.Ascending, true, false));
            fields.Add(new GridField(typeof(string), "Group", Language.GetString("Gridheader_Group")));
            fields.Add(new GridField(typeof(string), "SubGroup", Language.GetString("Gridheader_SubGroup")));
            // The nested field path comes from the lambda expression rather than a literal string.
            fields.Add(new GridField(typeof(string), SafeProperties<TemplateLogical>.GetName(x => x.ValueSet.Name), Language.GetString("Gridheader_ValueSet")));
            // Shown as a memo editor with a button; pressing the button calls
            // DoDeleteTemplateTypical, which removes the linked typical.
            fields.Add(new GridField(typeof(string), SafeProperties<TemplateLogical>.GetName(x => x.TemplateTypical.Name), Language.GetString("Gridheader_LogicalTypical"), false,
                                     ColumnSortOrder.None, GridFieldDisplayFieldType.MemoEditWithButton
                                     )
            {
                CustomButtonEditClickEventHandler = this.DoDeleteTemplateTypical
            });
            fields.Add(new GridField(typeof(bool), "Enabled", Language.GetString("Gridheader_Enable"), false));
            // Unbound column with no sort; its values are not read from a TemplateLogical
            // property.
            fields.Add(new GridField(typeof(UnboundColumnType), "UnboundInUse", Language.GetString("Gridheader_InUse"), true, ColumnSortOrder.None, GridFieldDisplayFieldType.String, true));

            return fields;
        }

        /// <summary>
        /// Works on the currently selected module, not on the row that owns the editor. With no
        /// selection it returns without clearing the editor. Otherwise it unlinks and saves only
        /// when a typical is linked, then clears the editor either way. The sender must be a
        /// ButtonEdit.
        /// </summary>
        internal void DoDeleteTemplateTypical(object sender, ButtonPressedEventArgs e)
        {
            var templateLogical = GetSelectedModule() as TemplateLogical;

            if (templateLogical == null)
            {
                return;
            }

            if (templateLogical.TemplateTypical != null)
            {
                BusinessServices.Linker.UnLink(templateLogical, templateLogical.TemplateTypical);
                this.DoSaveAll();
            }

            // clear button edit
            var buttonEdit = ((ButtonEdit)sender);
            buttonEdit.EditValue = null;
        }

        private List<DetailType> GetDetailsTemplateLogical()
        {
            var details = new List<DetailType>(1);
            // The only detail is the Attributes collection, with columns supplied by the
            // attributes controller.
            var gridField = new DetailType(Language.GetString("Caption_Attributes"), "Attributes",
                                           ((IAttributeBaseController)AttributesController).GetDisplayFieldsAttributeWithValues(false, true));
            details.Add(gridField);

            return details;
        }

        #endregion IFormPresenter

        #region SoftwareController abstract member implementation

        protected override Type GetSoftwareType()
        {
            return typeof(TemplateLogical);
        }

        protected override string GetSoftwareTypicalsTabPageName()
        {
            return Language.GetString("Caption_LogicalTypicals");
        }

        protected override IBaseUC GetLibraryDataSoftwareTypicals()
        {
            // Base delegates are wired onto the library grid before it is returned, so it reacts
            // like the other grids of this controller.
            var baseGridUC = this.fTypicalLogicalController.GetLibraryDataTypicalLogical();
            SetBaseDelegates(baseGridUC);

            return baseGridUC;
        }

        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            // The `as` cast passes null to AddSoftwareTemplate for any object that is not a
            // TemplateLogical.
            AddSoftwareTemplate(fentavexObject as TemplateLogical);
        }

        /// <summary>
        /// The source is cast directly and must be a TemplateLogical; a destination that is not
        /// ICopyable reaches Copy as null.
        /// </summary>
        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            ((ModuleBase)(TemplateLogical)source).Copy(destination as ICopyable);
        }

        public override void DoDelete(object sender, DoDeleteEventArgs e)
        {
            // Standard deletion is the default. An empty list and any first item that is neither a
            // selection typical nor an attribute keep it without calling the base.
            e.StandardDeleteAction = true;

            if (e.FentavexObjects.Count <= 0)
            {
                return;
            }

            // Only the first object decides which path is taken.
            var xpoItem = e.FentavexObjects[0];

            // Deleting a linked logical typical only removes the link: the standard delete is
            // turned off, the typical is unlinked from the target row and the change is saved.
            // After that, the selected rows are removed from the focused (detail) view.
            if (xpoItem is SelectionTypicalLogical)
            {
                e.StandardDeleteAction = false;
                var templateLogical = e.TargetRow as TemplateLogical;
                BusinessServices.Linker.UnLink(templateLogical, e.FentavexObjects[0] as ILinked);

                this.DoSaveAll();
                ((GridView)this.ModuleBaseUC.GridView.GridControl.FocusedView).DeleteSelectedRows();
                return;
            }
            else if (!(xpoItem is AttributeBase))
            {
                return;
            }

            // Attributes fall through to the base deletion.
            base.DoDelete(sender, e);
        }

        public override void DoOnChanged(GridView gridView, IFentavexBase entity)
        {
            // Without a grid view, neither the memo nor the base change handling runs.
            if (gridView == null)
            {
                return;
            }

            // set memo
            this.SetMemoDescription(entity as TemplateLogical);

            base.DoOnChanged(gridView, entity);
        }

        /// <summary>
        /// A logical typical may only be dropped onto a logical template; for example, dropping it
        /// onto an attribute row returns false. All other source types are handled by the base.
        /// </summary>
        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            var sourceType = GetTMType(e.XpoSources);
            if (sourceType == TMObjectType.LogicalTypical)
            {
                var targetType = GetTMType(e.Target);

                if (targetType != TMObjectType.LogicalTemplate)
                {
                    return false;
                }

                // Short-circuit order: the manufacturer check runs first and may set an error
                // message, and the linker is asked only if that check passes.
                return this.NewTypicalHasTheSameManufacturerAsProjectTemplateTypicals(e)
                       && BusinessServices.Linker.Accepts(
                   e.Target as ILinkedOwner,
                   e.XpoSources.FirstOrDefault() as ILinked);
            }

            return base.DoAcceptsObjects(sender, e);
        }

        /// <summary>
        /// Collects templates of the active project that share the target's DefinitionId but sit in
        /// a location whose plugin GlobalId differs from the new typical's plugin. For example, if
        /// template D is already used at a location with plugin A and the typical comes from plugin
        /// B, a conflict is found and the link is refused. Targets or sources of other types
        /// compare as Guid.Empty.
        /// </summary>
        private bool NewTypicalHasTheSameManufacturerAsProjectTemplateTypicals(AcceptObjectsEventArgs e)
        {
            var targetTemplateId = (e.Target as ITemplateSoftware)?.DefinitionId ?? Guid.Empty;
            var pluginManufacturerIdOfNewTemplateTypical = (e.XpoSources.FirstOrDefault() as ITypicalSoftware)?.PluginModuleSetting.GlobalId ?? Guid.Empty;

            var templates = BusinessServices.ProjectService.ActiveProject?.SoftwareLocations?
                .SelectMany(location => location.TemplateSoftwares)
                .Where(template =>
                            template.DefinitionId == targetTemplateId
                            && template.SoftwareLocation.PluginModuleSetting.GlobalId != pluginManufacturerIdOfNewTemplateTypical)
                .ToList();

            // No conflicting template means the link is allowed.
            if (!templates.AsAnyEnumerable())
            {
                return true;
            }

            // The name in the message is the plugin of the first conflicting template's location,
            // not the plugin of the new typical.
            var pluginNameOfNewTemplateTypical = templates?.First().SoftwareLocation.PluginModuleSetting.Name ?? string.Empty;

            e.ErrorMessages = Language.GetString("Warning_CannotLinkTemplateTypicalWrongManufacturer", pluginNameOfNewTemplateTypical);
            return false;
        }

        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            // The type checks repeat those in DoAcceptsObjects, and an invalid target returns
            // before anything is saved.
            if (GetTMType(e.XpoSources) == TMObjectType.LogicalTypical)
            {
                if (GetTMType(e.Target) != TMObjectType.LogicalTemplate)
                {
                    return;
                }

                // Only the first source is linked, and the resulting link is the only reported
                // item.
                e.LinkedItems = new List<ILinked>
                {
                    BusinessServices.Linker.Link(
                        e.Target as ILinkedOwner,
                        e.XpoSources.FirstOrDefault() as ILinked)
                };
            }
            else
            {
                base.OnDoSetLink(sender, e);
            }

            // Saving happens after both the logical typical path and the base path.
            this.DoSaveAll();
        }

        protected override void OnModuleBaseChanged(ModuleBase moduleBase)
        {
            // Direct cast: only TemplateLogical modules are expected here. The module's linked
            // typical, or null, drives the viewer.
            var templateLogical = (TemplateLogical)moduleBase;
            OnSelectionTypicalChanged(templateLogical.TemplateTypical);
        }

        protected override void OnSelectionTypicalChanged(SelectionTypicalBase typical)
        {
            if (typical == null)
            {
                // A template without a typical clears the viewer.
                this.ClearTypicalViewerData();
                return;
            }

            var selectionTypicalLogical = typical as SelectionTypicalLogical;
            if (selectionTypicalLogical == null)
            {
                // Typicals of other kinds leave the viewer unchanged.
                return;
            }

            // The viewer shows the software typical's text file under the typical's name, with no
            // data type or extra text.
            SetTypicalViewerData(selectionTypicalLogical.TypicalSoftware.TypicalTextFile, selectionTypicalLogical.Typical.Name, DataType.None, string.Empty);
        }

        protected override void OnSelectedSelectionTypicalsChanged(List<ISelectionTypicalBase> typicals)
        {
            this.TypicalVariableAttributeStatusController.Value.SetVariableStatus(typicals);
        }

        protected override void OnTypicalChanged(TypicalBase typical)
        {
            // The typical must not be null, because its Name is read; a non-software typical gives
            // a null text file. The variable status is cleared afterwards, because this path shows
            // a library typical rather than selected typicals.
            SetTypicalViewerData((typical as TypicalSoftware)?.TypicalTextFile, typical.Name, DataType.None, string.Empty);
            this.TypicalVariableAttributeStatusController.Value.ClearVariableStatus();
        }

        #endregion SoftwareController abstract member implementation

        #region Base add, delete, modify

        protected internal override void ReloadData()
        {
            // Reload rebuilds the whole form, including a new user control and a fresh data load.
            BuildForm();
        }
        #endregion

        #region Refactoring notes

        protected override Type GetModuleType()
        {
            // Returns the same type as GetSoftwareType.
            return typeof(TemplateLogical);
        }

        protected override object GetDataSourceDetailViewOne(FentavexGridView subGrid)
        {
            // The detail grid lists the parent template's attributes, or null when the parent row
            // is not a TemplateLogical.
            return (subGrid.ParentRow as TemplateLogical)?.Attributes;
        }

        protected override string GetToolTipMessage(IFentavexBase rowItem, string columnFieldName)
        {
            // Only the UnboundDerived column has a tooltip; all other columns get an empty string.
            if (columnFieldName == "UnboundDerived")
            {
                return Language.GetString("ToolTip_TemplateAttributeIsDerivedFromTypical");
            }
            return string.Empty;
        }
        #endregion

    }
}
