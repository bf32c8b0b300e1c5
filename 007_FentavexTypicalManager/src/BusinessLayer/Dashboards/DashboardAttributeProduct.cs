/*
 * Attribute row tied to a product, adding only the Product reference to the shared fields.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardAttributeProduct : DashboardAttributeBase
    {
        [DXDisplayName(typeof(DashboardAttributeProduct), "", "", "Product")]
        public DashboardProduct Product { get; set; }
    }
}
