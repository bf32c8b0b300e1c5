/*
 * Attribute row tied to an I/O module, adding only the ModuleIo reference to the shared fields.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardAttributeModuleIo : DashboardAttributeBase
    {
        [DXDisplayName(typeof(DashboardAttributeModuleIo), "", "", "I/O module")]
        public DashboardModuleIo ModuleIo { get; set; }
    }
}
