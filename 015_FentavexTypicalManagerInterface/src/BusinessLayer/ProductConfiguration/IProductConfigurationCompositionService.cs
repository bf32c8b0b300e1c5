using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration
{
    /// <summary>
    /// Adds product items to the compositions of a product configuration and removes them.
    /// </summary>
    public interface IProductConfigurationCompositionService
    {
        IEnumerable<IProductConfigurationComposition> GetProductConfigurationCompositions(IProductConfiguration productConfiguration,
            IProductConfigurationElement productConfigurationElement);

        bool IsItemInElements(IProductConfiguration productConfiguration, IFentavexBase productItem,
            IEnumerable<IProductConfigurationElement> productConfigurationElements);

        /// <summary>
        /// Puts every source into the composition of the given elements, creating it when missing.
        /// </summary>
        void CreateBulkCompositions(IProductConfiguration productConfiguration, IEnumerable<IProductConfigurationElement> elements,
            IEnumerable<IFentavexBase> sources);

        void RemoveCompositions(IProductConfiguration productConfiguration, IFentavexBase productItem);

        void RemoveCompositions(IProductConfiguration productConfiguration, IFentavexBase productItem,
            IEnumerable<IProductConfigurationAttributeBase> valueAttributes);

        void RegisterEntityMovingToTrash(IProductConfiguration productConfiguration, IFentavexBase productItem);
    }
}
