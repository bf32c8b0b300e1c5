/*
 * Describes a look-and-feel change for one user across a list of databases. The font name, font
 * size and skin are each kept as a string.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fentavex.TypicalManager.ControlCenter.Client.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.Client.Events
{
    class EditLookAndFeelDatabasesEventArgs : EventArgs
    {
        public EditLookAndFeelDatabasesEventArgs()
        {
        }

        internal string Font { get; set; }
        /// <summary>
        /// FontSize is a string, so any numeric parsing is left to whoever handles the event.
        /// </summary>
        internal string FontSize { get; set; }
        internal string Skin { get; set; }
        internal IUser User { get; set; }
        internal List<IDatabaseInformation> Databases { get; set; }
    }
}
