/*
 * Finds the nearest product enclosing an attribute container by climbing TopAttributeContainer
 * links, counting the container itself.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

internal static class AttributeContainerExtensions
{
    internal static IProduct FindProduct(this IAttributeContainer attributeContainer)
    {
        while (attributeContainer is not null)
        {
            if (attributeContainer is IProduct x)
            {
                return x;
            }

            attributeContainer = attributeContainer.TopAttributeContainer;
        }

        // Reached when the chain ends with no product, or when the starting container was null.
        return null;
    }
}
