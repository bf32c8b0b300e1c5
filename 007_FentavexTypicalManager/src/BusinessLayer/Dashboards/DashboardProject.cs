/*
 * Project header with name, active flag, end user, principal and the principal and project
 * numbers. The numbers are strings, so leading zeros and mixed characters are kept as entered.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardProject
    {
        public string Name { get; set; }
        public bool Active { get; set; }

        [DXDisplayName(typeof(DashboardProject), "", "", "End user")]
        public string EndUser { get; set; }
        public string Principal { get; set; }

        [DXDisplayName(typeof(DashboardProject), "", "", "Principal number")]
        public string PrincipalNumber { get; set; }

        [DXDisplayName(typeof(DashboardProject), "", "", "Project number")]
        public string ProjectNumber { get; set; }
    }
}
