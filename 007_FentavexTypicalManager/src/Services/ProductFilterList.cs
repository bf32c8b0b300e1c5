/*
 * Adds instance-level key strings for product kinds on top of FilterListBase. ModuleFilterList and
 * RestrictedFilterList derive from this class and inherit these keys.
 */
using System;

namespace Fentavex.TypicalManager.Services
{
    internal partial class ProductFilterList : FilterListBase
    {
        public ProductFilterList(
            Lazy<IAttributeRepository> attributeService,
            Lazy<ICompanyStandardRepository> companyStandardService,
            Lazy<IAttributeRowProvider> filterValueHelper,
            Lazy<IModuleFilterProvider> filterHelperModuleHelper,
            Lazy<IProductCatalog> libraryProductService,
            Lazy<IModuleIoProvider> ioService)
            : base(attributeService, companyStandardService, filterValueHelper, filterHelperModuleHelper, libraryProductService, ioService)
        {

        }

        #region Properties

        /// <summary>
        /// These are instance fields, not static, so every construction repeats the lookups. C#
        /// runs field initializers before the base constructor, so these values are already set
        /// while the FilterListBase constructor runs.
        /// </summary>
        private readonly string installationKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(3441));
        private readonly string productKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(3482));

        /// <summary>
        /// Each product-kind key is the same catalog prefix followed by a raw ResourceStrings
        /// suffix. Unlike the base composite keys, there is no separator, and the suffix is neither
        /// looked up nor lower-cased. With prefix P and suffix A, the key is P + A.
        /// </summary>
        private readonly string panelProductKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(3525)) + ResourceStrings.GetMessage(3582);
        private readonly string accessoryProductKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(3525)) + ResourceStrings.GetMessage(3587);
        private readonly string coolingUnitProductKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(3525)) + ResourceStrings.GetMessage(3592);
        private readonly string deviceProductKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(3525)) + ResourceStrings.GetMessage(3597);
        private readonly string doorProductKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(3525)) + ResourceStrings.GetMessage(3602);
        private readonly string expansionModuleProductKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(3525)) + ResourceStrings.GetMessage(3607);
        private readonly string fuseProductKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(3525)) + ResourceStrings.GetMessage(3612);
        private readonly string powerSupplyProductKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(3525)) + ResourceStrings.GetMessage(3617);
        private readonly string truckUnitProductKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(3525)) + ResourceStrings.GetMessage(3622);
        private readonly string wireWayAccessoryProductKey = MessageCatalog.Lookup(ResourceStrings.GetMessage(3525)) + ResourceStrings.GetMessage(3627);

        #endregion
    }
}
