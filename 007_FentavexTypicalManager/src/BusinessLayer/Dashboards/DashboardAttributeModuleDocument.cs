/*
 * Attribute row tied to a document module, adding only the ModuleDocument owner reference to the
 * shared attribute fields.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardAttributeModuleDocument : DashboardAttributeBase
    {
        [DXDisplayName(typeof(DashboardAttributeModuleDocument), "", "", "Document module")]
        public DashboardModuleDocument ModuleDocument { get; set; }
    }
}
