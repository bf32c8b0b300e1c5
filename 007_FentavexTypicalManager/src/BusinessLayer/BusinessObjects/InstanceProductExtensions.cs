/*
 * Builds a readable summary of an instance product's active configuration. It collects the
 * distinct values of the active configuration elements and sorts them by their definition's
 * sequence number. Each value is then replaced by its name from the product configuration reader,
 * and the names are joined with "; ". The reader is resolved from the service locator on first use
 * unless one has been assigned.
 */
using System.Linq;
using Castle.Core.Internal;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Instances;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public static class InstanceProductExtensions
    {
        #region non public

        private const string CONFIGURATION_AS_STRING_SEPARATOR = "; ";

        private static IProductConfigurationReader fProductConfigurationCompositionProvider;

        internal static IProductConfigurationReader ProductConfigurationCompositionProvider
        {
            // Resolved once and cached, and the setter replaces the cached reader.
            get => fProductConfigurationCompositionProvider ?? (fProductConfigurationCompositionProvider = ServiceLocator.Resolve<IProductConfigurationReader>());
            set => fProductConfigurationCompositionProvider = value;
        }

        #endregion

        public static string GetConfigurationAsString(this IInstanceProduct instanceProduct)
        {
            // Only instances defined by a library product can be named, so every other case
            // returns an empty string.
            if (!(instanceProduct?.Definition?.ProductStructureBase is ILibraryProduct libraryProduct))        return string.Empty;

            // Several active elements may point to the same value attribute, and Distinct keeps
            // each value only once.
            var productConfigurations = instanceProduct.Configuration?.GetActiveConfigurationElements()
                                           .Select(configurationElement => configurationElement.ValueAttribute)
                                           .Distinct()
                                           .ToList();

            // A null Configuration gives a null list here, which is treated the same as no active
            // values.
            if (productConfigurations.IsNullOrEmpty())                                            return string.Empty;

            var allElementTokens = ProductConfigurationCompositionProvider.GetLibraryProductNames(libraryProduct);
            if (allElementTokens.IsNullOrEmpty())                                                 return string.Empty;
            // Values appear by sequence number, not activation order: values with numbers 2 and 1
            // named "B" and "A" give "A; B".
            productConfigurations = productConfigurations.OrderBy(x => x.Definition.SequenceNumber).ToList();
            // The condition passed is that every value's GlobalId has a name in the map, because
            // the lookup on the next line needs it.
            ArgumentGuard.CastAs(productConfigurations.All(x => allElementTokens.ContainsKey(x.GlobalId)), ResourceStrings.GetMessage(92601)); // Sanity Check.
            return string.Join(CONFIGURATION_AS_STRING_SEPARATOR, productConfigurations.Select(x => allElementTokens[x.GlobalId])); 
        }
    }
}
