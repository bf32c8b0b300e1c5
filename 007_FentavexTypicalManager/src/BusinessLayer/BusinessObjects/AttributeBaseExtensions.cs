using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public static class AttributeBaseExtensions
    {
        /// <summary>
        /// The product the attribute belongs to, found through its owner; null for other attributes.
        /// </summary>
        public static IProduct ParentProduct(this IAttributeBase attributeBase) => (attributeBase as AttributeBase)?.GetProduct();
    }
}
