/*
 * Shows a modal dialog for choosing a value set value for one attribute, then writes the choice
 * back through the value set service. ShowValueSetPopUp stores the attribute in fKeyAttribute,
 * builds the form and its grid user control, fills the grid from the attribute's module value set,
 * marks the current value and shows the dialog. The double-click and OK handlers read
 * fKeyAttribute while the dialog is open, and the field is cleared once ShowDialog returns. Both
 * handlers end in ValueSetValueChanged, which applies the choice and closes the form. Outside the
 * client application level, manufacturer columns without a matching project setting are hidden.
 */
using System;
using System.Linq;
using DevExpress.XtraGrid.Views.BandedGrid;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Common.UI.Resources;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Utils;
using UIResourceManager = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Provides show valueset value form.
    /// </summary>
    internal class ValueSetValueController : 
        ClientControllerContext,
        IValueSetValueController
    {
        #region vars
        /// <summary>
        /// Attribute being edited. It is set only while ShowValueSetPopUp runs, so the event
        /// handlers can reach it, and is null at other times.
        /// </summary>
        private IAttributeBase fKeyAttribute;

        private IValueSetService fValueSetService;

        #endregion vars
        #region constructors
        public ValueSetValueController()
        {
           
        }
        #endregion

        #region properties

        /// <summary>
        /// Resolves the service from ServiceLocator on first use and caches it in fValueSetService
        /// for later calls.
        /// </summary>
        private IValueSetService ValueSetService =>
            fValueSetService ?? (fValueSetService = ServiceLocator.Get<IValueSetService>());

        #endregion properties
        #region methods
        
        public void ShowValueSetPopUp(IAttributeBase attribute)
        {
            fKeyAttribute = attribute;
            var formBuilder = ServiceLocator.Get<IFormBuilder>();
            var ucBuilder = ServiceLocator.Get<IUserControlBuilder>();
            var applicationServices = ServiceLocator.Get<IValueSetService>();
            var valueSetViewerController = ServiceLocator.Get<IValueSetViewerController>();
            // The form and the user control are both disposed at the end of the method, after the
            // dialog has returned.
            using var selectValueSetValueForm = formBuilder.BuildSelectValueSetValueForm();
            using var uc = ucBuilder.BuildValueSetAttributeValuesUC(GuiView.UserAttributeStatus);
            // When Module is null, a null value set is passed to the viewer controller.
            valueSetViewerController.RefreshValueSetAttributeValuesView(uc, fKeyAttribute.Module?.ValueSet);
            // The attribute's current value, fetched from the service, becomes the active grid
            // row.
            InitUC(uc, fKeyAttribute.ReadOnly, applicationServices.GetValueSetAttributeValue(fKeyAttribute));
            selectValueSetValueForm.AddUserControl(uc);
            selectValueSetValueForm.InitForm(fKeyAttribute.ReadOnly);
            selectValueSetValueForm.Text = UIResourceManager.GetString("Caption_ValueSets");
            // The OK handler is attached whether or not the attribute is read-only; only
            // double-click depends on that flag.
            selectValueSetValueForm.OnOkButtonClicked += OnOkButtonClicked;
            selectValueSetValueForm.ShowDialog();
            // Cleared so the attribute is not held after the dialog has closed.
            fKeyAttribute = null;
        }

        private void InitUC(IValueSetAttributeValuesUC uc, bool isReadOnly, IValueSetAttribute valueSetAttribute)
        {
            uc.Caption = UIResourceManager.GetString("Caption_ValueSets");
            // Double-click selection is wired only for attributes that are not read-only.
            if (!isReadOnly)
            {
                uc.DoubleClickRecord +=
                    (sender, selectedItem) => OnDoubleClickRecord(selectedItem.Item, uc.ParentForm);
            }

            // At every application level other than Client, manufacturer columns are filtered
            // against the project settings.
            if (BusinessServices.User.ApplicationLevel != ApplicationLevel.Client)
            {
                HideColumns(uc);
            }
            
            uc.SetActiveRow(valueSetAttribute);
            uc.BeforeShowingGridEditor += BeforeShowingGridEditor;
        }

        private void HideColumns(IBaseGridUC uc)
        {
            foreach (var columns in uc.GridView.Columns)
            {
                // Columns that are not banded, or that have no customization caption, are left as
                // they are.
                if (!(columns is BandedGridColumn column)) continue;
                if (string.IsNullOrEmpty(column.CustomizationCaption)) continue;
                if (IsProjectManufacturerSettingFound(column)) continue;
                column.Visible = false;
            }
        }

        /// <summary>
        /// Matches when a setting's manufacturer name equals the column's customization caption and
        /// its manufacturer group name equals the owning band's caption. For example, column A in
        /// band B stays visible only if some setting pairs manufacturer A with group B. The
        /// settings are requested from the project service on every call, once for each column
        /// checked.
        /// </summary>
        private bool IsProjectManufacturerSettingFound(BandedGridColumn column)
        {
            return ServiceLocator.Get<IProjectService>().GetProjectManufacturerSettings()
                .Any(item => item.Manufacturer.Name == column.CustomizationCaption &&
                             column.OwnerBand.Caption == item.ManufacturerGroup.Name);
        }

        private void BeforeShowingGridEditor(object sender, BeforeShowingGridEditorEventArgs e)
        {
            // Cells are never edited in place; a value is chosen by double-click or with the OK
            // button.
            e.ReadOnly = true;
        }

        private void OnDoubleClickRecord(object selectedItem, IFormBase form)
        {
            // Rows whose item is not an IFentavexBase are ignored.
            if (!(selectedItem is IFentavexBase selectedObj))
            {
                return;
            }
            ValueSetValueChanged(selectedObj, fKeyAttribute, form);
        }

        private void OnOkButtonClicked(object sender, EventArgs e)
        {
            // Does nothing, and leaves the dialog open, if the sender is not a
            // SelectValueSetValueForm or no IFentavexBase value is focused.
            if (!(sender is SelectValueSetValueForm form && form.GetFocusedValueSetValue() is IFentavexBase selectedItem))
            {
                return;
            }
            ValueSetValueChanged(selectedItem, fKeyAttribute, form);
        }

        private void ValueSetValueChanged(IFentavexBase selectedItem, IAttributeBase keyAttribute,
                                          IFormBase form)
        {
            // Only ValueSetAttribute items are applied. When the helper returns true for the key
            // attribute, nothing is changed and the form stays open.
            if (!(selectedItem is ValueSetAttribute valueSetAttribute) || ValueSetHelper.Instance.OnValueSetAttributeValueChanged(keyAttribute))
            {
                return;
            }
            
            ValueSetService.ChangeValueSetAttributeValueFormulaDependable(valueSetAttribute, keyAttribute);
            
            // Closing the form hands control back to ShowValueSetPopUp, which then clears
            // fKeyAttribute.
            form.Close();
        }
       
        #endregion methods
    }

}
