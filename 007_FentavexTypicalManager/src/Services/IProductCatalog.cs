/*
 * Declares read access to products: lists of all, active and archived products and of product
 * names, a product lookup by code within a company standard, and a product-name lookup by name
 * within a project.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    public interface IProductCatalog
    {
        #region Unknown Pool

        IEnumerable<IProduct> GetProducts();

        IEnumerable<IProduct> GetActiveProducts();

        IEnumerable<IProduct> GetArchivedProducts();

        IEnumerable<IProductName> GetProductNames();
        
        IProduct FindProduct(string code, ICompanyStandard companyStandard);

        IProductName FindProductName(string name, IProject project);

        #endregion
    }
}
