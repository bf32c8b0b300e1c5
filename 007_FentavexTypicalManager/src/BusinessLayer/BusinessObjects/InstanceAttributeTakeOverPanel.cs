/*
 * Reads panel take-over values. AttributeExtensionsTakeOverValuePanel.GetPanel finds the panel for
 * a container, and the panel then supplies the attribute.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal sealed class InstanceAttributeTakeOverPanel : InstanceAttributeTakeOver<AttributeTakeOverPanel>,
        IAttributeTakeOverPanel
    {
        internal InstanceAttributeTakeOverPanel(AttributeTakeOverPanel definition, InstanceProduct instanceProduct) : base(definition, instanceProduct)
        {
        }

        /// <summary>
        /// This interface property resolves the panel from Module and looks the attribute up by
        /// definition id. The value override instead resolves the panel from the owner it is passed
        /// and gives the panel this attribute itself.
        /// </summary>
        IAttributeBase IAttributeTakeOverPanel.PanelAttribute =>
            AttributeExtensionsTakeOverValuePanel.GetPanel(this, Module)
                .GetAttribute(AttributeDefinitionId);

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            return AttributeExtensionsTakeOverValuePanel.GetPanel(this, owner)
                .GetAttribute(this);
        }
    }
}
