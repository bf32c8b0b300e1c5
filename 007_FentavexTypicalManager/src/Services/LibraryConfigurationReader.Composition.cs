/*
 * Implements the composition service by passing calls on to the reader's member methods, which do
 * the work on the configuration's compositions. Removal looks up the compositions that already
 * hold an item and takes the item out of those that carry any of the given values.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The composition side of the library product configuration screens: an item is taken out of the compositions of the given values.
    /// </summary>
    internal sealed partial class LibraryConfigurationReader : IProductConfigurationCompositionService
    {
        /// <summary>
        /// Compositions holding the element's value attribute, matched by GlobalId.
        /// </summary>
        public IEnumerable<IProductConfigurationComposition> GetProductConfigurationCompositions(IProductConfiguration productConfiguration, IProductConfigurationElement productConfigurationElement)
            => GetCompositions(productConfiguration, productConfigurationElement);

        public bool IsItemInElements(IProductConfiguration productConfiguration, IFentavexBase productItem, IEnumerable<IProductConfigurationElement> productConfigurationElements)
            => MatchesConfiguration(productConfiguration, productItem, productConfigurationElements);

        public void CreateBulkCompositions(IProductConfiguration productConfiguration, IEnumerable<IProductConfigurationElement> elements, IEnumerable<IFentavexBase> sources)
            => ApplyConfigurationElements(productConfiguration, elements, sources);

        /// <summary>
        /// Uses all of the configuration's attributes, so the item leaves every composition it is
        /// in that holds any of them.
        /// </summary>
        public void RemoveCompositions(IProductConfiguration productConfiguration, IFentavexBase productItem)
            => RemoveCompositions(productConfiguration, productItem, productConfiguration.ProductConfigurationAttributes);

        public void RemoveCompositions(IProductConfiguration productConfiguration, IFentavexBase productItem, IEnumerable<IProductConfigurationAttributeBase> valueAttributes)
        {
            var ids = valueAttributes.Select(a => a.GlobalId).ToList();
            // Example: with values A and B, the item is taken out of compositions {A} and {A, C}
            // but not {C}; the list is built first so the removals do not change the sequence
            // being walked.
            foreach (var composition in GetCompositions(productConfiguration, productItem).Where(c => c.ProductConfigurationValues.Any(v => ids.Contains(v.GlobalId))).ToList())
                composition.RemoveProductItem(productItem);
        }

        /// <summary>A deleted item leaves every composition of the configuration.</summary>
        public void RegisterEntityMovingToTrash(IProductConfiguration productConfiguration, IFentavexBase productItem)
            => RemoveCompositions(productConfiguration, productItem);
    }
}
