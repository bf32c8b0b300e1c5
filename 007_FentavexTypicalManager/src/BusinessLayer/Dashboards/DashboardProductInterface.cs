/*
 * Interface of a product, holding its owning product, a function match text, a tag id and a Source
 * link to another interface of this type.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardProductInterface : DashboardModuleBase
    {
        public DashboardProduct Product { get; set; }

        [DXDisplayName(typeof(DashboardModuleBase), "", "", "Function match")]
        public string FunctionMatch { get; set; }
        public string TagId { get; set; }
        public DashboardProductInterface Source { get; set; }
    }
}
