/*
 * Bundles one user, an owning form and a list of database profile entries for an event that copies
 * that user. The parameterless constructor leaves every property null until the raiser sets it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fentavex.TypicalManager.ControlCenter.Client.ClientEntities;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.ControlCenter.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.Client.Events
{
    class CopyUsersEventArgs : EventArgs
    {
        public CopyUsersEventArgs()
        {
        }

        internal IUser User { get; set; }
        internal Form Form { get; set; }
        internal List<DatabaseProfileDto> Databases { get; set; }
    }
}
