/*
 * Same members as ILibraryDetailModuleController; this interface contributes none itself.
 */
using Fentavex.TypicalManager.Client.Controllers.LibraryDetails;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface ILibraryDetailScadaModuleController : ILibraryDetailModuleController
    {
    }
}
