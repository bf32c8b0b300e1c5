/*
 * Sorts calculation items into per-product lookups. Every item goes in by its instance product,
 * and configuration attributes also go into the cheat sheets. A selected item with a product
 * module adds that module to its product's module set, and its attribute and typical ids to sets
 * keyed by product, then module. Entry creates each missing inner collection on first use, so the
 * lookups only hold keys that some item named.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Services;

internal partial class ProjectConfigurationCache
{
    /// <summary>
    /// Zero when no calculation is held; otherwise the calculation's CalculateTime read as seconds.
    /// </summary>
    internal TimeSpan CalculateTime => TimeSpan.FromSeconds(_calculation?.CalculateTime ?? 0);

    /// <summary>
    /// Items by instance product; the selected ones also by product module, and their attributes and typicals by
    /// product and module. Configuration attributes go to the cheat sheets.
    /// </summary>
    private void PopulateConfigurationDictionarys(IEnumerable<ProjectConfigurationCalculationItemDto> items)
    {
        foreach (var item in items)
        {
            Entry(_configurationItems, item.InstanceProductId).Add(item);
            if (item.IsConfigurationAttribute)
                Entry(_configurationItemsCheatSheets, item.InstanceProductId).Add(item);
            // Unselected items and items without a module stop here, so they appear only in the
            // item and cheat-sheet lookups.
            if (!item.IsSelected || item.ProductModuleId == null)
                continue;
            var module = item.ProductModuleId.Value;
            Entry(_selectedProductModules, item.InstanceProductId).Add(module);
            if (item.ProductAttributeId.HasValue)
                Entry(Entry(_selectedProductModuleAttributes, item.InstanceProductId), module).Add(item.ProductAttributeId.Value);
            if (item.ModuleTypicalId.HasValue)
                Entry(Entry(_selectedProductModuleTypicals, item.InstanceProductId), module).Add(item.ModuleTypicalId.Value);
        }
    }

    private static TValue Entry<TValue>(Dictionary<Guid, TValue> dictionary, Guid key) where TValue : new()
    {
        if (!dictionary.TryGetValue(key, out var value))
            dictionary[key] = value = new TValue();
        return value;
    }
}
