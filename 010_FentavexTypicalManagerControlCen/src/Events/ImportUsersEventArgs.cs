/*
 * Pairs one target database with a list of exported user records for a bulk import event. Both
 * properties start null because the constructor assigns nothing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fentavex.TypicalManager.ControlCenter.Client.ClientEntities;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.ControlCenter.Client.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataLayer.Interfaces;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.DataTransferObjects;

namespace Fentavex.TypicalManager.ControlCenter.Client.Events
{
    class ImportUsersEventArgs : EventArgs
    {
        public ImportUsersEventArgs()
        {
        }

        internal IDatabaseInformation Database { get; set; }
        internal List<UserExportDto> Users { get; set; }
    }
}
