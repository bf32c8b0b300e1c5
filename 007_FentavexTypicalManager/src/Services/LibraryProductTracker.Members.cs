using System;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Locks a library product's configuration for the current user: Attach takes or renews the lock
    /// (the screen renews it before ProductCount milliseconds pass), Refresh gives it back, and
    /// GetProductKey names another user whose lock on the product has not run out.
    /// </summary>
    internal sealed partial class LibraryProductTracker
    {
        public int ProductCount => TimeoutMilliseconds;

        public void Attach(ILibraryProduct product)
        {
            if (product == null)
                return;
            m_LibraryProduct = product;
            m_RootProductStructureId = product.RootProduct.GlobalId;
            m_LibraryProductService.Value.AssignProduct(product, m_RootProductStructureId, null);
        }

        public string GetProductKey(ILibraryProduct product)
        {
            var me = m_ServiceContainer.DataContext.LoggedIn.Id;
            var other = m_LibraryProductService.Value.GetProducts(product.RootProduct.GlobalId, null)
                .FirstOrDefault(i => i.UserId != me && (DateTime.Now - i.LastModified).TotalMilliseconds < TimeoutMilliseconds);
            return other == null ? string.Empty : m_ServiceContainer.CurrentUserContext.GetUserName(other.UserId) ?? other.UserId.ToString();
        }

        public ValidationStatusDto Validate(ILibraryProduct product)
        {
            var user = GetProductKey(product);
            return string.IsNullOrEmpty(user) ? null : new ValidationStatusDto(user);
        }

        public void Refresh()
        {
            if (m_LibraryProduct != null)
                Refresh(m_LibraryProduct);
            m_LibraryProduct = null;
        }

        public void Refresh(ILibraryProduct product) => m_LibraryProductService.Value.RemoveProduct(product);
    }
}
