using System.ComponentModel;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.Forms
{
    /// <summary>
    /// Popup form that hosts a user control for linking product items to labels.
    /// </summary>
    public interface ILinkProductItemToLabelsForm : IFormBase
    {
        /// <summary>
        /// Raised before the popup closes. A handler sets Cancel to keep it open.
        /// </summary>
        event CancelEventHandler CanClosePopup;

        /// <summary>
        /// Add user control on the client panel
        /// </summary>
        /// <param name="userControl">The user control.</param>
        void AddUserControl(IBaseUC userControl);
    }
}
