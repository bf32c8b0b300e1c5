/*
 * Carries the same font, font size and skin strings as the per-database variant. It targets a list
 * of users instead of one user and a database list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.ControlCenter.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.ControlCenter.Client.Events
{
    class EditLookAndFeelEventArgs : EventArgs
    {
        public EditLookAndFeelEventArgs()
        {
        }

        internal string Font { get; set; }
        internal string FontSize { get; set; }
        internal string Skin { get; set; }
        internal List<IUser> Users { get; set; }
    }
}
