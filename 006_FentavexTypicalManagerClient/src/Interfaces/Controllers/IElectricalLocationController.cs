using Fentavex.TypicalManager.Client.Controllers.MenuControl;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Presenter of the electrical location screen; the menu executor builds it through BuildForm.
    /// </summary>
    public interface IElectricalLocationController : IFormPresenter
    {
    }
}
