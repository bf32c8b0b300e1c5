using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a product detail display fields builder
    /// </summary>
    public interface IProductDetailDisplayFieldsBuilder
    {
        /// <summary>
        /// Get the display fields for the product details tree list
        /// </summary>
        /// <param name="isReadonly">Is the usage readonly</param>
        /// <returns>the display fields</returns>
        List<GridField> GetProductDetailDisplayFields(bool isReadonly);

        /// <summary>
        /// Get the display fields for the product detail attribute tree list usage
        /// </summary>
        /// <param name="isReadonly">Is the usage readonly</param>
        /// <returns>the display fields</returns>
        List<GridField> GetProductDetailAttributeDisplayFields(bool isReadonly);

        /// <summary>
        /// Get the display fields for the main product grid usage (used and new)
        /// </summary>
        /// <param name="productNames">the product names</param>
        /// <returns>the display fields</returns>
        List<GridField> GetMainProductDisplayFields(IEnumerable<IProductName> productNames);

        /// <summary>
        /// Create a grid field look up data instance
        /// </summary>
        /// <param name="productNames">the product names</param>
        /// <returns>the grid field look up data instance</returns>
        GridFieldLookupData GetProductNameLookUpData(IEnumerable<IProductName> productNames);       
    }
}
