/*
 * Takes over an attribute from the product of the IO unit behind a module IO. It follows the owner
 * to its channel, then to the IO unit and its product, and reads the unit product's attribute with
 * this definition id.
 */
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal class InstanceAttributeTakeOverUnitProduct : InstanceAttributeTakeOver<AttributeTakeOverUnitProduct>
    {
        public InstanceAttributeTakeOverUnitProduct(AttributeTakeOverUnitProduct definition, InstanceProduct instanceProduct) : base(definition, instanceProduct)
        {
        }

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            IModuleIo ioModule = owner as IModuleIo;
            IProduct unitProduct = null;
            if (ioModule != null)
            {
                // Because of the null-conditional steps, a missing channel or unit leaves the
                // product null, and that returns an empty string below.
                unitProduct = ioModule.IoChannel?.IoUnit?.Product;
            }

            if (unitProduct == null)
            {
                return string.Empty;
            }

            // If the product has two attributes with this id, SingleOrDefault throws.
            IAttributeBase attributeBase = unitProduct.Attributes.SingleOrDefault(attribute =>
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
