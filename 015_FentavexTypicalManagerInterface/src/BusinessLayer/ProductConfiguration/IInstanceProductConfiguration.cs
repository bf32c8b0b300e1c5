/*
 * Live configuration of a product instance. It answers whether an item is selected, whether the
 * configuration is valid or ready, and which attributes of a module are selected. It can be reset,
 * enforced and recalculated, and raises ConfigurationChanged. It also exposes the selectable items
 * and a read-only list of active configuration elements.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration
{
    public interface IInstanceProductConfiguration
    {
        event EventHandler ConfigurationChanged;

        bool IsItemSelected(ISelectableInstance selectableInstance);

        bool IsConfigurationValid();

        bool IsConfigurationReadyToUse();
        bool IsConfigurationReadyToCalculateAttributeValue(IAttributeBase attributeBase);

        IEnumerable<IAttributeBase> GetSelectedAttributes(IModuleBase module);
        void ResetConfiguration();
        void EnforceConfiguration();

        List<ISelectableItemDto> GetSelectableItems();

        void CalculateActiveConfiguration();

        IReadOnlyList<IProductConfigurationElement> GetActiveConfigurationElements();
    }
}
