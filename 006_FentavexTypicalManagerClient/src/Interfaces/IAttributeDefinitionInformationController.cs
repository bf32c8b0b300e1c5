/*
 * Contract for the controller of the attribute information section. On top of the inherited
 * ContextSession, it adds its user control to a table panel, reads the selected group and the
 * entered values, opens the expression editor, fills fields from an attribute and validates one
 * named property.
 */
using System;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Forms;
using Fentavex.TypicalManager.Interface.DataLayer;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Client.DataTransferObjects;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IAttributeDefinitionInformationController
        : IAttributeDefinitionBaseController
    {
        event ButtonPressedEventHandler ExpressionEllipsisButtonClicked;
        event EventHandler OnGroupFormClosed;

        void AddAttributeDefinitionInformationUC(IFentavexTablePanel baseTablePanel);

        IAttributeGroup GetSelectedGroup();

        IAttributeFormInfoValuesDto GetAttributeFormInfoValues();

        /// <summary>
        /// Given the current form values and the attribute's ILinkedOwner.
        /// </summary>
        void ShowExpressionEditor(
            IAttributeFormInfoValuesDto attributeValuesDto,
            ILinkedOwner attributeOwner);

        System.Windows.Forms.Control GetGroupControl();

        void SetFieldValues(IAttributeBase attribute);

        /// <summary>
        /// Returns a string and takes the DXErrorProvider to use for the named field.
        /// </summary>
        string ValidateProperties(IAttributeBase attribute,string fieldName, DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider dxErrorProvider);
    }
}
