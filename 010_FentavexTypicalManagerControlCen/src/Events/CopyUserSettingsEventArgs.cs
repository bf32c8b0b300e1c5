/*
 * Carries what is needed to copy one user's settings onto other users: a source user, a list of
 * target users, an owning form and a database name. The constructor sets nothing, so every
 * property stays null until the raiser assigns it.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fentavex.TypicalManager.ControlCenter.Client.ClientEntities;
using Fentavex.TypicalManager.ControlCenter.Client.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.Client.Events
{
    class CopyUserSettingsEventArgs : EventArgs
    {
        public CopyUserSettingsEventArgs()
        {
        }

        internal IUser Source { get; set; }
        internal List<IUser> Destination { get; set; }
        internal Form Form { get; set; }
        /// <summary>
        /// Database is a plain string here, while other argument classes in this folder use
        /// IDatabaseInformation for the database.
        /// </summary>
        internal string Database { get; set; }
    }
}
