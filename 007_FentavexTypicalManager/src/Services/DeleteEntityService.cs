using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Deletes library products with their product definitions, leaving those another user has locked.
    /// </summary>
    public interface IDeleteEntityService
    {
        IGuiProgressController Progress { get; }
        /// <summary>Returns the products that were not deleted.</summary>
        List<ILibraryProduct> DeleteProductAndProductDefinition(List<ILibraryProduct> products);
    }

    /// <summary>
    /// A product locked by another user (ILibraryProductManager.GetProductKey names them) is kept;
    /// deleting a library product deletes its product definition too (LibraryProduct.OnDeleting).
    /// </summary>
    internal sealed class DeleteEntityService : IDeleteEntityService
    {
        readonly Lazy<ILibraryProductManager> fLocks;

        public DeleteEntityService(Lazy<ILibraryProductManager> locks)
        {
            fLocks = locks;
        }

        public IGuiProgressController Progress { get; } = new ProgressController();

        public List<ILibraryProduct> DeleteProductAndProductDefinition(List<ILibraryProduct> products)
        {
            var notDeleted = new List<ILibraryProduct>();
            for (int i = 0; i < products.Count; i++)
            {
                Progress.OnUpdate?.Invoke(this, new GuiActionProgress { WaitAction = WaitAction.Deleting, RunningActionTitle = $"Deleting product {i + 1} of {products.Count}" });
                if (string.IsNullOrEmpty(fLocks.Value.GetProductKey(products[i])))
                    ((LibraryProduct)products[i]).Delete();
                else
                    notDeleted.Add(products[i]);
            }
            return notDeleted;
        }
    }
}
