using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using System.Windows.Forms;
namespace Fentavex.TypicalManager.Common.UI.Interfaces.Forms
{
    /// <summary>
    /// Defines the interface for a base form
    /// </summary>
    public interface IBaseTMForm : IFormBase
    {
        /// <summary>
        /// Adds the user control.
        /// </summary>
        /// <param name="userControl">The user control.</param>
        void AddUserControl(IBaseUC userControl);

        /// <summary>
        /// Adds a plain Windows Forms control that does not implement IBaseUC.
        /// </summary>
        void AddControl(Control userControl);

        /// <summary>
        /// Restores saved layout
        /// </summary>
        void RestoreLayoutSettings();
    }
}
