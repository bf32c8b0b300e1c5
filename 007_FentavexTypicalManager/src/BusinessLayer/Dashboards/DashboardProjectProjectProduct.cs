/*
 * Project product entry that also links to the DashboardProductInProject it refers to.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardProjectProjectProduct : DashboardProjectProduct
    {
        public DashboardProductInProject Product { get; set; }
    }
}
