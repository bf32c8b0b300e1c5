/*
 * Imports User32's DisableProcessWindowsGhosting, which stops Windows from replacing this
 * process's unresponsive windows with ghost copies.
 */
using System.Runtime.InteropServices;

namespace Fentavex.TypicalManager.ControlCenter.Client.Controllers
{
    public static class NativeMethods
    {
        [DllImport("User32.dll")]
        internal static extern void DisableProcessWindowsGhosting();
    }
}
