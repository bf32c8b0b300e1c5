/*
 * Shows a modal box with no control box, so it cannot be closed from its title bar. A label
 * filling the form is its only content, so the text from SetLoopMessage is all the user sees.
 */
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Interfaces.Forms;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// A waiting dialog with the message of the running attribute value loop.
    /// </summary>
    [TypeDescriptionProvider(typeof(AbstractCommunicatorProvider))]
    public class AttributeValueLoopForm : BaseModalForm, IAttributeValueLoopForm
    {
        private readonly LabelControl fLoopMessage = new LabelControl { Dock = DockStyle.Fill };

        public AttributeValueLoopForm()
        {
            ControlBox = false;
            AddControl(fLoopMessage);
        }

        public void SetLoopMessage(string loopMessage)
        {
            // Each call replaces the previous message.
            fLoopMessage.Text = loopMessage;
        }
    }
}
