/*
 * Attribute row tied to a SCADA module, adding only the ModuleScada reference to the shared
 * fields.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardAttributeModuleScada : DashboardAttributeBase
    {
        [DXDisplayName(typeof(DashboardAttributeModuleScada), "", "", "SCADA module")]
        public DashboardModuleScada ModuleScada { get; set; }
    }
}
