/*
 * A filter list built on FilterListBase that passes its six lazy dependencies to the base
 * constructor without adding any of its own.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    internal partial class ConfiguredFilterList : FilterListBase, IConfiguredFilterList, IAttributeFilterProvider
    {
        /// <summary>
        /// This takes libraryProductService third, but the base expects it fifth, so it is
        /// reordered here; keep both lists aligned when adding parameters.
        /// </summary>
        public ConfiguredFilterList(
            Lazy<IAttributeRepository> attributeService,
            Lazy<ICompanyStandardRepository> companyStandardService,
            Lazy<IProductCatalog> libraryProductService,
            Lazy<IAttributeRowProvider> filterValueHelper,
            Lazy<IModuleFilterProvider> filterHelperModuleHelper,
            Lazy<IModuleIoProvider> ioService)
            : base(attributeService, companyStandardService, filterValueHelper, filterHelperModuleHelper, libraryProductService, ioService)
        {

        }

        private static List<IFilterPropertyBase> _panelFilters;
    }
}
