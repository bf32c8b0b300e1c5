using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The rows of the product link dialog: one per item to link to the product, with the item's name and an editable
    /// function (a module's own to begin with).
    /// </summary>
    internal sealed partial class ProductLinkService
    {
        public IEnumerable<ILinkFentavexBaseToProductDto> LinkItemsToProduct(IEnumerable<IFentavexBase> items, IProduct product)
            => items.OfType<ILinked>().Select((item, index) => (ILinkFentavexBaseToProductDto)Activator.CreateInstance(
                typeof(ProductLink<>).MakeGenericType(item.GetType()), item, product, index)).ToList();

        /// <summary>The item a link row stands for; the item itself when the link is no row.</summary>
        public T ResolveLinkedItem<T>(ILinkFentavexBaseToProductDto link, T item) where T : class, IFentavexBase
            => (link as ProductLink)?.Item as T ?? item;

        private abstract class ProductLink
        {
            public abstract IFentavexBase Item { get; }
        }

        private sealed class ProductLink<T> : ProductLink, ILinkFentavexBaseToProductDto<T> where T : IFentavexBase, ILinked
        {
            private readonly IProduct fProduct;

            public ProductLink(T item, IProduct product, int sequenceNumber)
            {
                ItemToLink = item;
                fProduct = product;
                SequenceNumber = sequenceNumber;
                Function = (item as IModuleBase)?.Function;
            }

            public T ItemToLink { get; }

            public override IFentavexBase Item => ItemToLink;

            public string Name => (ItemToLink as IModuleBase)?.Name ?? (ItemToLink as IProductInterface)?.Name;

            public string Function { get; set; }

            public int SequenceNumber { get; }

            public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;

            public ILinkedOwner GetOwner() => fProduct as ILinkedOwner;
        }
    }
}
