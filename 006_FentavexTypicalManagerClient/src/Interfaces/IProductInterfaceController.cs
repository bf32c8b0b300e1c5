using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Common.UI.Events;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a product interface controller
    /// </summary>
    public interface IProductInterfaceController : IController, IFormPresenter
    {
        /// <summary>
        /// Does the conversion
        /// </summary>
        /// <param name="sender">the sender</param>
        /// <param name="e">the arguments</param>
        bool DoAcceptsObjects(object sender, AcceptObjectsEventArgs e);
    }
}
