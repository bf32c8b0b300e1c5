/*
 * Attribute row tied to an electrical module, adding only the ModuleElectrical owner reference to
 * the shared attribute fields.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardAttributeModuleElectrical : DashboardAttributeBase
    {
        [DXDisplayName(typeof(DashboardAttributeModuleElectrical), "", "", "Electrical module")]
        public DashboardModuleElectrical ModuleElectrical { get; set; }
    }
}
