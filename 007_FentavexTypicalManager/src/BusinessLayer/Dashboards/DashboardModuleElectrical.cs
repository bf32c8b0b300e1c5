/*
 * Electrical module row linking a product, a panel and an I/O entry; unlike the logical and SCADA
 * modules it also carries a Panel.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardModuleElectrical : DashboardModuleBase
    {
        public DashboardProduct Product { get; set; }
        public DashboardPanel Panel { get; set; }

        [DXDisplayName(typeof(DashboardModuleLogical), "", "", "I/O link")]
        public DashboardModuleIoBase IoLink { get; set; }
    }
}
