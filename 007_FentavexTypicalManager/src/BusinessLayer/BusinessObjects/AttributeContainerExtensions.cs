using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

internal static class AttributeContainerExtensions
{
    /// <summary>
    /// Checks the container itself first, then each TopAttributeContainer upward. Returns null if
    /// no container in the chain is an IProduct.
    /// </summary>
    internal static IProduct FindProduct(this IAttributeContainer e)
    {
        while (e is not null)
        {
            if (e is IProduct x)
            {
                return x;
            }

            e = e.TopAttributeContainer;
        }

        return null;
    }
}
