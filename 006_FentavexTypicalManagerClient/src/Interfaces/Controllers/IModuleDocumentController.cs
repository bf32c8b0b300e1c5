using Fentavex.TypicalManager.Client.Controllers.MenuControl;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Presenter of the document module screen.
    /// </summary>
    public interface IModuleDocumentController : IFormPresenter
    {
    }
}
