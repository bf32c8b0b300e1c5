/*
 * Declares an internal contract with one generic method; it takes a product link and an item and
 * returns a T, where T must be a class implementing IFentavexBase.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Services
{
    internal interface IProductItemLinker
    {
        T ResolveLinkedItem<T>(ILinkFentavexBaseToProductDto link, T item)
            where T : class, IFentavexBase;
    }
}
