/*
 * Looks up the value for an IO-module take-over attribute by walking a chain. It goes from the
 * owner instance product to its hardware product's IO module library and treats that library as an
 * IO unit. It then picks the channel whose number equals ChannelNumber and reads the attribute
 * with this definition id from that channel's module IO. If any link in the chain is missing, the
 * result is an empty string instead of null.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal class InstanceAttributeTakeOverIoModule : InstanceAttributeTakeOver<AttributeTakeOverIoModule>
    {
        public InstanceAttributeTakeOverIoModule(AttributeTakeOverIoModule definition, InstanceProduct instanceProduct) : base(definition, instanceProduct)
        {
        }

        public int? ChannelNumber => Definition.ChannelNumber;

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            InstanceProduct instanceProduct = owner as InstanceProduct;
            IoModuleLibrary ioModuleLibrary;
            if (instanceProduct == null)
            {
                ioModuleLibrary = null;
            }
            else
            {
                ioModuleLibrary = instanceProduct.HardwareProduct?.IoModuleLibrary;
            }

            // The as-cast gives null when the library is not an IIoUnit, and that case ends in the
            // empty-string result.
            IIoUnit ioModule = ioModuleLibrary as IIoUnit;
            IEnumerable<IIoChannel> ioChannels;
            if (ioModule == null)
            {
                ioChannels = null;
            }
            else
            {
                ioChannels = ioModule.IoChannels;
            }

            IIoChannel ioChannel;
            if (ioChannels == null)
            {
                ioChannel = null;
            }
            else
            {
                // SingleOrDefault allows at most one channel with this number: two matches throw,
                // and no match gives null.
                ioChannel = ioChannels.SingleOrDefault(channel => channel.Channel == ChannelNumber);
            }

            if (ioChannel != null)
            {
                IAttributeContainer attributeContainer = ioChannel.ModuleIo;
                object arg;
                if (attributeContainer == null)
                {
                    arg = null;
                }
                else
                {
                    // The matched attribute must implement IAttributeValue, otherwise the cast
                    // throws. A missing attribute or a null value ends as an empty string below.
                    arg = ((IAttributeValue)attributeContainer.Attributes.SingleOrDefault(attribute =>
                        attribute.DefinitionId == AttributeDefinitionId))?.ValueAsObject;
                }

                if (arg == null)
                {
                    arg = string.Empty;
                }

                return arg;
            }

            return string.Empty;
        }
    }
}
