using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Products are assigned and looked up under a Guid in a context session; Initialize prepares
    /// that session first.
    /// </summary>
    public interface ILibraryProductService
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
    }
}
