using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.Service.ProductStructure
{
    /// <summary>
    /// The library products and product names of the active company standard, as the lookup editors list them.
    /// </summary>
    public interface IProductLibraryService
    {
        IEnumerable<IProduct> GetAllProducts();
        IEnumerable<IProductName> GetProductNames();
    }
}
