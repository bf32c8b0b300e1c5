/*
 * Common fields for dashboard module rows, extended by the document, electrical, logical and SCADA
 * modules, by DashboardModuleIoBase, and also by DashboardProduct, DashboardProductInProject and
 * DashboardProductInterface. Enabled and Selected are independent flags.
 */
using DevExpress.Xpo;
using System.ComponentModel;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardModuleBase
    {
        public string Name { get; set; }
        public string Function { get; set; }
        public string Group { get; set; }
        public string Subgroup { get; set; }
        public string Description { get; set; }
        public bool Enabled { get; set; }
        public bool Selected { get; set; }

        [DXDisplayName(typeof(DashboardModuleBase), "", "", "Sequence number")]
        public int SequenceNumber { get; set; }
    }
}
