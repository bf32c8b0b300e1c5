namespace Fentavex.TypicalManager.Services
{
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal partial class ProjectProductCache<T>
    {
        /// <summary>
        /// The product joins its parent's list (the top-level list without a parent).
        /// </summary>
        void IProjectProductCollection<T>.Add(T product) => AddChild(product, (T)product.Parent);

        void IProjectProductCollection<T>.Replace(T oldProduct, T newProduct)
        {
            RemoveChild(oldProduct);
            AddChild(newProduct, (T)newProduct.Parent);
        }
    }
}
