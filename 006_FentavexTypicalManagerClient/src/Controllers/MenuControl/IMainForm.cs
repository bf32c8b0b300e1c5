/*
 * Contract for a main form that can update its status bar.
 */
namespace Fentavex.TypicalManager.Client.Controllers.MenuControl
{
    public interface IMainForm
    {
        void SetStatusBar();
    }
}
