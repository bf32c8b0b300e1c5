/*
 * A filter list exposed as IDefaultFilterList that builds directly on FilterListBase rather than
 * ProductFilterList, so it lacks the product-kind keys. Its constructor forwards all six
 * dependencies in the order received.
 */
using System;

namespace Fentavex.TypicalManager.Services
{
    internal partial class StandardFilterList : FilterListBase, IDefaultFilterList, IAttributeFilterProvider
    {
        public StandardFilterList(
            Lazy<IAttributeRepository> attributeService,
            Lazy<ICompanyStandardRepository> companyStandardService,
            Lazy<IAttributeRowProvider> filterValueHelper,
            Lazy<IModuleFilterProvider> filterHelperModuleHelper,
            Lazy<IProductCatalog> libraryProductService,
            Lazy<IModuleIoProvider> ioService)
            : base(attributeService, companyStandardService, filterValueHelper, filterHelperModuleHelper, libraryProductService, ioService)
        {

        }
    }
}
