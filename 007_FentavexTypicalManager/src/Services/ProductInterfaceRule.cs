/*
 * Makes library attributes into interface attributes of a product interface. FilterLinks drops any
 * attribute whose DefinitionId already appears as an AttributeBaseId on the interface. CreateLink
 * builds a new ProductInterfaceAttribute in the interface's Session that keeps that DefinitionId,
 * so a later batch sees the attribute as present. Unlike the definition rules, no attribute type
 * is screened out.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// A library attribute linked to a product interface becomes one of its interface attributes, at the given
    /// position; an attribute the interface holds already is not added again.
    /// </summary>
    internal class ProductInterfaceRule : TypedLinkStrategy<ProductInterface, AttributeBase, ProductInterfaceAttribute>
    {
        private readonly IProductInterfaceService productInterfaceService;

        /// <summary>
        /// Resolves the service from ServiceLocator, for callers that construct the rule without
        /// arguments.
        /// </summary>
        public ProductInterfaceRule() : this(ServiceLocator.Resolve<IProductInterfaceService>())
        {
        }

        public ProductInterfaceRule(IProductInterfaceService productInterfaceService)
        {
            ArgumentGuard.CastAs(productInterfaceService, ResourceStrings.GetMessage(26246));
            this.productInterfaceService = productInterfaceService;
        }

        private IProductInterfaceService ProductInterfaceService => productInterfaceService;

        public override bool SequenceEnabled => true;
        protected override bool IsDetachable => true;
        protected override string CategoryLabel => ResourceStrings.GetMessage(38156);
        protected override string TypeLabel => ResourceStrings.GetMessage(38209);

        /// <summary>
        /// Returns false for every owner and link.
        /// </summary>
        protected override bool CanLink2(ProductInterface owner, ILinked link) => false;

        /// <summary>
        /// Within one batch, two attributes with the same DefinitionId both pass, since only the
        /// owner's existing attributes are compared.
        /// </summary>
        protected override IList<ILinked> FilterLinks(ProductInterface owner, IList<AttributeBase> links)
            => links.Where(a => owner.ProductInterfaceAttributes.All(c => c.AttributeBaseId != a.DefinitionId)).Cast<ILinked>().ToList();

        protected override XPBaseCollection GetChildCollection(ProductInterface owner) => owner.ProductInterfaceAttributes;

        protected override ILinked CreateLink(ProductInterface owner, AttributeBase link)
            => new ProductInterfaceAttribute(owner.Session) { Name = link.Name, Description = link.Description, AttributeBaseId = link.DefinitionId };

        /// <summary>
        /// Reports no existing owner for any attribute.
        /// </summary>
        protected override ProductInterface GetOwner22222222(AttributeBase link) => null;

        public override string GetLinkDescription(ProductInterface owner, AttributeBase link) => link.Name;
    }
}
