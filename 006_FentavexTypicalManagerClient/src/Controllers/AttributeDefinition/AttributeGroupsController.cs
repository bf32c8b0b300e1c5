/*
 * Shows a modal popup where the user views, adds and deletes attribute groups in a grid, and
 * blocks closing while the focused group fails its save validation. ShowAsPopup builds the form
 * and grid, wires grid and form events, fills the grid from the attribute service, and shows the
 * dialog; both controls are disposed when it returns. Each close attempt goes through FormClosing,
 * which sets Cancel from the validation check and then raises OnGroupFormClosed. DoAddBase is the
 * override that hands an added object to the service as an attribute group.
 */
using System;
using System.Windows.Forms;

using static Fentavex.TypicalManager.Common.UI.GuiSupport;

using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Utils.Extensions;
using Fentavex.TypicalManager.Client.Properties;
using AdditionalFunction = Fentavex.TypicalManager.Client.Utils.TmFunctions;


namespace Fentavex.TypicalManager.Client.Controllers.AttributeDefinition
{
    public sealed partial class AttributeGroupsController : BaseController, IAttributeGroupsController
    {

        /// <summary>
        /// Both dependencies are verified before they are stored, and the base controller is
        /// created for the popup view.
        /// </summary>
        public AttributeGroupsController(IAttributeService attributeService,
                                         IAttributeGroupsDisplayFieldsBuilder attributeGroupsDisplayFieldsBuilder) : 
                                                                                     base(GuiView.PopupView)
        {
            attributeService.VerifyInput(nameof(IAttributeService));
            attributeGroupsDisplayFieldsBuilder.VerifyInput(nameof(IAttributeGroupsDisplayFieldsBuilder));
            fAttributeService = attributeService;
            fAttributeGroupsDisplayFieldsBuilder = attributeGroupsDisplayFieldsBuilder;
            FormTag = (int)AdditionalFunction.AttributeGroup;
        }


        /// <summary>
        /// Raised on every close attempt, including ones that validation cancels, so handlers
        /// should check e.Cancel, which is already set when they run.
        /// </summary>
        public event EventHandler OnGroupFormClosed;

        void IAttributeGroupsController.ShowAsPopup()
        {
            using (var attributeGroupForm = FormBuilder.BuildAttributeGroupsForm())
                 using (var attributeGroupsUC = UserControlBuilder.BuildBaseGrid(GuiView.MainView , DragDropMode.None))
                 {
                     SetDelegates(attributeGroupsUC);
                     SetTags(attributeGroupsUC);
                     SetFormDelegates(attributeGroupForm, attributeGroupsUC);
                     // The grid is configured only after its delegates, tags and form handlers are
                     // attached, using the groups from the service and the display fields from the
                     // builder.
                     attributeGroupsUC.GridController.Configure(fAttributeService.GetAttributeGroups(),
                                                          fAttributeGroupsDisplayFieldsBuilder
                                                             .GetDisplayFieldsAttributeGroups());
                     attributeGroupsUC.SetActiveRow(null);
                     attributeGroupForm.AddUserControl(attributeGroupsUC);
                     // ShowDialog blocks until the form closes, after which the using blocks
                     // dispose the form and the grid.
                     attributeGroupForm.ShowDialog();
                 }
        }

        private void SetFormDelegates(IAttributeGroupsForm attributeGroupForm,
                                      IBaseGridUC attributeGroupsUC)
        {
            // The lambda captures the form and grid so the closing check can read the focused
            // record and parent its error dialog to this form.
            attributeGroupForm.FormClosing += (sender, e) => 
                                               FormClosing(sender, e, attributeGroupForm, attributeGroupsUC);
            // New and Delete only forward to the grid, which performs the add or delete itself.
            attributeGroupForm.NewButtonClicked      += (sender, e) => attributeGroupsUC.AddObject();
            attributeGroupForm.DeleteButtonClicked   += (sender, e) => attributeGroupsUC.DeleteObjects();
        }

        private void FormClosing(object sender, FormClosingEventArgs e,
                                 IAttributeGroupsForm attributeGroupForm,
                                 IBaseGridUC attributeGroupsUC)
        {
            e.Cancel = AttributeGroupsFormClosing(attributeGroupForm, attributeGroupsUC);
            OnGroupFormClosed?.Invoke(sender, e);
        }

        /// <summary>
        /// Returns true, which cancels the close, only when a group is focused and its save
        /// validation text is non-empty. For a message "X", the error dialog shows the translated
        /// attribute-group header, then " - X". With no focused record, closing is always allowed.
        /// </summary>
        private bool AttributeGroupsFormClosing(IAttributeGroupsForm attributeGroupForm,
                                                IBaseGridUC attributeGroupsUC)
        {
            var attributeGroup = attributeGroupsUC.GetFocusedRecord<IAttributeGroup>();
            if (attributeGroup == null)
                return false;
            string message     = attributeGroup.GetValidationTextOnSave();
            if (message.IsNullOrEmpty())
                return false;
            FormDialog.ShowErrorDialog(attributeGroupForm, "Gridheader_AttributeGroup".TranslateGuiString() + " - " +
                                                           message);
            return true;
        }

        override public void DoAddBase(IFentavexBase fentavexObject)
        {
            // The cast throws if an object that is not an IAttributeGroup arrives here.
            fAttributeService.AddAttributeGroup((IAttributeGroup) fentavexObject);
        }
    }
}
