/*
 * Tracks which library products are assigned to which id, per user, in a static dictionary shared
 * by all instances and guarded by locking on it. AssignProduct moves a product to an id. The
 * removal methods drop entries by id, by product for the current user, or when their product was
 * deleted. GetProducts returns a copy of one id's list. The remaining members read and prepare
 * product names and products of the active company standard.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The library products that users have open for editing, kept for the program's run under the
    /// id they are assigned with (the root product structure of the product), each with its user and
    /// the time of its last assignment.
    /// </summary>
    internal partial class SelectionCacheProvider
    {
        /// <summary>
        /// Static, so the entries outlive any one provider; every access below holds the lock on
        /// this dictionary.
        /// </summary>
        private static readonly Dictionary<Guid, List<ILibraryProductInfo>> fProducts = new Dictionary<Guid, List<ILibraryProductInfo>>();

        /// <summary>
        /// Requires a logged-in user.
        /// </summary>
        private Guid CurrentUserId => serviceContainer.DataContext.LoggedIn.Id;

        public void AssignProduct(ILibraryProduct libraryProduct, Guid id, IContextSession contextSession)
        {
            lock (fProducts)
            {
                // Removes the product from every id and every user before adding it, so it is
                // listed once, under the newest id, with the assigning user and the current time.
                Remove(i => i.LibraryProduct == libraryProduct);
                if (!fProducts.TryGetValue(id, out var infos))
                    fProducts[id] = infos = new List<ILibraryProductInfo>();
                infos.Add(new LibraryProductInfo(libraryProduct) { UserId = CurrentUserId, LastModified = DateTime.Now });
            }
        }

        /// <summary>
        /// Forgets the products that were deleted meanwhile.
        /// </summary>
        public void Initialize(IContextSession contextSession)
        {
            lock (fProducts)
                Remove(i => (i.LibraryProduct as FentavexBase)?.IsDeleted != false);
        }

        public void RemoveProduct(Guid id)
        {
            lock (fProducts)
                fProducts.Remove(id);
        }

        public void RemoveProduct(ILibraryProduct libraryProduct)
        {
            lock (fProducts)
                Remove(i => i.LibraryProduct == libraryProduct && i.UserId == CurrentUserId);
        }

        public IEnumerable<ILibraryProductInfo> GetProducts(Guid id, IContextSession contextSession)
        {
            lock (fProducts)
                return fProducts.TryGetValue(id, out var infos) ? infos.ToList() : new List<ILibraryProductInfo>();
        }

        public IEnumerable<IProductName> GetProductNames() => serviceContainer.CompanyStandardRepository.ActiveCompany.ProductNames;

        public IEnumerable<IProduct> GetAllProducts() => serviceContainer.CompanyStandardRepository.ActiveCompany.LibraryProducts.Select(x => x.ProductDefinition);

        public XPCollection<ProductName> GetProductNamesQuery() => ((CompanyStandard)serviceContainer.CompanyStandardRepository.ActiveCompany).ProductNames;

        public void InitializeNew(ProductName productName)
        {
            // The new name joins the active standard and gets one empty translation per language.
            productName.CompanyStandard = (CompanyStandard)serviceContainer.CompanyStandardRepository.ActiveCompany;
            foreach (var language in serviceContainer.LanguageService.GetLanguages())
                productName.TextTranslatedValues.Add(new TextTranslatedValue(productName.Session) { Language = language });
        }

        public int IsUsed(IEnumerable<ProductName> productNames, out Dictionary<string, int> usedValues)
        {
            usedValues = new Dictionary<string, int>();
            foreach (var productName in productNames)
            {
                // Runs one count query per product name.
                var count = new XPQuery<ProductStructureBase>(productName.Session).Count(p => p.ProductName == productName);
                if (count > 0)
                    usedValues[productName.LanguageValue ?? string.Empty] = count;
            }
            return usedValues.Count;
        }

        private static void Remove(Predicate<ILibraryProductInfo> match)
        {
            // Lists emptied here stay in the dictionary under their id.
            foreach (var infos in fProducts.Values)
                infos.RemoveAll(match);
        }

        private sealed class LibraryProductInfo : ILibraryProductInfo
        {
            public LibraryProductInfo(ILibraryProduct libraryProduct)
            {
                LibraryProduct = libraryProduct;
                // Guid.Empty when the product has no definition.
                ProductDefinitionId = libraryProduct.ProductDefinition?.DefinitionId ?? Guid.Empty;
            }

            public Guid ProductDefinitionId { get; }

            public ILibraryProduct LibraryProduct { get; }

            public Guid UserId { get; set; }

            public DateTime LastModified { get; set; }
        }
    }
}
