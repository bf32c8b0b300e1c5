using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Loads the parts of a library product that a configuration detail screen shows into the
    /// screen's session before the screen reads them.
    /// </summary>
    public interface ILibraryProductDataService
    {
        void LoadDataFromModuleElectrical(ILibraryProduct libraryProduct, IContextSession contextSession);
        void LoadDataFromModuleDocument(ILibraryProduct libraryProduct, IContextSession contextSession);
        void LoadDataFromModuleIo(ILibraryProduct libraryProduct, IContextSession contextSession);
        void PreloadLogical(ILibraryProduct libraryProduct, IContextSession contextSession);
        void PreloadScada(ILibraryProduct libraryProduct, IContextSession contextSession);
        void PreloadProductInterface(ILibraryProduct libraryProduct, IContextSession contextSession);
    }
}
