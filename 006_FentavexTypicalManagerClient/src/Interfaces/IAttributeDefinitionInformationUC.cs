/*
 * Contract for the attribute information user control. It reports what has been entered, including
 * the selected group, exposes its group, name and variable input controls, updates the groups
 * offered and its fields, and raises events when its expression or groups buttons are used.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IAttributeDefinitionInformationUC
        : IUserControl
    {
        event ButtonPressedEventHandler ExpressionEllipsisButtonClicked;

        event EventHandler GroupsButtonIsClicked;

        void SetButtonEditExpressionText(string text);

        IAttributeFormInfoValuesDto GetAttributeFormInfoValues();

        IAttributeGroup GetSelectedGroup();

        System.Windows.Forms.Control GetGroupControl();

        System.Windows.Forms.Control GetAttributeNameControl();

        System.Windows.Forms.Control GetAttributeVariableControl();

        void UpdateAttributeGroups(
            IEnumerable<IAttributeGroup> attributeGroups);

        void SetFieldValues(
            IAttributeBase attribute);
    }
}
