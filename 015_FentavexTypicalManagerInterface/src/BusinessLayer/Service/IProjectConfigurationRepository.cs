/*
 * Collects the input of a project configuration: configuration attributes as a set and selected
 * items as a list. The result is exposed as an IInstanceItemConfiguration. Because
 * configAttributes is a HashSet, duplicate instances in it are already collapsed.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service
{
    public interface IProjectConfigurationRepository
    {
        IInstanceItemConfiguration Configuration { get; }
        void AddConfigurationAttributes(HashSet<ISelectableInstance> configAttributes);
        void AddItemsSelected(List<ISelectableItemDto> items);
    }
}
