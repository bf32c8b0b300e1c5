/*
 * A ProductFilterList exposed as IModuleFilterList. It adds no members and passes all six
 * dependencies to the base in the order received, so it inherits the product keys and an
 * IsDefaultEnabled of true.
 */
using System;

namespace Fentavex.TypicalManager.Services
{
    internal class ModuleFilterList : ProductFilterList, IModuleFilterList, IAttributeFilterProvider
    {
        public ModuleFilterList(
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
