using Fentavex.TypicalManager.Client.Controllers.MenuControl;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Presenter of the hardware structure screen.
    /// </summary>
    public interface IHardwareProductController : IFormPresenter
    {
    }
}
