/*
 * Common fields for dashboard typical rows, extended by the document and electrical typicals:
 * name, description, group, subgroup, modification time, enabled and selected flags, a file name
 * and a sequence number.
 */
using DevExpress.Xpo;
using System;
using System.ComponentModel;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardTypicalBase
    {
        public string Name { get; set; }
        public string Description { get; set; }
        public string Group { get; set; }
        public string Subgroup { get; set; }

        [DXDisplayName(typeof(DashboardTypicalBase), "", "", "Date modified")]
        public DateTime DateModified { get; set; }
        public bool Enabled { get; set; }
        public string Filename { get; set; }
        public bool Selected { get; set; }

        [DXDisplayName(typeof(DashboardTypicalBase), "", "", "Sequence number")]
        public int SequenceNumber { get; set; }
    }
}
