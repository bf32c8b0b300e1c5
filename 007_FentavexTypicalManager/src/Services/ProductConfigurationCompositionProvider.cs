/*
 * Turns a product configuration into string tokens. Each composition's values are ordered by
 * sequence number; their ids, joined with "_", form its key, and their texts, joined with " / ",
 * form its name. An item's value is the keys of the compositions whose ProductItems hold its id.
 * Every entry point accepts a null configuration and then yields empty results.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Builds the configuration tokens of a product configuration: one token per composition (key:
    /// its values' ids, name: its values' texts) and one per configuration value for the per-product
    /// view; an item's edit value is the keys of the compositions that select it, joined by ", ".
    /// </summary>
    public class ProductConfigurationCompositionProvider : IProductConfigurationCompositionProvider
    {
        /// <summary>
        /// Separates keys within an item's value. A key joins Guid strings with "_" and contains no
        /// ", ", so splitting on it recovers the keys.
        /// </summary>
        private const string TOKEN_SEPARATOR = ", ";

        public Dictionary<string, string> GetConfigurations(IProductConfiguration productConfiguration)
        {
            var tokens = new Dictionary<string, string>();
            // Two compositions with the same values in the same order share a key, and the later
            // one's name replaces the earlier.
            foreach (var composition in Compositions(productConfiguration))
                tokens[CompositionKey(composition)] = string.Join(" / ", Values(composition).Select(x => x.ValueAsText));
            return tokens;
        }

        public Dictionary<string, string> GetConfigurationsPerProductDictionary(IProductConfiguration productConfiguration)
        {
            var tokens = new Dictionary<string, string>();
            // A value that appears in several compositions is written once per appearance, each
            // time with the same id and text.
            foreach (var value in Compositions(productConfiguration).SelectMany(Values))
                tokens[value.GlobalId.ToString()] = value.ValueAsText;
            return tokens;
        }

        public IDictionary<string, string> GetAllCompositionNames(IProductConfiguration productConfiguration)
            => GetConfigurations(productConfiguration);

        public string GetConfiguration(IProductConfiguration productConfiguration, IFentavexBase productItem)
            => string.Join(TOKEN_SEPARATOR, Selecting(productConfiguration, productItem).Select(CompositionKey));

        /// <summary>
        /// Distinct drops value ids shared by several selecting compositions. For example,
        /// compositions {a, b} and {b, c} give "a, b, c".
        /// </summary>
        public string GetConfigurationsPerProduct(IProductConfiguration productConfiguration, IFentavexBase productItem)
            => string.Join(TOKEN_SEPARATOR, Selecting(productConfiguration, productItem).SelectMany(Values).Select(x => x.GlobalId.ToString()).Distinct());

        private static IEnumerable<IProductConfigurationComposition> Compositions(IProductConfiguration productConfiguration)
            => productConfiguration?.ProductConfigurationCompositions ?? Enumerable.Empty<IProductConfigurationComposition>();

        /// <summary>
        /// Values with a definition sort by the definition's sequence number, others by their own.
        /// For example, value A with definition number 5 and value B with no definition and own
        /// number 3 sort as B, then A.
        /// </summary>
        private static IEnumerable<IProductConfigurationAttributeBase> Values(IProductConfigurationComposition composition)
            => composition.ProductConfigurationValues.OrderBy(x => x.Definition?.SequenceNumber ?? x.SequenceNumber);

        /// <summary>
        /// For example, ordered value ids g1 and g2 give the key "g1_g2"; a composition with no
        /// values gives an empty key.
        /// </summary>
        private static string CompositionKey(IProductConfigurationComposition composition)
            => string.Join("_", Values(composition).Select(x => x.GlobalId));

        private static IEnumerable<IProductConfigurationComposition> Selecting(IProductConfiguration productConfiguration, IFentavexBase productItem)
        {
            // The configuration may map the item to another item. When it gives null, or the
            // configuration is null, the item itself is used.
            var item = productConfiguration?.GetCorrectProductItem(productItem) ?? productItem;
            // A null item selects no composition, so the joined result is empty.
            return Compositions(productConfiguration).Where(x => item != null && x.ProductItems.Contains(item.GetGlobalId()));
        }
    }
}
