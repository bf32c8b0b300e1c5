/*
 * Queries over a library product's configuration: whether a product item is selected for a set of
 * elements, which compositions match those elements or belong to an item, and the parent elements
 * of a set.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration
{
    public interface ILibraryProductConfiguration
    {
        bool IsProductItemSelected(IProductConfiguration productConfiguration, IFentavexBase productItem, IEnumerable<IProductConfigurationElement> elements);

        IEnumerable<IProductConfigurationComposition> FindMatchingComposition(IProductConfiguration productConfiguration, ICollection<IProductConfigurationElement> elements);
        /// <summary>
        /// Returns an ICollection, the same type that FindMatchingComposition takes for its
        /// elements.
        /// </summary>
        ICollection<IProductConfigurationElement> GetAllParentElements(IEnumerable<IProductConfigurationElement> elements);
        IEnumerable<IProductConfigurationComposition> GetProductConfigCompositions(IProductConfiguration productConfiguration, IFentavexBase productItem);


    }
}
