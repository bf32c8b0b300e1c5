/*
 * Declares one operation that links a sequence of IFentavexBase items to a product and returns the
 * resulting links as ILinkFentavexBaseToProductDto values.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;

namespace Fentavex.TypicalManager.Services
{
    public interface IProductLinkService
    {
        #region BundleGuid

        IEnumerable<ILinkFentavexBaseToProductDto>
        LinkItemsToProduct(IEnumerable<IFentavexBase> items, IProduct product);

        #endregion
    }
}
