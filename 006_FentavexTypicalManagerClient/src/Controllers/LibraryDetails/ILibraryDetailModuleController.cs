/*
 * Builds a grid user control for library modules from the given context session.
 */
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Controllers.LibraryDetails;

public interface ILibraryDetailModuleController
{
    IBaseGridUC GetModuleDataViewLibrary(IContextSession contextSession);
}
