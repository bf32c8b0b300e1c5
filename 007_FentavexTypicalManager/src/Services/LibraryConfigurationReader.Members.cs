/*
 * Puts product items of a library product configuration into compositions, a composition being a
 * set of attribute values with the items that carry them. A set of items joins the composition
 * whose values equal the chosen ones in any order. When no composition matches, a new one is built
 * through the configuration builder. Lookups by item are left to the library product
 * configuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Applies elements and attribute values of a library product's configuration to its product
    /// items: an item is put into the composition of the chosen values (made when none matches).
    /// </summary>
    internal sealed partial class LibraryConfigurationReader
    {
        public void ApplyConfigurationElements(IProductConfiguration configuration, IEnumerable<IProductConfigurationElement> elements, IEnumerable<IFentavexBase> items)
        {
            // Each element contributes its value attribute; the item sequence is copied once so it
            // is enumerated a single time.
            var values = elements.Select(e => e.ValueAttribute).ToList();
            ApplyConfigurationAttributes(configuration, values, items.ToList());
        }

        /// <summary>
        /// Elements outside the configuration are dropped; order follows the input.
        /// </summary>
        public IEnumerable<Guid> GetConfigurationElementIds(IProductConfiguration configuration, IEnumerable<IProductConfigurationElement> elements)
            => elements.Where(e => configuration.ProductConfigurationElements.Contains(e)).Select(e => e.GlobalId).ToList();

        public IEnumerable<IProductConfigurationComposition> GetCompositions(IProductConfiguration configuration, IProductConfigurationElement element)
            => configuration.ProductConfigurationCompositions.Where(c => c.ProductConfigurationValues.Any(v => v.GlobalId == element.ValueAttribute.GlobalId)).ToList();

        public IEnumerable<IProductConfigurationComposition> GetCompositions(IProductConfiguration configuration, IFentavexBase item)
            => _libraryProductConfiguration.GetProductConfigCompositions(configuration, item);

        public bool MatchesConfiguration(IProductConfiguration configuration, IFentavexBase item, IEnumerable<IProductConfigurationElement> elements)
            => _libraryProductConfiguration.IsProductItemSelected(configuration, item, elements);

        public void AddConfigurationAttribute(IProductConfiguration configuration, IProductConfigurationAttributeBase attribute)
        {
            // A composition made of exactly this attribute alone counts as present; otherwise a
            // composition with only that value and no items is added.
            if (!configuration.ProductConfigurationCompositions.Any(c => c.ProductConfigurationValues.SequenceEqual(new[] { attribute })))
                m_IProductConfigurationBuilder.AddComposition(configuration, NewComposition(configuration, new[] { attribute }, new IFentavexBase[0]));
        }

        /// <summary>
        /// Wraps the single item in a list so it goes through the same match-or-create path.
        /// </summary>
        public void ApplyConfigurationAttributes(IProductConfiguration configuration, IFentavexBase item, IEnumerable<IProductConfigurationAttributeBase> attributes)
            => ApplyConfigurationAttributes(configuration, attributes.ToList(), new List<IFentavexBase> { item });

        public void ApplyConfigurationAttributes(IProductConfiguration configuration, IFentavexBase item)
            => ApplyConfigurationAttributes(configuration, item, configuration.ProductConfigurationAttributes);

        private void ApplyConfigurationAttributes(IProductConfiguration configuration, List<IProductConfigurationAttributeBase> values, List<IFentavexBase> items)
        {
            var ids = values.Select(v => v.GlobalId).ToList();
            // Matching compares sorted GlobalIds, so order is ignored but duplicates count: values
            // {B, A} match a composition {A, B}, while {A, A} does not match {A}.
            var composition = configuration.ProductConfigurationCompositions.FirstOrDefault(c => c.ProductConfigurationValues.Select(v => v.GlobalId).OrderBy(g => g).SequenceEqual(ids.OrderBy(g => g)));
            if (composition == null)
                m_IProductConfigurationBuilder.AddComposition(configuration, NewComposition(configuration, values, items));
            else
                items.ForEach(composition.AddProductItem);
        }

        private IProductConfigurationComposition NewComposition(IProductConfiguration configuration, IEnumerable<IProductConfigurationAttributeBase> values, IEnumerable<IFentavexBase> items)
            => new ProductConfigurationComposition(m_IProductConfigurationBuilder.CreateConfiguration(values, items), configuration);
    }
}
