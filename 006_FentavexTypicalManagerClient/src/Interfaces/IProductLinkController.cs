using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// A contract for a product link controller
    /// </summary>
    public interface IProductLinkController
    {
        /// <summary>
        /// Link the new sources to the product
        /// </summary>
        /// <param name="product">the product</param>
        /// <param name="owner">the linked owner</param>
        /// <param name="sources">the sources</param>
        /// <param name="sequenceNumber">the sequence number</param>
        /// <returns>the list of linked object added</returns>
        IList<ILinked> LinkNewSourcesToProduct( IProduct product, ILinkedOwner owner, IEnumerable<ILinked> sources, int sequenceNumber );
    }
}
