/*
 * Each public method picks one collection of the product and hands it to Load. Load fetches the
 * product again by its Oid in the unit of work tied to the given context session. It then
 * enumerates the chosen collection once and discards the result, since only the enumeration itself
 * is wanted.
 */
using System;
using System.Collections;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Client.Services
{
    /// <summary>
    /// Reads the library product's modules (or interfaces) of one kind in the screen's session, so they are loaded there before the screen shows them.
    /// </summary>
    internal sealed class LibraryProductDataService : ILibraryProductDataService
    {
        private readonly IDataService fDataService;

        public LibraryProductDataService(IDataService dataService)
        {
            fDataService = dataService;
        }

        public void LoadDataFromModuleElectrical(ILibraryProduct libraryProduct, IContextSession contextSession) => Load(libraryProduct, contextSession, p => p.ModuleElectricals);

        public void LoadDataFromModuleDocument(ILibraryProduct libraryProduct, IContextSession contextSession) => Load(libraryProduct, contextSession, p => p.ModuleDocuments);

        public void LoadDataFromModuleIo(ILibraryProduct libraryProduct, IContextSession contextSession) => Load(libraryProduct, contextSession, p => p.ModuleIos);

        public void PreloadLogical(ILibraryProduct libraryProduct, IContextSession contextSession) => Load(libraryProduct, contextSession, p => p.ModuleLogicals);

        public void PreloadScada(ILibraryProduct libraryProduct, IContextSession contextSession) => Load(libraryProduct, contextSession, p => p.ModuleScadas);

        public void PreloadProductInterface(ILibraryProduct libraryProduct, IContextSession contextSession) => Load(libraryProduct, contextSession, p => p.SelectionProductInterfaces);

        // A library product without a product definition (a folder) has nothing to load.
        private void Load(ILibraryProduct libraryProduct, IContextSession contextSession, Func<Product, IEnumerable> items)
        {
            // The pattern also rejects a null libraryProduct and a definition of another type, so
            // these calls then do nothing instead of failing.
            if (libraryProduct?.ProductDefinition is Product product)
            {
                // The product is taken from the session's unit of work rather than the passed-in
                // instance, so the items load into that session. Cast<object> lets Count enumerate
                // the non-generic collection, and the count is thrown away.
                _ = items(fDataService.GetObjectInSessionByKey<Product>(product.Oid, fDataService.GetUnitOfWork(contextSession))).Cast<object>().Count();
            }
        }
    }
}
