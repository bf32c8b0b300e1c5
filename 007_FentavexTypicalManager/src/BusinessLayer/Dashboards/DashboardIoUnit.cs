/*
 * Describes one I/O unit by naming and grouping text, an integer Position, a Type text and enabled
 * and in-use flags, with a SequenceNumber for ordering.
 */
using DevExpress.Xpo;
using System;
using System.ComponentModel;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardIoUnit
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Group { get; set; }
        public string Subgroup { get; set; }
        public string Coding { get; set; }
        public int Position { get; set; }
        public string Type { get; set; }
        public bool Enabled { get; set; }

        [DXDisplayName(typeof(DashboardIoUnit), "", "", "In use")]
        public bool InUse { get; set; }

        [DXDisplayName(typeof(DashboardIoUnit), "", "", "Sequence number")]
        public int SequenceNumber { get; set; }

        /// <summary>
        /// Reference to the owning station, the link through which a unit is traced up to a panel
        /// via DashboardIoStation.Panel and on to a project via DashboardPanel.Project.
        /// </summary>
        [DXDisplayName(typeof(DashboardIoUnit), "", "", "I/O station")]
        public DashboardIoStation IoStation { get; set; }
    }
}
