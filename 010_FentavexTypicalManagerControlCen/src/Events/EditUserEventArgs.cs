/*
 * Passes one database user to an edit event. Deriving from CancelEventArgs gives it a Cancel flag
 * that a handler can set to signal that the operation should not go ahead.
 */
using System.Windows.Forms;
using Fentavex.TypicalManager.ControlCenter.Client.ClientEntities;
using Fentavex.TypicalManager.ControlCenter.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.Client.Events
{
    class EditUserEventArgs : System.ComponentModel.CancelEventArgs
    {
        public EditUserEventArgs()
        {
        }

        internal IDatabaseUser DatabaseUser { get; set; }
    }
}
