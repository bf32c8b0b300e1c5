/*
 * Serves product take-over attributes in two ways. The value comes from InstanceProduct, which is
 * given this attribute. The explicit ProductAttribute property finds the product that owns Module
 * and returns its attribute with the same definition id.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal sealed class InstanceAttributeTakeOverProduct : InstanceAttributeTakeOver<AttributeTakeOverProduct>,
        IAttributeTakeOverProduct
    {
        internal InstanceAttributeTakeOverProduct(AttributeTakeOverProduct definition, InstanceProduct instanceProduct) : base(definition, instanceProduct)
        {
        }

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            // The owner argument is not used, because the value always comes from this attribute's
            // own InstanceProduct.
            return InstanceProduct.GetOriginalTakeOverValue(this);
        }

        IAttributeBase IAttributeTakeOverProduct.ProductAttribute
        {
            get
            {
                IProduct productOwner = AttributeContainerExtensions.FindProduct(Module);
                // When there is no product owner, the property returns null.
                if (productOwner == null)
                {
                    return null;
                }

                return productOwner.GetAttribute(AttributeDefinitionId);
            }
        }
    }
}
