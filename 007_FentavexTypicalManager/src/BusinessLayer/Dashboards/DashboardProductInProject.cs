/*
 * Product row as used within a project: like DashboardProduct it has a text id, panel, name and
 * name extra, but instead of a project product link it carries a Configuration text and an
 * IsConfigurationValid flag, which nothing here derives from Configuration.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardProductInProject : DashboardModuleBase
    {
        [DXDisplayName(typeof(DashboardModuleBase), "", "", "Id")]
        public string ProductId { get; set; }

        public DashboardPanel Panel { get; set; }

        [DXDisplayName(typeof(DashboardModuleBase), "", "", "Name")]
        public string Name { get; set; }

        [DXDisplayName(typeof(DashboardModuleBase), "", "", "Name extra")]
        public string NameExtra { get; set; }

        public string Configuration { get; set; }

        [DXDisplayName(typeof(DashboardModuleBase), "", "", "Is configuration valid")]
        public bool IsConfigurationValid { get; set; }
    }
}
