/*
 * Decides which configuration compositions apply to a library item and whether that item counts as
 * selected. Selection gathers the value attributes of the given elements and of all their
 * ancestors. It keeps the compositions whose required values all lie in that set, marks each kept
 * one true, and passes the map to the base class's IsItemSelected. Item-based lookup instead
 * resolves the item's global id and keeps the compositions that list that id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

/// <summary>
/// Resolves compositions and selection for library items of type IFentavexBase.
/// </summary>
internal class LibraryProductConfiguration :
    ProductConfigurationBase<IFentavexBase>,
    ILibraryProductConfiguration
{
    public LibraryProductConfiguration(IProductConfigurationSettings productConfigurationSettings) :
        base(productConfigurationSettings)
    {
    }

    /// <summary>
    ///     Check if product item is matching config
    /// </summary>
    public bool IsProductItemSelected(
        IProductConfiguration productConfiguration, IFentavexBase productItem,
        IEnumerable<IProductConfigurationElement> elements)
    {
        ArgumentGuard.CastAs(productConfiguration, nameof(productConfiguration));
        ArgumentGuard.CastAs(productItem, nameof(productItem));
        ArgumentGuard.CastAs(elements, nameof(elements));
        
        // Ancestors count too, so an element chosen under a parent also contributes the parent's
        // value attribute.
        var attributeValues = GetDistinctValueAttributes(elements);
        var compositions = FilterCompositionsByAttributes(productConfiguration, attributeValues);
        // ToDictionary throws if the filtered sequence yields the same composition twice. Every
        // value is true, so only a composition's presence in the map carries meaning.
        var compositionValueDictionary = compositions.ToDictionary(x => x, x => true);
        
        return IsItemSelected(productItem, compositionValueDictionary, productConfiguration);
    }

    protected override bool EvaluateSelection(IFentavexBase productItem,
        IReadOnlyDictionary<IProductConfigurationComposition, bool> compositionValueDictionary,
        IProductConfiguration productConfigurationCopy)
    {
        return IsItemSelected(productItem, compositionValueDictionary, productConfigurationCopy);
    }

    protected override Guid GetId(IProductConfiguration productConfiguration, IFentavexBase productItem)
    {
        // A null resolved item yields Guid.Empty, which the caller below treats as no match. A
        // non-null item that is not an IEntityBase makes the explicit cast throw.
        return ((IEntityBase)productConfiguration.GetCorrectProductItem(productItem))?.GetGlobalId() ?? Guid.Empty;
    }

    IEnumerable<IProductConfigurationComposition> ILibraryProductConfiguration.GetProductConfigCompositions(
        IProductConfiguration productConfiguration,
        IFentavexBase productItem)
    {
        ArgumentGuard.CastAs(productConfiguration, nameof(productConfiguration));
        ArgumentGuard.CastAs(productItem, nameof(productItem));
        
        return GetProductConfigurationCompositionInternal(productConfiguration, productItem);
    }

    /// <summary>
    ///     Method gets all compositions that match the input item
    /// </summary>
    protected override IEnumerable<IProductConfigurationComposition> GetProductConfigurationCompositionInternal(
        IProductConfiguration productConfiguration, IFentavexBase productItem)
    {
        var globalId = GetId(productConfiguration, productItem);
        // Guid.Empty returns an empty list at once, so no composition is matched against an empty
        // id. Otherwise the Where is lazy and runs again on each enumeration.
        return globalId == Guid.Empty
            ? new List<IProductConfigurationComposition>()
            : productConfiguration.ProductConfigurationCompositions.Where(e => e.ProductItems.Contains(globalId));
    }

    private List<IProductConfigurationAttributeBase> GetDistinctValueAttributes(
        IEnumerable<IProductConfigurationElement> elements)
    {
        var elementsList = elements.ToList();
        // GetAllParentElements also returns each input element itself, so the concatenation
        // repeats those elements, and AddRange is keyed on each attribute's GlobalId.
        var parentElements = GetAllParentElements(elementsList).ToList();
        var valueAttributes = elementsList.Concat(parentElements).Select(x => x.ValueAttribute);
        return CollectionHelper2.AddRange(valueAttributes, x => ((IAttributeValue)x).GlobalId).ToList();
    }

    /// <summary>
    ///     Method gets all product configurations containing the attribute
    ///     if attribute is not in composition, config is considered universal for all value
    /// </summary>
    IEnumerable<IProductConfigurationComposition> ILibraryProductConfiguration.FindMatchingComposition(
        IProductConfiguration productConfiguration, ICollection<IProductConfigurationElement> elements)
    {
        // Unlike IsProductItemSelected, only the given elements' own value attributes are used
        // here, and ancestors are not added.
        return FilterCompositionsByAttributes(productConfiguration,
            CollectionHelper2.AddRange(elements.Select(x => x.ValueAttribute), x => ((IAttributeValue)x).GlobalId)
                .ToList());
    }
    
    public IEnumerable<IProductConfigurationComposition> FilterCompositionsByAttributes(
        IProductConfiguration productConfiguration, ICollection<IProductConfigurationAttributeBase> configValues)
    {
        // All returns true when ProductConfigurationValues is empty, so a composition with no
        // values passes for any input, even an empty configValues.
        return productConfiguration.ProductConfigurationCompositions
            .Where(e => e.ProductConfigurationValues.All(configValues.Contains));
    }

    public ICollection<IProductConfigurationElement> GetAllParentElements(IEnumerable<IProductConfigurationElement> elements)
    {
        // For example, if A and B both sit under root P, the chains are [A, P] and [B, P], and
        // Distinct yields A, P, B.
        return elements.SelectMany(e =>
        {
            var chain = new List<IProductConfigurationElement>();
            // The walk starts at the element itself, so that element is included, and it stops at
            // the first null Parent.
            for (var parent = e; parent != null; parent = parent.Parent)
            {
                chain.Add(parent);
            }
            return chain;
        }).Distinct().ToList();
    }
}
