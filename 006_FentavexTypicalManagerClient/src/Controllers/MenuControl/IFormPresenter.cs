/*
 * Contract for an object that builds its form when asked.
 */
namespace Fentavex.TypicalManager.Client.Controllers.MenuControl
{
    public interface IFormPresenter
    {
        void BuildForm();
    }
}
