/*
 * Describes an I/O station by naming and grouping text, an integer Position, enabled, remote and
 * in-use flags, and a count of I/O units. NumberOfIoUnits is stored, not counted from any unit
 * list, so whoever fills it must keep it in step.
 */
using DevExpress.Xpo;
using System.ComponentModel;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardIoStation
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Group { get; set; }
        public string Subgroup { get; set; }
        public string Coding { get; set; }
        public int Position { get; set; }
        public bool Enabled { get; set; }

        [DXDisplayName(typeof(DashboardIoStation), "", "", "Number of I/O units")]
        public int NumberOfIoUnits { get; set; }

        [DXDisplayName(typeof(DashboardIoStation), "", "", "I/O remote")]
        public bool IoRemote { get; set; }

        [DXDisplayName(typeof(DashboardIoStation), "", "", "In use")]
        public bool InUse { get; set; }

        [DXDisplayName(typeof(DashboardIoStation), "", "", "Sequence number")]
        public int SequenceNumber { get; set; }
        /// <summary>
        /// Panel the station belongs to; DashboardIoUnit points back to its station, so panel,
        /// station and unit form a chain.
        /// </summary>
        public DashboardPanel Panel { get; set; }
    }
}
