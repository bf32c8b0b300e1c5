using System;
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
using MultiLanguage = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// This Type controls the user control for electrical Temnplate-Types
    /// </summary>
    internal class ElectricalTemplateTypeController : BaseController, IFormPresenter
    {
        /// <summary>
        /// The view is passed to the base class and later used to create the grid.
        /// </summary>
        public ElectricalTemplateTypeController(GuiView view)
            : base(view)
        {
        }

        private static ITemplateTypeManager<ITemplateTypeElectrical> TemplateTypeElectricalManager => ServiceLocator.Get<ITemplateTypeManager<ITemplateTypeElectrical>>();

        #region Form building

        /// <summary>
        /// Creates a list of fields that will be shown as columns in the Grid (UserControl)
        /// </summary>
        /// <returns>Returns a list of fields that will be shown as columns.</returns>
        private List<GridField> GetDisplayFieldsElectricalTemplateTypes()
        {
            // The grid shows a single column: the template type name, with its header text taken
            // from the resources.
            var displayFields = new List<GridField>();
            var name = MultiLanguage.GetString("Gridheader_TemplateType");

            displayFields.Add(new GridField(typeof(string), nameof(TemplateTypeElectrical.Name), name));

            return displayFields;
        }

        /// <summary>
        /// assigns all necessary methods in eventhandling to the 
        /// user control view.
        /// </summary>
        /// <param name="baseGridUC"> baseGridUC is the view that triggers all events by userinteractiona</param>

        private void SetElectricalTemplateTypeDelegates(BaseGridUC baseGridUC)
        {
            SetDelegates(baseGridUC);
            // Find-references requests from the grid go to the shared ReferenceController
            // instance.
            baseGridUC.OnFindReferences += ReferenceController.Instance.DoOnFindReferences;
        }

        /// <summary>
        /// This method triggers the creation of the actual view / User Interface.
        /// Gets a list of Electrical Template Objects from "TemplateTypeElectricalService"
        /// Takes a list Of fields to be shown as columns in the user control's grid.
        /// Creates the user control with all necessary user actions in the toolbar.
        /// Takes the list of objects to be shown.
        /// Takes the list of fields to be shown.
        /// Notifies the "ViewController", that the view has been rendered (so it returns the desired object)
        /// </summary>
        public void BuildForm()
        {
            var templateTypeElectricalObject = TemplateTypeElectricalManager.GetTemplateTypes(BusinessServices.Data.CurrentSession);
            var displayFields = GetDisplayFieldsElectricalTemplateTypes();
            var baseGridUC = new BaseGridUC(GuiView);

            SetElectricalTemplateTypeDelegates(baseGridUC);
            SetTags(baseGridUC);

            baseGridUC.GridController.Configure(templateTypeElectricalObject, displayFields);
            baseGridUC.ShowCopyingButton = false;
            // No row is active when the view first opens.
            baseGridUC.SetActiveRow(null);

            DoViewChanged(baseGridUC);
        }

        #endregion

        #region Action Handling

        /// <summary>
        /// Add a TemplateTypeElectrical.
        /// </summary>
        /// <param name="fentavexObject">The electrical template type to add.</param>
        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            // The as cast yields null for an object that is not a TemplateTypeElectrical; saving links
            // the type to the active company standard.
            TemplateTypeElectricalManager.SaveTemplateType(fentavexObject as TemplateTypeElectrical);
        }

        /// <summary>
        /// Calls BuildForm, which triggers creation
        /// and rendering of the view.
        /// </summary>
        protected internal override void ReloadData()
        {
            BuildForm();
        }
        #endregion
    }
}
