using System.Windows.Forms;

namespace Fentavex.TypicalManager.Utils.Interfaces
{
    /// <summary>
    /// Opens the help topic of the given number.
    /// </summary>
    public interface IHelpController
    {
        void ShowHelp(int helpId, Control control);
    }
}
