using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Fentavex.TypicalManager.ControlCenter.Client.Utils
{
    internal static class FormHelper
    {
        /// <summary>
        /// True when the bounds lie wholly on one of the screens.
        /// </summary>
        public static bool IsFormFullyVisible(Rectangle bounds) => !bounds.IsEmpty && Screen.AllScreens.Any(s => s.WorkingArea.Contains(bounds));
    }
}
