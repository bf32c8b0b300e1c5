/*
 * Attribute row tied to a project, adding only the Project reference to the shared fields.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardAttributeProject : DashboardAttributeBase
    {
        [DXDisplayName(typeof(DashboardAttributeProduct), "", "", "Project")]
        public DashboardProject Project { get; set; }
    }
}
