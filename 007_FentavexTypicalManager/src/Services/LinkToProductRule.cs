using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A product interface linked to a product, as a row of the product link dialog, becomes a new selection of that
    /// interface in the product, with the row's function, at the given position.
    /// </summary>
    internal class LinkToProductRule : TypedLinkStrategy<Product, ILinkFentavexBaseToProductDto<ProductInterface>, SelectionProductInterface>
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
        public LinkToProductRule(IProductInterfaceService productInterfaceService, IProductItemLinker linkToProductService)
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

        /// <summary>
        /// A product interface is admitted on its own: the product link dialog makes its row, which is then linked.
        /// </summary>
        protected override bool CanLink2(Product owner, ILinked link) => link is ProductInterface;

        protected override IList<ILinked> FilterLinks(Product owner, IList<ILinkFentavexBaseToProductDto<ProductInterface>> links) => links.Cast<ILinked>().ToList();

        protected override XPBaseCollection GetChildCollection(Product owner) => owner.SelectionProductInterfaces;

        protected override ILinked CreateLink(Product owner, ILinkFentavexBaseToProductDto<ProductInterface> link)
        {
            var selection = (SelectionProductInterface)ProductInterfaceService.CreateSelectionInterface(LinkToProductService.ResolveLinkedItem(link, link.ItemToLink));
            selection.Function = link.Function;
            return selection;
        }

        protected override Product GetOwner22222222(ILinkFentavexBaseToProductDto<ProductInterface> link) => null;

        public override string GetLinkDescription(Product owner, ILinkFentavexBaseToProductDto<ProductInterface> link) => link.Name;
    }
}
