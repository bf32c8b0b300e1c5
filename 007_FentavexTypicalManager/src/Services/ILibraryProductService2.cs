/*
 * Declares six operations on a library product: process, validate, sync spares, sync items, load
 * modules and load structure. Each takes the ILibraryProduct and an IContextSession, and none
 * returns a value.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    public interface ILibraryProductService2
    {
        void ProcessLibraryProduct(ILibraryProduct libraryProduct, IContextSession session);

        void ValidateLibraryProduct(ILibraryProduct libraryProduct, IContextSession session);

        void SyncLibraryProductSpares(ILibraryProduct libraryProduct, IContextSession session);

        void SyncLibraryProductItems(ILibraryProduct libraryProduct, IContextSession session);

        void LoadLibraryProductModules(ILibraryProduct libraryProduct, IContextSession session);

        void LoadLibraryProductStructure(ILibraryProduct libraryProduct, IContextSession session);
    }
}
