/*
 * A panel filter list built on FilterListBase that forwards six of its dependencies to the base.
 */
using System;

namespace Fentavex.TypicalManager.Services
{
    internal partial class PanelFilterList : FilterListBase, IPanelFilterList, IAttributeFilterProvider
    {
        /// <summary>
        /// This takes a seventh dependency, an ILogicalService, placed between
        /// companyStandardService and filterValueHelper. It is checked with ArgumentGuard.CastAs
        /// only after the base constructor has run its own checks.
        /// </summary>
        public PanelFilterList(
            Lazy<IAttributeRepository> attributeService,
            Lazy<ICompanyStandardRepository> companyStandardService,
            Lazy<ILogicalService> projectHelper,
            Lazy<IAttributeRowProvider> filterValueHelper,
            Lazy<IModuleFilterProvider> filterHelperModuleHelper,
            Lazy<IProductCatalog> libraryProductService,
            Lazy<IModuleIoProvider> ioService)
            : base(attributeService, companyStandardService, filterValueHelper, filterHelperModuleHelper, libraryProductService, ioService)
        {
            ArgumentGuard.CastAs<Lazy<ILogicalService>>(projectHelper, ResourceStrings.GetMessage(3632));
        }
    }
}
