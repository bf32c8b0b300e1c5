/*
 * Takes over an attribute from the product of the IO station behind a module IO. The owner must be
 * an IModuleIo, and the chain runs from there through channel, IO unit and IO station to the
 * station product. The station product's attribute with this definition id supplies the value.
 */
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal class InstanceAttributeTakeOverStationProduct : InstanceAttributeTakeOver<AttributeTakeOverStationProduct>
    {
        public InstanceAttributeTakeOverStationProduct(AttributeTakeOverStationProduct definition,
            InstanceProduct instanceProduct) : base(definition, instanceProduct)
        {
        }

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            // Any other kind of owner leaves stationProduct null, which returns an empty string.
            IModuleIo moduleIo = owner as IModuleIo;
            IProduct stationProduct = null;
            if (moduleIo != null)
            {
                IIoChannel ioChannel = moduleIo.IoChannel;
                IProduct product;
                if (ioChannel == null)
                {
                    product = null;
                }
                else
                {
                    product = ioChannel.IoUnit?.IoStation?.Product;
                }

                stationProduct = product;
            }

            if (stationProduct == null)
            {
                return string.Empty;
            }

            // If the product has more than one attribute with this id, SingleOrDefault throws.
            IAttributeBase attributeBase = stationProduct.Attributes.SingleOrDefault(attribute =>
                attribute.DefinitionId == AttributeDefinitionId);
            if (attributeBase == null)
            {
                return string.Empty;
            }

            // The attribute must implement IAttributeValue, and its value is returned even when
            // that value is null.
            return ((IAttributeValue)attributeBase).ValueAsObject;
        }
    }
}
