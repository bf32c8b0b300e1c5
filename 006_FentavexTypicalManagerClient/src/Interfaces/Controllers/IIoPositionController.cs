using Fentavex.TypicalManager.Client.Controllers.MenuControl;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Presenter of the I/O position screen; the menu executor builds it through BuildForm.
    /// </summary>
    public interface IIoPositionController : IFormPresenter
    {
    }
}
