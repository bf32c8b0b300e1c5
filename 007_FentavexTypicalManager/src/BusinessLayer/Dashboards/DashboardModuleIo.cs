/*
 * Concrete I/O module row adding links to its project product entry and its product on top of the
 * inherited I/O fields.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardModuleIo : DashboardModuleIoBase
    {
        public DashboardProjectProduct ProjectProduct { get; set; }
        public DashboardProduct Product { get; set; }
    }
}
