/*
 * Sets up the grid of product interfaces for a selection and lets the user set or clear each row's
 * source interface. Cell styling grays FunctionMatch and TagId on rows that have a source
 * interface, and NewTemplate on typical electrical rows that cannot edit it. Button clicks in the
 * Unbound_SOURCE column open a selection dialog or clear the source through the product interface
 * service, then save and refresh the row. Editor display and unbound source data go to the shared
 * helper, and the copy-paste extender is applied to the user control.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Services;
using DialogResult = System.Windows.Forms.DialogResult;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal partial class ProductInterfacePropertiesController : PropertiesController<ISelectionProductInterface>, IProductInterfacePropertiesController
    {
        /// <summary>
        /// All four dependencies must be non-null; otherwise the guard stops construction.
        /// </summary>
        public ProductInterfacePropertiesController
        (IProductInterfaceDisplayFieldsBuilder productInterfaceDisplayFieldsBuilder,
            IProductInterfaceService productInterfaceService,
            ICopyPasteSourceInterfaceExtender copyPasteSourceInterfaceExtender,
            IProductInterfacePropertiesControllerHelper productInterfacePropertiesControllerHelper)
        {
            Guard.ArgumentNotNull(productInterfaceDisplayFieldsBuilder, nameof(IProductInterfaceDisplayFieldsBuilder));
            Guard.ArgumentNotNull(productInterfaceService, nameof(IProductInterfaceService));
            Guard.ArgumentNotNull(copyPasteSourceInterfaceExtender, nameof(ICopyPasteSourceInterfaceExtender));
            Guard.ArgumentNotNull(productInterfacePropertiesControllerHelper, nameof(IProductInterfacePropertiesControllerHelper));

            ProductInterfaceDisplayFieldsBuilder = productInterfaceDisplayFieldsBuilder;
            ProductInterfaceService = productInterfaceService;
            CopyPasteSourceInterfaceExtender = copyPasteSourceInterfaceExtender;
            ProductInterfacePropertiesControllerHelper = productInterfacePropertiesControllerHelper;
        }

        private IProductInterfaceDisplayFieldsBuilder ProductInterfaceDisplayFieldsBuilder { get; }

        private ICopyPasteSourceInterfaceExtender CopyPasteSourceInterfaceExtender { get; }

        private IProductInterfacePropertiesControllerHelper ProductInterfacePropertiesControllerHelper { get; }

        protected override string Caption => Resources.Caption_Interfaces;

        /// <summary>
        /// Columns depend on the controller's ReadOnly flag, and the product type passed is always
        /// the enum's default value.
        /// </summary>
        protected override List<GridField> GetDisplayFields(IContextSession contextSession)
        {
            return ProductInterfaceDisplayFieldsBuilder.GetDisplayFieldsProductInterfaceProperties(ReadOnly, default(ProjectProductType));
        }

        /// <summary>
        /// The extender is applied last, after the style, editor, button and unbound-data handlers
        /// are attached.
        /// </summary>
        protected override void SetEvents(IBaseGridUC userControl, IContextSession contextSession)
        {
            base.SetEvents(userControl, contextSession);

            userControl.RowCellSetStyleEvent += DoSetRowCellStyle;
            userControl.BeforeShowingGridEditor += ProductInterfacePropertiesControllerHelper.DoBeforeShowingGridEditor;

            userControl.GridController.DoButtonEditOnClickEvent += OnButtonEditOnClickEvent;
            userControl.GridController.DoCustomUnboundColumnData += ProductInterfacePropertiesControllerHelper.DoSetCustomSourceData;
            CopyPasteSourceInterfaceExtender.ExtendUC(userControl);
        }

        private void DoSetRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (sender is not GridView gridView) return;

            // Columns are matched by exact field name, and the three flags select which of the
            // rules below apply.
            var isMatchFieldName = e.Column.FieldName.Equals("FunctionMatch");
            var isTagFieldName = e.Column.FieldName.Equals("TagId");
            var isNewTemplateFieldName = e.Column.FieldName.Equals("NewTemplate");

            if (isMatchFieldName || isTagFieldName)
            {
                // Gray is applied only when the row has a source interface and is not the focused
                // row, so the focused row keeps its normal colors.
                if (gridView.GetRow(e.RowHandle) is SelectionProductInterface selectionProductInterface &&
                    selectionProductInterface.SourceSelectionProductInterface is { } &&
                    gridView.FocusedRowHandle != e.RowHandle)
                {
                    e.Appearance.BackColor = Appearance.ItemDisabledColor;
                }
            }

            if (isNewTemplateFieldName)
            {
                // This rule needs the row to be a typical electrical selection, a different type
                // from the interface rows tested above; any other row keeps its style.
                if (gridView.GetRow(e.RowHandle) is SelectionTypicalElectrical selectionTypicalElectrical &&
                    !selectionTypicalElectrical.IsNewTemplateEditable)
                {
                    e.Appearance.BackColor = Appearance.ItemDisabledColor;
                }
            }
        }

        private void OnButtonEditOnClickEvent(object sender, ButtonPressedEventArgs e)
        {
            // Ignores clicks from editors that are not hosted in a grid with a focused grid view.
            if ((sender as ButtonEdit)?.Parent is not GridControl currentGrid || currentGrid.FocusedView is not GridView gridView)
                return;

            // The focused row is read before the column check, and it is null when that row is not
            // a SelectionProductInterface.
            var selectedRow = gridView.GetRow(gridView.FocusedRowHandle) as SelectionProductInterface;

            // Only the Unbound_SOURCE column reacts; clicks in any other column return before any
            // save.
            if (gridView.FocusedColumn.FieldName != "Unbound_SOURCE")
                return;

            switch (e.Button.Kind)
            {
                case ButtonPredefines.Plus:
                    using (var addForm = new ProductInterfaceSelectionForm(TmForms.SelectSourceProductInterface))
                    {
                        addForm.Initialize(selectedRow);
                        // A cancelled dialog leaves the source unchanged, but this break only
                        // leaves the switch, so the save and refresh below still run.
                        if (addForm.ShowDialog() != DialogResult.OK) break;
                        ProductInterfaceService.SetSourceSelectionProductInterface(selectedRow, addForm.SelectedProductInterface);
                    }
                    break;

                case ButtonPredefines.Delete:
                    // Passing null clears the row's source interface.
                    ProductInterfaceService.SetSourceSelectionProductInterface(selectedRow, null);
                    break;
            }

            // Runs for every button kind in the source column, then redraws only the focused row
            // so that its source cell shows the new value.
            DoSaveAll();
            gridView.RefreshRow(gridView.FocusedRowHandle);
        }
    }
}
