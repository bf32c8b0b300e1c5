/*
 * Carries one page together with its old and new GUIDs, old and new file names, and the
 * synchronization action chosen for it.
 */
using System;

using Fentavex.TypicalManager.Api.Electrical;

namespace Fentavex.TypicalManager.AddIn.AutoCAD.Core.Utils
{
    public class ElectricalPageHelper
    {
        public ElectricalPage Page { get; set; }
        public Guid OldGuid { get; set; }
        public Guid NewGuid { get; set; }
        public string OldFileName { get; set; }
        public string NewFileName { get; set; }
        public PageSynchronizationAction Action { get; set; }
    }
}
