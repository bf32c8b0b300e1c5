/*
 * Node of a product configuration tree, identified by Guid and nestable among its own kind. It
 * points back to its configuration and carries a value attribute.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration
{
    public interface IProductConfigurationElement :  IFentavexGuid, INestable<IProductConfigurationElement>
    {
        IProductConfiguration ProductConfiguration { get; }

        IProductConfigurationAttributeBase ValueAttribute { get; }

    }
}
