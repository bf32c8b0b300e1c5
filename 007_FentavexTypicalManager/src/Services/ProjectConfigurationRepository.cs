/*
 * Builds a project's item configuration: AddItemsSelected turns selected items into calculation
 * item DTOs in parallel, adds them to Configuration, then adds attribute configuration and product
 * configuration references. AddConfigurationAttributes regroups product instance attributes by key
 * into lists of instance and attribute id pairs.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services
{
    public sealed partial class ProjectConfigurationRepository : IProjectConfigurationRepository
    {
        IInstanceItemConfiguration s_IInstanceItemConfiguration = null;

        /// <summary>
        /// Starts null and is set only inside this class; AddItemsSelected calls AddRange on it, so
        /// it needs a value first.
        /// </summary>
        public IInstanceItemConfiguration Configuration
        {
            get => s_IInstanceItemConfiguration;
            private set => s_IInstanceItemConfiguration = value;
        }

        public readonly ServiceContainer serviceContainer = new ServiceContainer();

        public void AddItemsSelected(List<ISelectableItemDto> items)
        {
            // The loop body runs on several threads, so results go into a ConcurrentBag whose
            // order need not match the order of items.
            var itemDtos = new ConcurrentBag<ProjectConfigurationCalculationItemDto>();
            const int SequenceNumberUninitialized = -1;
            var parallel_result = System.Threading.Tasks.Parallel.ForEach(items, item =>
            {
                // Both sequence numbers stay -1 and persisted is CUnset for every DTO built here.
                int? sequenceNumber = SequenceNumberUninitialized;
                int? containingModuleSequenceNumber = SequenceNumberUninitialized;
                // Null unless the instance is an ISingleRelatable of IAttributeBase.
                var attributeRelation = item.SelectableInstance is ISingleRelatable<IAttributeBase> c
                    ? c.ValueAttribute : null;
                var persisted = eLogicalBit.CUnset;
                var newItem = ProjectConfigurationCalculationItemDto.Create(item, sequenceNumber.Value, containingModuleSequenceNumber.Value, attributeRelation, persisted);
                itemDtos.Add(newItem);
            });

            // Runs only after Parallel.ForEach has finished all items.
            Configuration.AddRange(itemDtos.ToList());
            AddAttributeConfiguration();
            AddProductConfigurationReferencesFromAttributes(items);
        }

        readonly Dictionary<Guid, List<(Guid? SelectableInstanceId, Guid? AttributeId)>> m_ConfigurationAttributes = new Dictionary<Guid, List<(Guid? SelectableInstanceId, Guid? AttributeId)>>();

        public void AddConfigurationAttributes(HashSet<ISelectableInstance> configAttributes)
        {
            // Each call replaces the earlier grouping; entries that are not
            // IProductInstanceAttribute are skipped.
            m_ConfigurationAttributes.Clear();
            var attributes = configAttributes.OfType<IProductInstanceAttribute>();
            foreach (var attribute in attributes)
            {
                // Two attributes with the same key give one entry holding both id pairs, in
                // enumeration order.
                if (m_ConfigurationAttributes.TryGetValue(GetAttributeKey(attribute), out var values))
                {
                    values.Add((GetInstanceId(attribute), GetAttributeId(attribute)));
                }
                else
                {
                    m_ConfigurationAttributes.Add(GetAttributeKey(attribute), new List<(Guid? SelectableInstanceId, Guid? AttributeId)>() { (GetInstanceId(attribute), GetAttributeId(attribute)) });
                }
            }
        }
    }
}
