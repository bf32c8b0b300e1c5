/*
 * Holds the fields entered to create a user in a single database: login name, password, display
 * name, profile, a Sid string and the owning form.
 */
using System;
using System.Windows.Forms;
using Fentavex.TypicalManager.ControlCenter.Client.ClientEntities;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.ControlCenter.Client.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.Client.Events
{
    class CreateUserEventArgs : EventArgs
    {
        public CreateUserEventArgs()
        {
        }

        internal string UserName { get; set; }
        internal string Password { get; set; }
        internal IDatabaseInformation Database { get; set; }
        internal string DisplayName { get; set; }
        internal IUserProfile UserProfile { get; set; }
        internal Form Form { get; set; }
        /// <summary>
        /// Like every property here, Sid stays null unless the raiser assigns it, since the
        /// constructor sets nothing.
        /// </summary>
        internal string Sid { get; set; }
    }
}
