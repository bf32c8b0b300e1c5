/*
 * Declares the Win32 DisableProcessWindowsGhosting import, which turns off window ghosting for the
 * calling process; because it is internal, only this assembly can call it.
 */
using System.Net.NetworkInformation;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Common.UI.Forms;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public static class NativeMethods
    {
        [DllImport("User32.dll")]
        internal static extern void DisableProcessWindowsGhosting();
    }
}
