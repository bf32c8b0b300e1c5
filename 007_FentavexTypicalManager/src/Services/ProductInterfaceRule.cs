namespace Fentavex.TypicalManager.Services
{
    internal class ProductInterfaceRule : LinkStrategyBase
    {
        private readonly IProductInterfaceService productInterfaceService;

        /// <summary>
        /// The parameterless constructor gets the service from ServiceLocator, so the container
        /// must have it registered.
        /// </summary>
        public ProductInterfaceRule() : this(ServiceLocator.Resolve<IProductInterfaceService>())
        {
        }

        public ProductInterfaceRule(IProductInterfaceService productInterfaceService)
        {
            // Guarded with message 26246 before it is stored.
            ArgumentGuard.CastAs(productInterfaceService, ResourceStrings.GetMessage(26246));
            this.productInterfaceService = productInterfaceService;
        }

        private IProductInterfaceService ProductInterfaceService => productInterfaceService;

        /// <summary>
        /// Ordered and detachable.
        /// </summary>
        public override bool SequenceEnabled => true;
        protected override bool IsDetachable => true;
        protected override string CategoryLabel => ResourceStrings.GetMessage(38156);
        protected override string TypeLabel => ResourceStrings.GetMessage(38209);
    }
}
