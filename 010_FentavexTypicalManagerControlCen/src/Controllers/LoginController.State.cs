using LoginInfo = Fentavex.TypicalManager.ControlCenter.BusinessLayer.Models.DatabaseConnectionLogin;

namespace Fentavex.TypicalManager.ControlCenter.Client.Controllers
{
    internal sealed partial class LoginController
    {
        /// <summary>
        /// The login of the last connection attempt; the controllers open their sessions with it.
        /// </summary>
        internal static LoginInfo LoginInfo { get; set; }
    }
}
