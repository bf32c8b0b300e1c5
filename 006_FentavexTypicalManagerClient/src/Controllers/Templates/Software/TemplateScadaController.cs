/*
 * Drives the SCADA template editing view. It builds the main grid over the active standard's SCADA
 * templates, with an attributes detail and a tab listing SCADA typicals supplied by a separate
 * typical controller. BuildForm must run first, because it creates ModuleBaseUC, configures its
 * grid and then calls the shared software initialization that adds the bottom panels. Dragging a
 * SCADA typical onto a template is checked in DoAcceptsObjects and then linked in OnDoSetLink. The
 * link is removed through the typical column's button or through a delete, and every link or
 * unlink made here is followed by DoSaveAll.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Castle.Core.Internal;
using DevExpress.Data;
using DevExpress.Xpo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using JetBrains.Annotations;
using Ninject;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using GridField = Fentavex.TypicalManager.Common.UI.GridField;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;
using Lang = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers.Templates.Software
{
    /// <summary>Scada controller class.</summary>
    internal class TemplateScadaController : TemplateSoftwareController, IFormPresenter
    {
        #region Fields

        /// <summary>Scada controller interface.</summary>
        private readonly ITypicalScadaController fTypicalScadaController;

        #endregion

        #region Construction - Destruction

        /// <summary>Constructor</summary>
        public TemplateScadaController()
            : base(GuiView.EditView, ServiceLocator.Get<Lazy<ITypicalVariableAttributeStatusController>>(), ServiceLocator.Get<Lazy<IGridColumnRefreshInUseExtender>>())
        {
            // The typical controller built here supplies the SCADA typicals library grid returned
            // by GetLibraryDataSoftwareTypicals. It gets a display fields builder and a refresh
            // extender from the service locator.
            fTypicalScadaController = new TypicalScadaController(ServiceLocator.Get<ITypicalScadaDisplayFieldsBuilder>(), ServiceLocator.Get<Lazy<IGridColumnRefreshInUseExtender>>());
        }

        #endregion

        /// <summary>
        /// The SCADA templates of the active standard.
        /// </summary>
        private XPCollection<TemplateScada> GetTemplateScadaAllObjects(bool includeAll)
            => new XPCollection<TemplateScada>(ActiveCompanyStandard.Session, ActiveCompanyStandard.GetSandBoxModule(ModuleType.TemplateScada));

        #region IFormPresenter

        /// <inheritdoc />
        public void BuildForm()
        {
            //get collection from database
            XPCollection<TemplateScada> templateLibraryDatas = GetTemplateScadaAllObjects(false);

            // DisplayFields
            List<GridField> displayFields = GetDisplayFieldsTemplateScada();

            // ModuleBaseUC
            ModuleBaseUC = new ModuleBaseUC(GuiView.EditView, DragDropMode.BothDragDrop);
            // The main grid is tagged for the top position, while the panels added later by
            // SoftwareBaseInitialization are tagged for the bottom.
            SetTags(ModuleBaseUC, Position.Top);

            // Transfer delegates
            SetDelegates(ModuleBaseUC);

            // Details
            List<DetailType> detailTypes = GetDetailsTemplateScada();

            // Configure grid
            ModuleBaseUC.GridController.Configure(ModuleBaseUC, templateLibraryDatas, displayFields, detailTypes);

            // Must come after the grid is configured, because it subscribes to ModuleBaseUC's
            // events, adds the refresh button to it and wires the bottom panels to its view
            // changes.
            SoftwareBaseInitialization();
        }

        /// <summary>Initialization of display fields for grid view in Template Scada window.</summary>
        /// <returns>Initialized display fields as list.</returns>
        private List<GridField> GetDisplayFieldsTemplateScada()
        {
            List<GridField> displayFields = new List<GridField>();

            // Only the Name column is given an ascending sort, so rows are listed by template
            // name.
            displayFields.Add(new GridField(typeof(string), nameof(TemplateBase.Name), Resources.Gridheader_ScadaTemplate, false, ColumnSortOrder.Ascending, true));
            displayFields.Add(new GridField(typeof(string), nameof(TemplateBase.Group), Resources.Gridheader_Group, false));
            displayFields.Add(new GridField(typeof(string), nameof(TemplateBase.SubGroup), Resources.Gridheader_SubGroup, false));
            // The field name is a member path taken from the lambda, so the column shows the
            // linked value set's name as read-only text.
            displayFields.Add(new GridField(typeof(string), Members<TemplateScada>.Name(x => x.ValueSet.Name), Resources.Gridheader_ValueSet, false, ColumnSortOrder.None, GridFieldDisplayFieldType.ReadOnlyText));
            // The typical column is read-only text, but its editor button calls
            // DoDeleteTemplateTypical to remove the link.
            displayFields.Add(new GridField(typeof(string), Members<TemplateScada>.Name(x => x.TemplateTypical.Name), Resources.Gridheader_ScadaTypical, false, ColumnSortOrder.None, GridFieldDisplayFieldType.ReadOnlyText)
            {
                CustomButtonEditClickEventHandler = DoDeleteTemplateTypical
            });
            displayFields.Add(new GridField(typeof(bool), nameof(TemplateBase.Enabled), Resources.Gridheader_Enable, false));
            // An unbound column, so the in-use flag is not read from a template property but
            // supplied through the grid.
            displayFields.Add(new GridField(typeof(UnboundColumnType), GridConstants.UNBOUND_IN_USE, Resources.Gridheader_InUse, true, ColumnSortOrder.None, GridFieldDisplayFieldType.InUseFlag, true));

            return displayFields;
        }

        /// <summary>Removes the link to the template typical.</summary>
        internal void DoDeleteTemplateTypical(object sender, ButtonPressedEventArgs e)
        {
            // Get the selected templateScada
            if(!(GetSelectedModule() is TemplateScada templateScada))
            {
                // With no SCADA template selected, the button does nothing and the editor keeps
                // its value.
                return;
            }

            // The link is removed and saved only when one exists, but the editor is cleared in
            // both cases so the cell shows empty.
            if(templateScada.TemplateTypical != null)
            {
                BusinessServices.Linker.UnLink(templateScada, templateScada.TemplateTypical);
                DoSaveAll();
            }
            ((ButtonEdit)sender).EditValue = null;
        }

        /// <summary>Initialization details for TemplateScada window view.</summary>
        /// <returns>Initialized details for Template Scada window view as list.</returns>
        private List<DetailType> GetDetailsTemplateScada()
        {
            // A capacity of 1 matches the single detail added, the template's attributes.
            List<DetailType> detailTypes = new List<DetailType>(1);

            DetailType attributes = new DetailType(Lang.Caption_Attributes, nameof(TemplateBase.Attributes), AttributesController.GetDisplayFieldsAttributeWithValues(false, true));
            detailTypes.Add(attributes);
            return detailTypes;
        }

        /// <inheritdoc cref="TemplateBaseController.GetSoftwareType"/>
        protected override Type GetSoftwareType()
        {
            return typeof(TemplateScada);
        }

        /// <inheritdoc cref="TemplateSoftwareController.GetSoftwareTypicalsTabPageName"/>
        protected override string GetSoftwareTypicalsTabPageName()
        {
            return Lang.Caption_ScadaTypicals;
        }

        /// <inheritdoc/>
        protected override IBaseUC GetLibraryDataSoftwareTypicals()
        {
            // The library grid comes from the SCADA typical controller. SetDelegates gives it this
            // controller's delegates, as BuildForm does for the main grid, before the base class
            // places it on the custom detail tab.
            IBaseGridUC userControl = fTypicalScadaController.GetLibraryDataTypicalScada();
            SetDelegates(userControl);
            return userControl;
        }

        #endregion

        #region TypicalCategoryControllerBase overrides

        /// <summary>Does the add existing object.</summary>
        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            // The object is added to the active standard's modules through the shared base helper.
            AddSoftwareTemplate(fentavexObject as TemplateScada);
        }

        /// <summary>
        /// Does the copy.
        /// </summary>
        /// <param name="source">The source.</param>
        /// <param name="destination">The destination.</param>
        public override void DoCopy(IFentavexBase source, IFentavexBase destination)
        {
            ((TemplateScada)source).Copy(destination as ICopyable);
        }

        /// <summary>
        /// Does the delete.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DoDeleteEventArgs" /> instance containing the event data.</param>
        public override void DoDelete(object sender, DoDeleteEventArgs e)
        {
            // Standard deletion is the default, and it stays set when the list is empty.
            e.StandardDeleteAction = true;
            if(e.FentavexObjects.Count <= 0)
            {
                return;
            }

            // Only the first object decides which path runs.
            IFentavexBase fentavexBase = e.FentavexObjects[0];
            if(fentavexBase is SelectionTypicalScada)
            {
                // A SCADA typical row stands for a link, so the standard delete is turned off.
                // Instead, the link to the template in the target row is removed and saved. The
                // selected rows are then deleted from the focused grid view so the display
                // matches.
                e.StandardDeleteAction = false;
                BusinessServices.Linker.UnLink(e.TargetRow as TemplateScada, e.FentavexObjects[0] as ILinked);
                DoSaveAll();
                (ModuleBaseUC.GridView.GridControl.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView).DeleteSelectedRows();
            }
            else if(fentavexBase is AttributeBase)
            {
                // Attributes use the base delete. Any other type leaves StandardDeleteAction true
                // with no further work here.
                base.DoDelete(sender, e);
            }
        }

        /// <summary>
        /// Does the accepts objects.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="AcceptObjectsEventArgs" /> instance containing the event data.</param>
        /// <returns>The boolean whether the objects are accepted or not.</returns>
        public override bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e)
        {
            // Types come from the first dragged object and from the drop target. Any source other
            // than a SCADA typical is judged by the base class.
            BaseController.TMObjectType sourceObjectType = GetTMType(e.XpoSources.FirstOrDefault());
            BaseController.TMObjectType targetObjectType = GetTMType(e.Target);
            if(sourceObjectType != BaseController.TMObjectType.ScadaTypical)
            {
                return base.DoAcceptsObjects(sender, e);
            }

            if(targetObjectType != BaseController.TMObjectType.ScadaTemplate)
            {
                // A SCADA typical may only be dropped onto a SCADA template.
                return false;
            }

            // Collects the active project's templates that share the target's DefinitionId but sit
            // in a location whose plugin GlobalId differs from the dragged typical's plugin. For
            // example, if the target definition is used under a location with plugin A and the
            // typical comes from plugin B, that template is collected. With no active project the
            // list is empty.
            List<ITemplateSoftware> templateObjects = BusinessServices.ProjectService.ActiveProject?.SoftwareLocations.SelectMany(location => location.TemplateSoftwares).Where(template => template.DefinitionId == (e.Target as TemplateSoftware)?.DefinitionId) // check if same plugin
                                                      .Where(template => template.SoftwareLocation.PluginModuleSetting.GlobalId != (e.XpoSources.FirstOrDefault() as TypicalSoftware)?.PluginModuleSetting.GlobalId) // if so then check does it has same software type
                                                      .ToList() ?? new List<ITemplateSoftware>();

            if(templateObjects.IsNullOrEmpty())
            {
                // With no conflicting template, the linker decides whether the link is allowed.
                return BusinessServices.Linker.Accepts(e.Target as ILinkedOwner, e.XpoSources.FirstOrDefault() as ILinked);
            }

            // The message names the plugin of the first conflicting template, and the drop is
            // rejected.
            e.ErrorMessages = Lang.Warning_CannotLinkTemplateTypicalWrongManufacturer.LocalizeWithFormat(templateObjects.First().SoftwareLocation.PluginModuleSetting.Name);
            return false;
        }

        /// <summary>Called when [do set link].</summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="SetLinkEventArgs" /> instance containing the event data.</param>
        protected override void OnDoSetLink(object sender, SetLinkEventArgs e)
        {
            BaseController.TMObjectType sourceObjectType = GetTMType(e.XpoSources);
            BaseController.TMObjectType targetObjectType = GetTMType(e.Target);
            // drag from plugin components list
            if(sourceObjectType == BaseController.TMObjectType.ScadaTypical)
            {
                if(targetObjectType == BaseController.TMObjectType.ScadaTemplate)
                {
                    // Only the first dragged typical is linked, and the new link is reported back
                    // through LinkedItems.
                    e.LinkedItems = new List<ILinked> { BusinessServices.Linker.Link(e.Target as ILinkedOwner, (ILinked)e.XpoSources.FirstOrDefault()) };
                }
                else
                {
                    // Returns without saving when a SCADA typical lands on anything other than a
                    // SCADA template.
                    return;
                }
            }
            else
            {
                base.OnDoSetLink(sender, e);
            }

            // Reached after both the SCADA link and the base handling, so either result is saved.
            DoSaveAll();
        }

        /// <summary>Called when the entity of the grid view changed.</summary>
        /// <param name="gridView">The grid view.</param>
        /// <param name="entity">The changed entity.</param>
        public override void DoOnChanged(DevExpress.XtraGrid.Views.Grid.GridView gridView, IFentavexBase entity)
        {
            if(gridView == null)
            {
                // A null grid view skips both the memo update and the base handling.
                return;
            }

            // Any entity that is not a SCADA template passes null to the memo instead.
            SetMemoDescription(entity is TemplateScada ? entity : null);
            base.DoOnChanged(gridView, entity);
        }

        /// <summary>Handled module base changed event.</summary>
        protected override void OnModuleBaseChanged(ModuleBase moduleBase)
        {
            // The hard cast throws if the module is not a SCADA template. The template's linked
            // typical, which may be null, then drives the typical viewer.
            TemplateScada templateBase = (TemplateScada)moduleBase;
            OnSelectionTypicalChanged(templateBase.TemplateTypical);
        }

        /// <summary>Called when the selection typical chagened.</summary>
        /// <param name="typical">The selection typical base.</param>
        protected override void OnSelectionTypicalChanged(SelectionTypicalBase typical)
        {
            if(!(typical is SelectionTypicalScada selectionTypicalScada))
            {
                // A null typical clears the viewer, while a non-null typical of another kind
                // leaves it unchanged.
                if(typical == null)
                {
                    ClearTypicalViewerData();
                }
                return;
            }

            // The viewer shows the text file of the typical's software under the typical's name.
            SetTypicalViewerData(selectionTypicalScada.TypicalSoftware.TypicalTextFile, selectionTypicalScada.Typical.Name, DataType.Other, string.Empty);
        }

        /// <summary>Called when the selected typicals changed.</summary>
        /// <param name="typicals">The selection typicals.</param>
        protected override void OnSelectedSelectionTypicalsChanged(List<ISelectionTypicalBase> typicals)
        {
            // The variable status follows the whole current selection of typicals.
            TypicalVariableAttributeStatusController.Value.SetVariableStatus(typicals);
        }

        /// <summary>Called when the typical changed.</summary>
        /// <param name="typical">The selection typical base.</param>
        protected override void OnTypicalChanged(TypicalBase typical)
        {
            // A typical that is not TypicalSoftware gives a null text file. The variable status is
            // then cleared rather than set.
            SetTypicalViewerData((typical as TypicalSoftware)?.TypicalTextFile, typical.Name, DataType.Other, string.Empty);
            TypicalVariableAttributeStatusController.Value.ClearVariableStatus();
        }

        /// <summary>Gets the data source for detail view one.</summary>
        protected override object GetDataSourceDetailViewOne(FentavexGridView subGrid)
        {
            // Rows whose parent is not a SCADA template give a null data source.
            var templateScada = subGrid.ParentRow as TemplateScada;
            return templateScada?.Attributes;
        }

        /// <summary>Gets the type of the module.</summary>
        /// <returns></returns>
        protected override Type GetModuleType()
        {
            return typeof(TemplateScada);
        }

        /// <summary>Gets the tool tip message.</summary>
        /// <param name="rowItem">The row item.</param>
        /// <param name="columnFieldName">The column field name.</param>
        /// <returns>The tooltip message.</returns>
        protected override string GetToolTipMessage(IFentavexBase rowItem, string columnFieldName)
        {
            // Only the derived column has a tooltip, and every other column gets an empty string.
            if(columnFieldName == GridConstants.UNBOUND_DERIVED)
            {
                return Resources.ToolTip_TemplateAttributeIsDerivedFromTypical;
            }

            return string.Empty;
        }

        #endregion
    }
}
