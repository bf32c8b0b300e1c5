/*
 * Attribute row tied to a logical module, adding only the ModuleLogical owner reference to the
 * shared attribute fields.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardAttributeModuleLogical : DashboardAttributeBase
    {
        [DXDisplayName(typeof(DashboardAttributeModuleLogical), "", "", "Logical module")]
        public DashboardModuleLogical ModuleLogical { get; set; }
    }
}
