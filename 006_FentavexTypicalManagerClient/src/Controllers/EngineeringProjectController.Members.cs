using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.DataLayer;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// The engineering screen's menu item (multi-disciplinary, I/O or mono-disciplinary) and its texts.
    /// </summary>
    internal sealed partial class EngineeringProjectController
    {
        /// <summary>
        /// The ribbon item that opened the screen.
        /// </summary>
        private MenuItemType MenuItem => ClientController.FormController.ActiveMenuItemTag.MenuItem;

        private static string _(string name) => Client.Properties.Resources.GetString(name);
    }
}
