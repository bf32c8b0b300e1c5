/*
 * Builds tag strings once, when the type is initialized, by putting a shared catalog lookup in
 * front of separate resource messages.
 */
namespace Fentavex.TypicalManager.Services
{
    internal sealed class KeySelectors : IAttributeRowProvider
    {
        /// <summary>
        /// Declared first because static initializers run in textual order; if it were placed
        /// later, the concatenations below would see null, which string.Concat treats as empty.
        /// </summary>
        private static readonly string RESOURCE_PREFIX = MessageCatalog.Lookup(ResourceStrings.GetMessage(1431));

        private static readonly string _domainTags = string.Concat(RESOURCE_PREFIX, ResourceStrings.GetMessage(4177));

        private static readonly string DEFAULT_VALUES_TAGS = string.Concat(RESOURCE_PREFIX, ResourceStrings.GetMessage(4188));

        private static readonly string ELECTRICAL_TAG = string.Concat(RESOURCE_PREFIX, ResourceStrings.GetMessage(4213));

        private static readonly string SIGNALTYPE_TAG = string.Concat(RESOURCE_PREFIX, ResourceStrings.GetMessage(4244));

        private static readonly string PRODUCT_ATTRIBUTES_TAGS = string.Concat(RESOURCE_PREFIX, ResourceStrings.GetMessage(4257));
    }
}
