/*
 * Carries one user, an old and a new user name, a password, a display name, the owning form and
 * two database lists for an event that creates a user in several databases.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fentavex.TypicalManager.ControlCenter.Client.ClientEntities;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.ControlCenter.Client.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.Client.Events
{
    class CreateUserMultipleDatabasesEventArgs : EventArgs
    {
        public CreateUserMultipleDatabasesEventArgs()
        {
        }

        internal IUser User { get; set; }
        internal string OldUserName { get; set; }
        internal string UserName { get; set; }
        internal string Password { get; set; }
        internal Form Form { get; set; }
        /// <summary>
        /// Databases holds DatabaseProfileDto entries, while OriginalDatabases below holds
        /// IDatabaseInformation values. The two lists differ in element type, so they cannot be
        /// compared element by element directly.
        /// </summary>
        internal List<DatabaseProfileDto> Databases { get; set; }
        internal List<IDatabaseInformation> OriginalDatabases { get; set; }
        internal string DisplayName { get; set; }

    }
}
