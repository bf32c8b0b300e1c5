using System.Windows.Forms;

namespace Fentavex.TypicalManager.Common.UI.Interfaces.Forms
{
    /// <summary>
    /// Form that shows a waiting message beneath the waiter while an attribute value loop runs.
    /// </summary>
    public interface IAttributeValueLoopForm : IFormBase
    {
        /// <summary>
        /// Gets or sets the owner.
        /// </summary>
        /// <value>The form that owns this progress dialog.</value>
        Form Owner { get; set; }

        /// <summary>
        /// Set the loop message the shown under the waiter
        /// </summary>
        /// <param name="loopMessage">the message to print</param>
        void SetLoopMessage(string loopMessage);

    }
}
