/*
 * Builds product configuration compositions from attribute and item global ids and attaches them
 * to a product configuration, refreshing the configuration's compositions after each one.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A composition holds the ids of its attribute values and of the product items it applies to.
    /// </summary>
    internal partial class GlobalIdResolver
    {
        public IProductConfigurationCompositions CreateConfiguration(IEnumerable<IProductConfigurationAttributeBase> attributeBases, IEnumerable<IFentavexBase> items)
        {
            var composition = new ProductConfigurationCompositionDE();
            // The attributes' ids go to Added and the items' ids to Removed, each without
            // duplicates; the new entity is returned without being attached to any configuration.
            composition.Added.AddRange(attributeBases.Select(a => a.GlobalId).Distinct());
            composition.Removed.AddRange(items.Select(i => i.GetGlobalId()).Distinct());
            return composition;
        }

        public void AddComposition(IProductConfiguration productConfiguration, IProductConfigurationComposition composition)
        {
            // Only a ProductConfigurationComposition is accepted; any other implementation fails
            // the cast before anything is added.
            productConfiguration.Entity().AddComposition(((ProductConfigurationComposition)composition).DataEntity);
            productConfiguration.RefreshProductConfigurationCompositions();
        }

        public void AddCompositions(IProductConfiguration productConfiguration, IEnumerable<IProductConfigurationComposition> compositions)
        {
            // Each composition is added and refreshed on its own, so one that fails the cast stops
            // the loop with the earlier ones already added.
            foreach (var composition in compositions)
                AddComposition(productConfiguration, composition);
        }
    }
}
