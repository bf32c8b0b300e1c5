/*
 * Adds an edit warning control to a table panel only when an attribute already in use is being
 * edited; any other case leaves the panel unchanged.
 */
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Client.Controllers.AttributeDefinition
{
    public sealed class AttributeDefinitionEditWarningController : AttributeDefinitionBaseController,
        IAttributeDefinitionEditWarningController
    {
        void IAttributeDefinitionEditWarningController.AddAttributeDefinitionEditWarningUC(
            IFentavexTablePanel baseTablePanel, IAttributeBase attribute, AttributeMutation attributeMutation)
        {
            // Adding an attribute, or editing one that nothing uses yet, needs no warning.
            if (attributeMutation != AttributeMutation.Edit || !attribute.InUse)
                return;

            var attributeDefinitionEditWarningUC = UserControlBuilder.BuildAttributeDefinitionEditWarningUC();
            baseTablePanel.AddControl(attributeDefinitionEditWarningUC);
            // The control is added to the panel first, then placed in cell (2, 0).
            baseTablePanel.SetCell(attributeDefinitionEditWarningUC, 2, 0);
        }
    }
}
