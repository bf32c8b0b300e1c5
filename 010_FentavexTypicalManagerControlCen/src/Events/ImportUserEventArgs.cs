/*
 * Gathers what is needed to import one user into a database: credentials, display name, profile,
 * owning form, a list of per-database user settings and a Version value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fentavex.TypicalManager.ControlCenter.Client.ClientEntities;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.ControlCenter.Client.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.ControlCenter.Client.Events
{
    class ImportUserEventArgs : EventArgs
    {
        public ImportUserEventArgs()
        {
        }

        internal string UserName { get; set; }
        internal string Password { get; set; }
        internal IDatabaseInformation Database { get; set; }
        internal string DisplayName { get; set; }
        /// <summary>
        /// The type is written with its full namespace so that it resolves to the IUserProfile
        /// under Interface.BusinessLayer.BusinessObject, a namespace this file does not import.
        /// </summary>
        internal Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject.IUserProfile UserProfile { get; set; }
        internal Form Form { get; set; }
        internal List<DatabaseUserSetting> UserSettings { get; set; }
        internal Version Version { get; set; }
    }
}
