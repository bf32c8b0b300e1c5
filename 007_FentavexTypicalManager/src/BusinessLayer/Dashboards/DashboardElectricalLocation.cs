/*
 * Location entry for the electrical view with name, description, path and type as free text, plus
 * a SequenceNumber that is zero when unset.
 */
using DevExpress.Xpo;
using System;
using System.ComponentModel;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardElectricalLocation
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Path { get; set; }
        public string Type { get; set; }

        [DXDisplayName(typeof(DashboardElectricalLocation), "", "", "Sequence number")]
        public int SequenceNumber { get; set; }
    }
}
