/*
 * Builds and drives the attribute filter tree grid in the engineering working area. Each filter
 * row shows its name, group and subgroup, and its attribute links appear as detail rows ordered by
 * sequence number. Row focus changes go through DoOnAttributeFilterChange, which resolves the
 * owning filter, saves its global id under the "SelectedAttributeFilter" user setting, and raises
 * OnSelectedFilterChanged and OnSelectedFilterLinkChanged. ReloadAttributeFilters and
 * SetAttributeFilterFromUserSetting use the control and collection stored by
 * GetAttributeFiltersView, so that method must run first. ReloadAttributeFilters narrows the grid
 * to one module type and uses a reloading flag so that a kept selection is not saved or announced
 * again.
 */
using DevExpress.Xpo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Properties;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.UserControls.ToolTip;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Extensions;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using BusinessObjectHelper = Fentavex.TypicalManager.Client.Utils.BusinessObjectHelper<Fentavex.TypicalManager.BusinessLayer.BusinessObjects.AttributeFilter>;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class EngineeringDetailAttributeFilterController : BaseController
    {
        /// <summary>
        /// Full set of filters passed to GetAttributeFiltersView. Reloads show a filtered copy of
        /// it, not the collection itself.
        /// </summary>
        private XPCollection<AttributeFilter> fAttributeFilterCollection;
        private BaseTreeViewUC fAttributeFilterUC;
        private AttributeFilter fSelectedAttributeFilter;
        /// <summary>
        /// Set only when the focused record is a link. Focusing a filter row resets it to null.
        /// </summary>
        private AttributeFilterLink fSelectedAttributeFilterLink;
        /// <summary>
        /// True while ReloadAttributeFilters restores the previous selection. While it is set,
        /// DoOnAttributeFilterChange updates the selected filter without saving it, raising events
        /// or touching the selected link.
        /// </summary>
        private bool fAttributeFiltersReloading;

        /// <summary>
        /// Raised only when the resolved filter differs from the previous one and no reload is in
        /// progress.
        /// </summary>
        internal EventHandler OnSelectedFilterChanged;
        /// <summary>
        /// Raised after each handled row change and on every row refocus, even when the link itself
        /// is unchanged.
        /// </summary>
        internal EventHandler OnSelectedFilterLinkChanged;

        /// <summary>
        ///   Constructor
        /// </summary>
        public EngineeringDetailAttributeFilterController() : base(GuiView.WorkingArea)
        {
        }

        public AttributeFilter SelectedAttributeFilter => fSelectedAttributeFilter;
        public AttributeFilterLink SelectedAttributeFilterLink => fSelectedAttributeFilterLink;

        /// <summary>
        /// Creates a new control on each call and overwrites the stored control and collection, so
        /// later reloads and restores act only on the latest control.
        /// </summary>
        public BaseTreeViewUC GetAttributeFiltersView(XPCollection<AttributeFilter> collection)
        {
            fAttributeFilterUC = new BaseTreeViewUC(GuiView.WorkingArea, DragDropMode.AttributeFilter);

            fAttributeFilterCollection = collection;
            var attributeFilterGridFields = GetDisplayFieldsLibraryFilterAttributes();
            var attributeFilterDetailTypes = GetAttributeFilterDetails();
            // The detail type binds each filter's AttributeFilterLinks as child rows beneath it.
            fAttributeFilterUC.GridController.Configure(fAttributeFilterUC, fAttributeFilterCollection, attributeFilterGridFields, attributeFilterDetailTypes);
            fAttributeFilterUC.MultiSelectMode = false;
            fAttributeFilterUC.Caption = @"Caption_AttributeFilters".GetLanguageString();
            // BeforeLoadUserControl_AttributeFilter removes this handler and
            // AfterLoadUserControl_AttributeFilter adds it back, so row changes during loading are
            // not handled.
            fAttributeFilterUC.RowChanged += DoOnAttributeFilterChange;
            // A refocus only re-announces the current link. The selected filter and link fields
            // are not re-resolved here.
            fAttributeFilterUC.OnRowRefocused += (sender, fentavexObject) =>
            {
                SelectedFilterLinkChanged();
            };

            fAttributeFilterUC.GridControl.ToolTipController.GetActiveObjectInfo +=
                DoToolTipController_GetActiveObjectInfo;

            fAttributeFilterUC.BeforeLoadUserControl += BeforeLoadUserControl_AttributeFilter;
            fAttributeFilterUC.AfterLoadUserControl += AfterLoadUserControl_AttributeFilter;

            fAttributeFilterUC.AllowDrop = true;

            SetTags(fAttributeFilterUC, Position.Left);
            SetDelegates(fAttributeFilterUC);

            return fAttributeFilterUC;
        }

        /// <summary>
        /// Shows only filters whose SelectedModuleTypes include the given type and keeps the
        /// previous selection if it is still listed. If the prior filter is not enabled for the new
        /// type, the first row is activated with the flag cleared, so that change is saved and
        /// announced like a user selection.
        /// </summary>
        public void ReloadAttributeFilters(ModuleType activeModuleType)
        {
            try
            {
                fAttributeFiltersReloading = true;
                var lastFilter = fSelectedAttributeFilter;
                fAttributeFilterUC.GridControl.BeginUpdate();
                // The grid gets a new list rather than the collection, so
                // fAttributeFilterCollection keeps all filters for later reloads.
                var cAttributeFilter = fAttributeFilterCollection.Where(x => x.SelectedModuleTypes.Contains(activeModuleType)).ToList();

                fAttributeFilterUC.GridControl.DataSource = cAttributeFilter;

                if (cAttributeFilter.Contains(lastFilter))
                {
                    // The flag is still set here, so the refocus only refreshes
                    // fSelectedAttributeFilter.
                    fAttributeFilterUC.SetActiveRow(lastFilter);
                }
                else
                {
                    // Cleared first so that focusing the first row is handled as a real change.
                    fAttributeFiltersReloading = false;
                    fAttributeFilterUC.SetFirstRowActive();
                }
            }
            finally
            {
                // Runs even if filtering throws, which keeps the grid's update calls balanced and
                // stops the flag from staying set.
                fAttributeFilterUC.GridControl.EndUpdate();
                fAttributeFiltersReloading = false;
            }
        }

        /// <summary>
        /// Restores the filter whose global id was saved in the user settings. If there is no
        /// parsable id or no matching filter, it falls back to the first row when the collection is
        /// not empty.
        /// </summary>
        public void SetAttributeFilterFromUserSetting()
        {
            if (Guid.TryParse(BusinessServices.UserSetting.GetByKey("SelectedAttributeFilter"), out var oid))
            {
                var attributeFilter = BusinessObjectHelper.GetByGlobalId(oid);
                if (attributeFilter != null)
                {
                    // Set before activating the row, so a row change that resolves to this same
                    // filter counts as unchanged and is neither saved nor announced again.
                    fSelectedAttributeFilter = attributeFilter;
                    fAttributeFilterUC.SetActiveRow(attributeFilter);
                    return;
                }
            }

            // Checks the full collection, not the module-filtered list shown in the grid.
            if (fAttributeFilterCollection.Any())
            {
                fAttributeFilterUC.SetFirstRowActive();
            }
        }

        #region Helper methods

        private List<GridField> GetDisplayFieldsLibraryFilterAttributes()
        {
            var result = new List<GridField>
            {
                new GridField(typeof(string), nameof(AttributeFilter.Name), @"Gridheader_AttributeFilter".GetLanguageString()),
                new GridField(typeof(string), nameof(AttributeFilter.Group),@"Gridheader_Group".GetLanguageString()),
                new GridField(typeof(string), nameof(AttributeFilter.SubGroup),@"Gridheader_SubGroup".GetLanguageString())
            };

            return result;
        }

        /// <summary>
        /// Detail rows list each link's attribute name and sequence number, and the sequence-number
        /// column is given ascending sort order.
        /// </summary>
        private List<DetailType> GetAttributeFilterDetails()
        {
            var attributeDetails = new List<GridField>
            {
                new GridField(typeof(string), ExpressionPropertyHelper.GetPropertyName<AttributeFilterLink>(x => x.Attribute.Name), @"Gridheader_Attribute".GetLanguageString()),
                new GridField(typeof(int), nameof(AttributeFilterLink.SequenceNumber), @"Gridheader_SequenceNumber".GetLanguageString(), true, DevExpress.Data.ColumnSortOrder.Ascending)
            };

            string attributeCaption = @"Caption_Attributes".GetLanguageString();
            var result = new List<DetailType>
            {
                new DetailType(attributeCaption, nameof(AttributeFilter.AttributeFilterLinks), attributeDetails)
            };

            return result;
        }

        /// <summary>
        /// Resolves the filter that owns the focused record, which may be a filter or one of its
        /// links.
        /// </summary>
        private void DoOnAttributeFilterChange(GridView sender, IFentavexBase fentavexObject)
        {
            var oldSelectedFilter = fSelectedAttributeFilter;
            fSelectedAttributeFilter = GetActiveAttributeFilter();

            // If the focus does not resolve to a filter, for example when nothing is focused or
            // the record is another type, the previous selection stays and link handling is
            // skipped.
            if (fSelectedAttributeFilter == null)
            {
                fSelectedAttributeFilter = oldSelectedFilter;
                return;
            }

            // During a reload the new filter is stored, but nothing else happens.
            if (fAttributeFiltersReloading) return;

            if (oldSelectedFilter != fSelectedAttributeFilter)
            {
                // The setting is written only when the control reports IsLoaded. The change event
                // is raised either way.
                if (fAttributeFilterUC.IsLoaded)
                    BusinessServices.UserSetting.Save("SelectedAttributeFilter",
                        fSelectedAttributeFilter.GlobalId.ToString());
                AttributeFilterChanged();
            }
            // Runs for every handled change, including moves between links of the same filter, so
            // the link event fires even when the filter is unchanged.
            SetSelectedFilterLink(fentavexObject);
        }

        /// <summary>
        /// Supplies cell tooltips for whichever grid view is under the mouse. Only row cells get
        /// one.
        /// </summary>
        protected void DoToolTipController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            var gridControl = e.SelectedControl as DevExpress.XtraGrid.GridControl;
            var gridView = gridControl?.GetViewAt(e.ControlMousePosition) as GridView;

            if (gridView == null) return;

            GridHitInfo hitInfo = gridView.CalcHitInfo(e.ControlMousePosition);
            if (hitInfo.HitTest != GridHitTest.RowCell) return;

            var currRowObj = gridView.GetRow(hitInfo.RowHandle);

            switch (currRowObj)
            {
                case AttributeFilter filter:
                    var description = filter.Description;
                    // The id joins the row handle and field name, so row 3 in column Name gives
                    // "3Name" and each cell has its own tooltip.
                    e.Info = new DevExpress.Utils.ToolTipControlInfo(hitInfo.RowHandle.ToString() + hitInfo.Column.FieldName, description);
                    break;

                case IModuleBase module:
                    {
                        // Module rows show attribute tooltips through GuiToolTipPresenter, and the
                        // duration is set on the shared tooltip controller.
                        gridControl.ToolTipController.SetToolTipDuration(15);
                        IAttributeBase attribute = GetAttributeFromModule(module, hitInfo.Column.FieldName);

                        if (attribute != null)
                        {
                            var id = hitInfo.RowHandle.ToString() + hitInfo.Column.FieldName;
                            var ttp = new GuiToolTipPresenter();
                            e.Info = ttp.GetToolTipControlInfo(id, attribute);
                        }

                        break;
                    }
            }
        }
        /// <summary>
        /// Restores the handler removed before loading, then reselects the saved filter.
        /// </summary>
        private void AfterLoadUserControl_AttributeFilter(object sender, EventArgs e)
        {
            fAttributeFilterUC.RowChanged += DoOnAttributeFilterChange;
            SetAttributeFilterFromUserSetting();
        }
        private void BeforeLoadUserControl_AttributeFilter(object sender, EventArgs e)
        {
            fAttributeFilterUC.RowChanged -= DoOnAttributeFilterChange;
        }

        /// <summary>
        /// A record that is not a link, such as a filter row, sets the link to null.
        /// </summary>
        private void SetSelectedFilterLink(IFentavexBase fentavexObject)
        {
            fSelectedAttributeFilterLink = fentavexObject as AttributeFilterLink;
            SelectedFilterLinkChanged();
        }

        #endregion

        #region Events

        private void AttributeFilterChanged()
        {
            OnSelectedFilterChanged?.Invoke(this, EventArgs.Empty);
        }

        private void SelectedFilterLinkChanged()
        {
            OnSelectedFilterLinkChanged?.Invoke(this, EventArgs.Empty);
        }

        #endregion

        /// <summary>
        /// Returns the focused filter itself or the parent of a focused link. It returns null when
        /// nothing is focused or the record is any other type.
        /// </summary>
        private AttributeFilter GetActiveAttributeFilter()
        {
            IFentavexBase lParent = fAttributeFilterUC.GetFocusedRecord();

            if (lParent == null) return null;

            if (lParent is AttributeFilter filter)
            {
                return filter;
            }
            else if (lParent is AttributeFilterLink link)
            {
                return link.AttributeFilter;
            }

            return null;
        }

        /// <summary>
        /// Only column names with the "Unbound_" prefix map to an attribute. The prefix is stripped
        /// and the rest is matched case-insensitively, so "Unbound_Voltage" looks for an attribute
        /// named Voltage and returns null if there is none.
        /// </summary>
        private IAttributeBase GetAttributeFromModule(IModuleBase module, string attributeName)
        {
            if (!attributeName.StartsWith("Unbound_"))
            {
                return null;
            }
            attributeName = attributeName.Remove(0, "Unbound_".Length);

            var attribute = module.Attributes
        .FirstOrDefault(x => x.Name.EqualsCaseInsensitive(attributeName));
            return attribute;
        }
    }
}
