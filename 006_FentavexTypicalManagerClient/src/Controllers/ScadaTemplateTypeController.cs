/*
 * Shows SCADA template types in a single-column grid and saves new ones. BuildForm creates the
 * grid, attaches the base handlers plus a find-references handler, loads the template types for
 * the current session, and hands the grid to the view. DoAddBase passes added objects to the
 * template-type manager. ReloadData runs BuildForm again.
 */
using DevExpress.Data;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;
using LangDictionary = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class ScadaTemplateTypeController : BaseController, IFormPresenter
    {
        public ScadaTemplateTypeController(GuiView view) : base(view)
        {
        }

        /// <summary>
        /// The manager is resolved from the ServiceLocator on every access; it is not cached in a
        /// field.
        /// </summary>
        private static ITemplateTypeManager<ITemplateTypeScada> TemplateTypeScadaManager => ServiceLocator.Get<ITemplateTypeManager<ITemplateTypeScada>>();

        private List<GridField> GetDisplayFieldsScadaTemplateTypes()
        {
            List<GridField> displayFields = new List<GridField>();
            var headerName = LangDictionary.GetString("Gridheader_TemplateType", "Template Type");
            // The only column is a string column bound to the Name property and sorted ascending.
            displayFields.Add(new GridField(typeof(string), "Name", headerName, false, ColumnSortOrder.Ascending, true, false));

            return displayFields;
        }

        private void SetScadaTemplateTypeDelegates(BaseGridUC baseGridUC)
        {
            // The base handlers are set first, and the find-references handler is added after
            // them.
            SetDelegates(baseGridUC);
            baseGridUC.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;
        }

        public void BuildForm()
        {
            BaseGridUC baseGridUC = new BaseGridUC(GuiView, DragDropMode.None);
            SetScadaTemplateTypeDelegates(baseGridUC);
            SetTags(baseGridUC, Position.PARENT);
            baseGridUC.GridController.Configure(
                TemplateTypeScadaManager.GetTemplateTypes(BusinessServices.Data.CurrentSession), GetDisplayFieldsScadaTemplateTypes());
            baseGridUC.ShowCopyingButton = false;
            baseGridUC.SetActiveRow(null);
            DoViewChanged(baseGridUC);
        }

        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            // Because of the `as` cast, an object that is not a TemplateTypeScada reaches
            // SaveTemplateType as null.
            TemplateTypeScadaManager.SaveTemplateType(fentavexObject as TemplateTypeScada);
        }

        protected internal override void ReloadData()
        {
            // A reload rebuilds the whole form, with a new grid and a fresh data query.
            BuildForm();
        }
    }
}
