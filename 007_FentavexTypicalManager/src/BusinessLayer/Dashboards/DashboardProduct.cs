/*
 * Product row placed in a panel, reusing the module base fields and adding a text ProductId, a
 * name extra and a link to its project product entry; DashboardModuleIo and other modules refer to
 * products of this type.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardProduct : DashboardModuleBase
    {
        [DXDisplayName(typeof(DashboardModuleBase), "", "", "Id")]
        public string ProductId { get; set; }

        public DashboardPanel Panel { get; set; }

        [DXDisplayName(typeof(DashboardModuleBase), "", "", "Project product")]
        public DashboardProjectProduct ProjectProduct { get; set; }

        [DXDisplayName(typeof(DashboardModuleBase), "", "", "Name")]
        public string Name { get; set; }

        [DXDisplayName(typeof(DashboardModuleBase), "", "", "Name extra")]
        public string NameExtra { get; set; }
    }
}
