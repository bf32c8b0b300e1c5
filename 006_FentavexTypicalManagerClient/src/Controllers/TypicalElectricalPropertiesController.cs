/*
 * Adds colour and editor-start handlers to the electrical typicals grid. These lock the
 * NewTemplate and TemplateTypeElectrical columns on rows that belong to a sub-product or fail a
 * per-column check. Both handlers use the same conditions, so a grey cell is always a read-only
 * one.
 */
using DevExpress.XtraGrid.Views.Grid;
using Fentavex.TypicalManager.Client.Interfaces;
using GuiResources = Fentavex.TypicalManager.Client.Properties.Resources;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using ITemplateElectricalService = Fentavex.TypicalManager.ITemplateTypeElectricalService;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class TypicalElectricalPropertiesController : TypicalPropertiesController<ISelectionTypicalElectrical, ITemplateTypeElectrical>, ITypicalElectricalPropertiesController
    {
        public TypicalElectricalPropertiesController(
            ITypicalElectricalDisplayFieldsBuilder displayFieldsBuilder,
            ITemplateElectricalService templateElectricalService) : base(displayFieldsBuilder, templateElectricalService)
        {
        }


        protected override string Caption => GuiResources.Caption_ElectricalTypicals;



        protected override void SetEvents(IBaseGridUC userControl, IContextSession contextSession)
        {
            base.SetEvents(userControl, contextSession);

            userControl.RowCellSetStyleEvent         += DoSetRowCellStyle;
            userControl.BeforeShowingGridEditor      += DoBeforeShowingGridEditor;
           
        }


        #region Events
        private void DoSetRowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // A sender that is not a grid view, or a row that is not an electrical typical, is
            // left unstyled.
            if (!(sender is GridView gridView)) { return; }
            if (!(gridView.GetRow(e.RowHandle) is ISelectionTypicalElectrical typical)) { return; }

            switch (e.Column.FieldName)
            {
                case "NewTemplate":
                    // Greyed out when the typical does not allow a new template or is a
                    // sub-product.
                    e.Appearance.BackColor = !typical.IsNewTemplateEditable || IsSubProduct(typical) ? Appearance.ItemDisabledColor : Appearance.ItemDefaultColor;
                    break;

                case "TemplateTypeElectrical":
                    // The plugin module name is compared exactly with the literal, and
                    // TypicalElectrical and PluginModuleSetting are read without null checks.
                    e.Appearance.BackColor = typical.TypicalElectrical.PluginModuleSetting.Name == "Eplan Cogineer/eBuild" || IsSubProduct(typical) ? Appearance.ItemDisabledColor : Appearance.ItemDefaultColor;
                    break;
            }
        }


        private void DoBeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            if (!(sender is GridView gridView)) { return; }
            if (!(gridView.GetRow(e.RowHandle) is ISelectionTypicalElectrical typical)) { return; }

            switch (e.Column.FieldName)
            {
                case "NewTemplate":
                    e.ReadOnly = !typical.IsNewTemplateEditable || IsSubProduct(typical);
                    break;


                case "TemplateTypeElectrical":
                    e.ReadOnly = typical.TypicalElectrical.PluginModuleSetting.Name == "Eplan Cogineer/eBuild" || IsSubProduct(typical);
                    break;
            }
        }

        /// <summary>
        /// True only when the product exists and IsRoot is false. A missing module or product gives
        /// null, which is not false, so such a row counts as a root row and stays editable.
        /// </summary>
        private bool IsSubProduct(ISelectionTypicalElectrical typical) { return typical?.ModuleElectrical?.Product?.IsRoot == false; }

        #endregion

    }
}
