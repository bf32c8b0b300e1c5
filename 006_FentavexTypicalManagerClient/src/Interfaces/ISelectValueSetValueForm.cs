using System;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a form to select a value of a value set
    /// </summary>
    public interface ISelectValueSetValueForm : IFormBase
    {
        /// <summary>
        /// Raised when the OK button is clicked
        /// </summary>
        event EventHandler OnOkButtonClicked;

        /// <summary>
        /// Add a user control to the form
        /// </summary>
        /// <param name="userControl">the user control</param>
        void AddUserControl( IBaseUC userControl );

        /// <summary>
        /// Initialize the form
        /// </summary>
        /// <param name="isReadOnly">is the form readonly</param>
        void InitForm( bool isReadOnly );
    }
}
