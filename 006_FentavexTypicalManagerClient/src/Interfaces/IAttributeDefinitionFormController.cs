/*
 * Contract for opening attribute definition forms. The attribute form takes a form DTO, with or
 * without a context session, and returns an IAttributeBase. The change and relation forms each
 * take an AttributeDefinitionTypeDto and return one. It also raises events for updated selection
 * lists, delete checks, selection-list management checks and a closed group form.
 */
using System;
using System.ComponentModel;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.DataTransferObjects;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IAttributeDefinitionFormController
    {
        event EventHandler SelectionListsUpdated;
        event CanDeleteItemsEventHandler CanDeleteItems;
        /// <summary>
        /// Handlers answer through the Cancel flag of CancelEventArgs.
        /// </summary>
        event CancelEventHandler CanManageSelectionLists;
        event EventHandler OnGroupFormClosed;

        IAttributeBase OpenAttributeForm(AttributeDefinitionFormDto attributeDefinitionFormDto);

        IAttributeBase OpenAttributeForm(
            AttributeDefinitionFormDto attributeDefinitionFormDto,
            IContextSession contextSession);

        AttributeDefinitionTypeDto OpenChangeAttributeInUseForm(
            AttributeDefinitionTypeDto attributeDefinitionTypeDto);

        AttributeDefinitionTypeDto OpenChangeAttributeNotInUseForm(
            AttributeDefinitionTypeDto attributeDefinitionTypeDto);

        /// <summary>
        /// Only the relation form also receives a comment string.
        /// </summary>
        AttributeDefinitionTypeDto OpenAttributeRelationForm(
            AttributeDefinitionTypeDto attributeDefinitionTypeDto,
            string comment);
    }
}
