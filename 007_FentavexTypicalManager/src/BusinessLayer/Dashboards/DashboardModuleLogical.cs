/*
 * Logical module row referencing its product and, through IoLink, an I/O entry that may be null.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardModuleLogical : DashboardModuleBase
    {
        public DashboardProduct Product { get; set; }

        [DXDisplayName(typeof(DashboardModuleLogical), "", "", "I/O link")]
        public DashboardModuleIoBase IoLink { get; set; }
    }
}
