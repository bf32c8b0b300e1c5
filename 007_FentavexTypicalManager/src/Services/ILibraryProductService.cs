using System;
using System.Collections.Generic;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Products are assigned and looked up under a Guid in a context session; Initialize prepares
    /// that session first.
    /// </summary>
    public interface ILibraryProductService : Fentavex.TypicalManager.Interface.BusinessLayer.Service.ProductStructure.IProductLibraryService
    {
        void AssignProduct(Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.ILibraryProduct libraryProduct, Guid id, IContextSession contextSession);
        void Initialize(IContextSession contextSession);
        /// <summary>
        /// Two remove overloads, one by id and one by product instance.
        /// </summary>
        void RemoveProduct(Guid id);
        void RemoveProduct(ILibraryProduct libraryProduct);
        IEnumerable<ILibraryProductInfo> GetProducts(Guid id, IContextSession contextSession);
        IEnumerable<IProductName> GetProductNames();
        /// <summary>
        /// The product names of the active company standard, as the grid edits them.
        /// </summary>
        XPCollection<ProductName> GetProductNamesQuery();
        /// <summary>
        /// Puts a new product name into the active company standard with an empty text for each language.
        /// </summary>
        void InitializeNew(ProductName productName);
        /// <summary>
        /// Fills usedValues with how many product structures use each of the names, by name; returns the number of names in use.
        /// </summary>
        int IsUsed(IEnumerable<ProductName> productNames, out Dictionary<string, int> usedValues);
    }
}
