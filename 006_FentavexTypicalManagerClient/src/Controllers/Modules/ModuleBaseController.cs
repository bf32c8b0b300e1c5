/*
 * Extends the module template controller with allowed-value handling for attribute lookups in the
 * detail grid. Before a lookup editor pops up, it fills the editor's list for the focused
 * AttributeLookUp from the allowed-lookup service. An ellipsis click on the lookup opens the
 * allowed-values editing form for that row. Both services are created on first use and then reused
 * by this controller instance.
 */
using System;
using System.Linq;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Components.GridControl;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls.Base;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Controllers.Modules
{
    internal abstract partial class ModuleBaseController : ModuleTemplateBaseController
    {
        private IAllowedValuesPopupController fAllowedValuesController;

        protected ModuleBaseController(GuiView view, Lazy<ITypicalVariableAttributeStatusController> typicalVariableAttributeStatusController, Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender) : base(view, typicalVariableAttributeStatusController, gridColumnHeaderRefreshExtender)
        {
        }

        protected ModuleBaseController(Lazy<ITypicalVariableAttributeStatusController> typicalVariableAttributeStatusController, Lazy<IGridColumnRefreshInUseExtender> gridColumnHeaderRefreshExtender) : base(typicalVariableAttributeStatusController, gridColumnHeaderRefreshExtender)
        {
        }

        /// <summary>
        /// The first read of this property builds the controller and caches it in
        /// fAllowedValuesController, so later reads return the same instance.
        /// </summary>
        private IAllowedValuesPopupController AllowedValuesController =>
            fAllowedValuesController ?? (fAllowedValuesController =
                ModuleTemplateBaseController.CreateUsinfController<IAllowedValuesPopupController>());

        private IAllowedLookUpService fAllowedLookUpService;
        
        /// <summary>
        /// Same lazy pattern as AllowedValuesController: the service is built only once a lookup
        /// popup passes every check in GridController_OnLookUpBeforePopup.
        /// </summary>
        private IAllowedLookUpService AllowedLookUpService =>
            fAllowedLookUpService ?? (fAllowedLookUpService =
                ModuleTemplateBaseController.CreateUsinfController<IAllowedLookUpService>());

        protected override bool HasAllowedValues => true;

        /// <summary>
        /// Acts only when the sender is a LookUpEdit and the focused master row has a visible
        /// detail GridView. That view's focused column must be ValueAsObject and its focused row an
        /// AttributeLookUp. Otherwise the editor's list is left as it was.
        /// </summary>
        protected override void GridController_OnLookUpBeforePopup(object sender, EventArgs e)
        {
            if (!(sender is LookUpEdit lookUpEdit))
                return;

            GridView gridView = ModuleBaseUC.GridView.GetVisibleDetailView(ModuleBaseUC.GridView.FocusedRowHandle) as GridView;
            if (((gridView != null) && (gridView.IsDetailView && (gridView.FocusedColumn.FieldName == "ValueAsObject"))) && (gridView.GetFocusedRow() is AttributeLookUp attributeLookUp))
            {
                // The data source is the service's values projected to their LookUpListItem, while
                // the row count comes from the attribute's own AllowedLookUpValues; for example, 5
                // allowed values give a 5-row drop-down.
                lookUpEdit.Properties.DataSource = AllowedLookUpService.GetAllowedLookUpValues(attributeLookUp).Select(x => x.LookUpListItem);
                lookUpEdit.Properties.DropDownRows = attributeLookUp.AllowedLookUpValues.Count;
            }
        }

        protected override void SubscribeToEvents(ModuleBaseUC contentUC)
        {
            // The base subscriptions run first, and this adds only the ellipsis handler on the
            // content control's grid controller.
            base.SubscribeToEvents(contentUC);
            contentUC.GridController.OnLookUpEllipsisClicked += OnLookUpEllipsisClicked;
        }

        private void OnLookUpEllipsisClicked(object sender, EventArgs e)
        {
            // Uses the detail view at relation index 0, not the visible detail view used above; if
            // it is not a FentavexGridView or its row is not an AttributeLookUp, nothing opens.
            AttributeLookUp focusedRow = (ModuleBaseUC.GridView.GetDetailView(ModuleBaseUC.GridView.FocusedRowHandle, 0) as FentavexGridView)?.GetFocusedRow() as AttributeLookUp;
            if (focusedRow == null)
                return;

            this.AllowedValuesController.ShowEditSelectionListAllowedValuesForm(focusedRow);
        }
    }
}
