/*
 * Links configuration attributes to the configuration's items. One pass flags existing items whose
 * product attribute is a configuration attribute. Another pass adds an item for each configuration
 * attribute that no item names yet. Both read m_ConfigurationAttributes, whose lists hold pairs
 * ending in an AttributeId, and both work on the items of the configuration given to the
 * constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Services
{
    public sealed partial class ProjectConfigurationRepository
    {
        public ProjectConfigurationRepository(IInstanceItemConfiguration configuration)
        {
            Configuration = configuration;
        }

        /// <summary>
        /// Items of configuration attributes are marked as such.
        /// </summary>
        private void AddAttributeConfiguration()
        {
            // Gathers the attribute ids of all lists into one set, so each item's test is a single
            // lookup.
            var attributeIds = new HashSet<Guid?>(m_ConfigurationAttributes.Values.SelectMany(values => values).Select(value => value.AttributeId));
            foreach (var item in Configuration.Items.Where(item => item.ProductAttributeId.HasValue && attributeIds.Contains(item.ProductAttributeId)))
                item.IsConfigurationAttribute = true;
        }

        /// <summary>
        /// A configuration attribute that no selected item names is added to its product as a configuration item.
        /// </summary>
        private void AddProductConfigurationReferencesFromAttributes(List<ISelectableItemDto> items)
        {
            // Holds every item's ProductAttributeId, null included. Ids added below join the set,
            // so each missing attribute is added once for the whole call, to the first selectable
            // item whose definition lists it.
            var present = new HashSet<Guid?>(Configuration.Items.Select(item => item.ProductAttributeId));
            foreach (var item in items.Where(item => item.SelectableInstance is IProductInstanceAttribute))
            {
                var attribute = (IProductInstanceAttribute)item.SelectableInstance;
                // The attribute's DefinitionGlobalId is the lookup key; an attribute with no entry
                // adds nothing.
                if (!m_ConfigurationAttributes.TryGetValue(GetAttributeKey(attribute), out var values))
                    continue;
                foreach (var (_, attributeId) in values.Where(value => !present.Contains(value.AttributeId)))
                {
                    // The new item belongs to the selectable item's instance product and is
                    // flagged as a configuration attribute from the start.
                    Configuration.Add(new ProjectConfigurationCalculationItemDto { InstanceProductId = item.InstanceProductGlobalId, ProductAttributeId = attributeId, IsConfigurationAttribute = true });
                    present.Add(attributeId);
                }
            }
        }

        private static Guid GetAttributeKey(IProductInstanceAttribute attribute) => attribute.DefinitionGlobalId;

        private static Guid? GetInstanceId(IProductInstanceAttribute attribute) => attribute.GetGlobalId();

        private static Guid? GetAttributeId(IProductInstanceAttribute attribute) => attribute.DefinitionGlobalId;
    }
}
