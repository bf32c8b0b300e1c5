/*
 * Binds an IO take-over attribute to its definition. The value lookup is handed to
 * AttributeExtensionsTakeOverValueIo, which gets both this attribute and the owner container.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal sealed class InstanceAttributeTakeOverIo : InstanceAttributeTakeOver<AttributeTakeOverIo>,
        IAttributeTakeOverIo
    {
        internal InstanceAttributeTakeOverIo(AttributeTakeOverIo definition, InstanceProduct instanceProduct) : base(definition, instanceProduct)
        {
        }

        /// <summary>
        /// Channel settings are read from the definition on every access instead of being stored
        /// here.
        /// </summary>
        public int? ChannelNumber => Definition.ChannelNumber;

        public bool IsTakeOverIoChannel => Definition.IsTakeOverIoChannel;

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            return AttributeExtensionsTakeOverValueIo.GetTakeOverIoValue(this, owner);
        }
    }
}
