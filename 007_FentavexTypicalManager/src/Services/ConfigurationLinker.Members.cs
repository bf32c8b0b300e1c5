/*
 * Builds and edits the element tree of a product configuration. New elements come from the value
 * and element factories, get a parent link, and are returned from the configuration's refreshed
 * element list. Path walks from an element up to the root, and the validity checks use it to keep
 * each attribute at most once per path and to stop moves into an element's own subtree. Moves and
 * removals refresh the configuration afterwards so its element list matches the stored tree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The element tree of a configuration: each element holds one attribute value; an attribute
    /// stands at most once on a path from a root element down.
    /// </summary>
    internal sealed partial class ConfigurationLinker
    {
        /// <summary>
        /// Creates the element with a null parent element through CreateChildElement.
        /// </summary>
        public IProductConfigurationElement CreateElementForAttribute(IProductConfiguration siblingProductConfiguration, IAttributeBase parentAttribute, object parentValue)
            => CreateChildElement(siblingProductConfiguration, null, parentAttribute, parentValue);

        public IProductConfigurationElement CreateChildElement(IProductConfiguration siblingProductConfiguration, IProductConfigurationElement parentElement, IAttributeBase parentAttribute, object parentValue)
        {
            // Steps: a value holder for the attribute and value, an element wrapping it under a
            // new Guid, then the parent link. After the refresh, the configuration's own instance
            // with that Guid is returned, and First throws if the refreshed list lacks it.
            var entity = siblingProductConfiguration.Entity();
            var holder = _valueFactory.CreateValue(entity, parentAttribute, parentValue);
            var element = _elementFactory.CreateElement(entity, holder, Guid.NewGuid());
            element.Parent = parentElement.Entity();
            siblingProductConfiguration.RefreshProductConfigurationElements();
            return siblingProductConfiguration.ProductConfigurationElements.First(e => e.GlobalId == element.GlobalId);
        }

        /// <summary>
        /// Each element on the walk to the root is checked against its own parent's chain. Example:
        /// root Voltage &gt; Colour &gt; Voltage fails at the lower Voltage, whose ancestors
        /// already hold Voltage. The root passes because its parent is null. An empty path gives
        /// false.
        /// </summary>
        public bool IsValidForPath(IProductConfigurationElement productConfigurationElement, IEnumerable<IFentavexBase> path, IProductConfiguration configurationCreationContext)
            => path.Any() && Path(productConfigurationElement).All(e => IsAttributeAllowed(e.Parent, e.ValueAttribute.Definition, configurationCreationContext));

        /// <summary>
        /// Both elements must be in the same configuration. If the element is on the target's walk
        /// to the root, the target lies in the element's own subtree or is the element itself, so
        /// the move is refused.
        /// </summary>
        public bool CanMoveElement(IProductConfigurationElement productConfigurationElement, IProductConfigurationElement siblingProductConfigurationElement)
            => siblingProductConfigurationElement != null && productConfigurationElement.ProductConfiguration.GlobalId == siblingProductConfigurationElement.ProductConfiguration.GlobalId
               && !Path(siblingProductConfigurationElement).Contains(productConfigurationElement);

        /// <summary>
        /// Beyond a valid path, every path item must resolve to a product item in the
        /// configuration.
        /// </summary>
        public bool CanApplyToBases(IProductConfigurationElement productConfigurationElement, IEnumerable<IFentavexBase> path, IProductConfiguration configurationCreationContext)
            => IsValidForPath(productConfigurationElement, path, configurationCreationContext) && path.All(i => configurationCreationContext.GetCorrectProductItem(i) != null);

        /// <summary>
        /// Does nothing when the move isn't allowed. The element takes the target's parent and so
        /// becomes its sibling.
        /// </summary>
        public void MoveElement(IProductConfigurationElement productConfigurationElement, IProductConfigurationElement siblingProductConfigurationElement)
        {
            if (!CanMoveElement(productConfigurationElement, siblingProductConfigurationElement))
                return;
            productConfigurationElement.Entity().Parent = siblingProductConfigurationElement.Parent.Entity();
            productConfigurationElement.ProductConfiguration.RefreshProductConfigurationElements();
        }

        public void RemoveElements(IProductConfiguration configurationCreationContext, IEnumerable<IProductConfigurationElement> selectionItems)
        {
            // Flatten adds each selected element's descendants. Distinct drops elements selected
            // along with an ancestor, and Reverse deletes in the opposite order of Flatten. ToList
            // fixes the set before the deletions change the tree.
            foreach (var element in TreeHelpers.Flatten(selectionItems).Distinct().Reverse().ToList())
                _elementFactory.DeleteElement(element.Entity());
            configurationCreationContext.RefreshProductConfiguration();
        }

        /// <summary>
        /// A null element stands for the root level, where any attribute is allowed. Otherwise the
        /// attribute must differ from the element's own and every ancestor's attribute.
        /// </summary>
        public bool IsAttributeAllowed(IProductConfigurationElement productConfigurationElement, IAttributeBase siblingAttribute, IProductConfiguration configurationCreationContext)
            => productConfigurationElement == null || Path(productConfigurationElement).All(e => e.ValueAttribute.Definition.GetGlobalId() != siblingAttribute.GetGlobalId());

        /// <summary>
        /// Keeps only the children whose value belongs to the given attribute, taken as a list at
        /// call time.
        /// </summary>
        public IEnumerable<IProductConfigurationElement> GetChildElements(IProductConfiguration configurationCreationContext, IProductConfigurationElement parentElement, IAttributeBase parentAttribute)
            => configurationCreationContext.GetChildren(parentElement).Where(e => e.ValueAttribute.Definition.GetGlobalId() == parentAttribute.GetGlobalId()).ToList();

        /// <summary>
        /// The tree holds the element and all its descendants. An empty items sequence gives true.
        /// </summary>
        public bool ContainsAllElements(IProductConfigurationElement productConfigurationElement, IEnumerable<IProductConfigurationElement> items)
        {
            var tree = TreeHelpers.Flatten(new[] { productConfigurationElement }).ToList();
            return items.All(i => tree.Contains(i));
        }

        /// <summary>
        /// Fails only when another sibling has the same attribute and an equal value. Example: two
        /// siblings with Colour set to Red make this false. Equals compares the values, including
        /// nulls, and the element itself is skipped.
        /// </summary>
        public bool IsUniqueComposition(IProductConfigurationElement productConfigurationElement, IEnumerable<IProductConfigurationElement> siblings)
            => siblings.All(s => s == productConfigurationElement
                                 || s.ValueAttribute.Definition.GetGlobalId() != productConfigurationElement.ValueAttribute.Definition.GetGlobalId()
                                 || !Equals(s.ValueAttribute.ValueAsObject, productConfigurationElement.ValueAttribute.ValueAsObject));

        /// <summary>
        /// A select attribute offers true and false. A lookup attribute offers the global ids of
        /// its list items, or an empty list when it has no list. Any other attribute offers
        /// nothing.
        /// </summary>
        public IEnumerable<object> GetAttributeValues(IAttributeBase attributeBase) => attributeBase switch
        {
            AttributeSelect _ => new object[] { true, false },
            AttributeLookUp lookUp => lookUp.LookUpList?.GetListItems().Select(i => (object)i.GlobalId).ToList() ?? new List<object>(),
            _ => new object[0],
        };

        /// <summary>
        /// The element and its parents up to the root.
        /// </summary>
        private static IEnumerable<IProductConfigurationElement> Path(IProductConfigurationElement element)
        {
            // Walks lazily from the element to the root, whose Parent is null. The checks in
            // CanMoveElement keep parent links from forming a loop that would make this walk
            // endless.
            for (var e = element; e != null; e = e.Parent)
                yield return e;
        }
    }
}
