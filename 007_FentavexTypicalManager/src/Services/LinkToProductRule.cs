namespace Fentavex.TypicalManager.Services
{
    internal class LinkToProductRule : LinkStrategyBase
    {
        private readonly IProductInterfaceService productInterfaceService;
        private readonly IProductItemLinker linkToProductService;

        /// <summary>
        /// The default constructor resolves both services from ServiceLocator.
        /// </summary>
        internal LinkToProductRule() : this(ServiceLocator.Resolve<IProductInterfaceService>(), ServiceLocator.Resolve<IProductItemLinker>())
        {
        }

        /// <summary>
        /// Both dependencies are guarded, each with its own message, before either field is set.
        /// </summary>
        internal LinkToProductRule(IProductInterfaceService productInterfaceService, IProductItemLinker linkToProductService)
        {
            ArgumentGuard.CastAs(productInterfaceService, ResourceStrings.GetMessage(26246));
            ArgumentGuard.CastAs(linkToProductService, ResourceStrings.GetMessage(38555));
            this.productInterfaceService = productInterfaceService;
            this.linkToProductService = linkToProductService;
        }

        private IProductInterfaceService ProductInterfaceService => productInterfaceService;
        private IProductItemLinker LinkToProductService => linkToProductService;

        /// <summary>
        /// Product links keep their order and can be detached.
        /// </summary>
        public override bool SequenceEnabled => true;
        protected override bool IsDetachable => true;
        protected override string CategoryLabel => ResourceStrings.GetMessage(38447);
        protected override string TypeLabel => ResourceStrings.GetMessage(25661);
    }
}
