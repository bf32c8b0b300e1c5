/*
 * Gathers five lazily resolved services behind IModuleFilterProvider. The constructor only checks
 * and stores the Lazy wrappers, so none of the services is created when this object is built.
 */
using System;

namespace Fentavex.TypicalManager.Services
{
    public sealed partial class FilterServiceLocator : IModuleFilterProvider
    {
        private readonly Lazy<IProductService> productService;
        private readonly Lazy<IModuleElectricalFactory> electricalFactory;
        private readonly Lazy<IElectricalService> electricalService;
        private readonly Lazy<IScadaService> scadaService;
        private readonly Lazy<ILogicalService> logicalService;

        /// <summary>
        /// Each argument is checked with ArgumentGuard.CastAs and a message from ResourceStrings
        /// before any field is set. The ILogicalService check uses the same message number that
        /// PanelFilterList uses for its ILogicalService argument.
        /// </summary>
        public FilterServiceLocator(Lazy<IProductService> productService, Lazy<IModuleElectricalFactory> electricalFactory, Lazy<IElectricalService> electricalService, Lazy<IScadaService> scadaService, Lazy<ILogicalService> logicalService)
        {
            ArgumentGuard.CastAs<Lazy<IProductService>>(productService, ResourceStrings.GetMessage(3665));
            ArgumentGuard.CastAs<Lazy<IModuleElectricalFactory>>(electricalFactory, ResourceStrings.GetMessage(3710));
            ArgumentGuard.CastAs<Lazy<IElectricalService>>(electricalService, ResourceStrings.GetMessage(3759));
            ArgumentGuard.CastAs<Lazy<IScadaService>>(scadaService, ResourceStrings.GetMessage(3802));
            ArgumentGuard.CastAs<Lazy<ILogicalService>>(logicalService, ResourceStrings.GetMessage(3632));

            this.productService = productService;
            this.electricalFactory = electricalFactory;
            this.electricalService = electricalService;
            this.scadaService = scadaService;
            this.logicalService = logicalService;
        }
    }
}
