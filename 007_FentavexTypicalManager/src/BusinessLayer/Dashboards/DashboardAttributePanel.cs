/*
 * Attribute row tied to a panel, adding only the Panel reference to the shared fields.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardAttributePanel : DashboardAttributeBase
    {
        [DXDisplayName(typeof(DashboardAttributePanel), "", "", "Panel")]
        public DashboardPanel Panel { get; set; }
    }
}
