/*
 * Composition of attribute values plus product items. Items are added and removed as IFentavexBase
 * objects but listed only as Guids.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration
{
    public interface IProductConfigurationComposition
    {
        IEnumerable<IProductConfigurationAttributeBase> ProductConfigurationValues { get; }
        IEnumerable<System.Guid> ProductItems { get; }
        void AddProductItem(IFentavexBase item);
        void RemoveProductItem(IFentavexBase item);
    }
}
