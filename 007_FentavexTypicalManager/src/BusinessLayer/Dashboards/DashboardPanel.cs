/*
 * Describes a panel by name and description, with an in-use flag and a reference to the project
 * the panel belongs to.
 */
using DevExpress.Xpo;
using System.ComponentModel;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardPanel
    {
        public string Name { get; set; }
        public string Description { get; set; }

        [DXDisplayName(typeof(DashboardPanel), "", "", "In use")]
        public bool InUse { get; set; }

        [DXDisplayName(typeof(DashboardPanel), "", "", "Project")]
        public DashboardProject Project { get; set; }
    }
}
