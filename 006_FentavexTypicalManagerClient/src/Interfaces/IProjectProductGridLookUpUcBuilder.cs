using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a product product user control builder
    /// </summary>
    internal interface IProjectProductGridLookUpUcBuilder
    {
        /// <summary>
        /// Get the product product user control
        /// </summary>
        /// <param name="language">the language</param>
        /// <param name="productCollection">the product collection</param>
        /// <returns>the grid look up user control</returns>
        GridLookupUC GetProjectProductsUC( ILanguage language, IEnumerable<IProduct> productCollection );
    }
}
