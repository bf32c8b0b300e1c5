using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Resources;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Common.UI.Forms;
using Fentavex.TypicalManager.Common.UI.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Client.Utils.Windows.Service;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public static class NativeMethods
    {
        /// <summary>
        /// Win32 call that stops Windows replacing this process's unresponsive windows with a ghost
        /// window.
        /// </summary>
        [DllImport("User32.dll")]
        internal static extern void DisableProcessWindowsGhosting();
    }
}
