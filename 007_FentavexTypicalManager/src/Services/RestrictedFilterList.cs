/*
 * A ProductFilterList exposed as IRestrictedFilterList whose only change is the value of
 * IsDefaultEnabled.
 */
using System;

namespace Fentavex.TypicalManager.Services
{
    internal class RestrictedFilterList : ProductFilterList, IRestrictedFilterList, IAttributeFilterProvider
    {
        public RestrictedFilterList(
            Lazy<IAttributeRepository> attributeService,
            Lazy<ICompanyStandardRepository> companyStandardService,
            Lazy<IAttributeRowProvider> filterValueHelper,
            Lazy<IModuleFilterProvider> filterHelperModuleHelper,
            Lazy<IProductCatalog> libraryProductService,
            Lazy<IModuleIoProvider> ioService)
            : base(attributeService, companyStandardService, filterValueHelper, filterHelperModuleHelper, libraryProductService, ioService)
        {

        }

        /// <summary>
        /// This returns false instead of the base default of true, and through virtual dispatch,
        /// any code that reads IsDefaultEnabled on this instance sees false.
        /// </summary>
        protected override bool IsDefaultEnabled => false;
    }
}
