/*
 * Electrical typical row linking a typical to its electrical module and electrical location.
 * TemplateSequenceNumber is a second ordering value beside the inherited SequenceNumber, and the
 * two are set independently.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardTypicalElectrical : DashboardTypicalBase
    {
        [DXDisplayName(typeof(DashboardTypicalLogical), "", "", "Electrical module")]
        public DashboardModuleElectrical ModuleElectrical { get; set; }

        [DXDisplayName(typeof(DashboardTypicalLogical), "", "", "Electrical location")]
        public DashboardElectricalLocation ElectricalLocation { get; set; }

        [DXDisplayName(typeof(DashboardTypicalLogical), "", "", "Template sequence number")]
        public int TemplateSequenceNumber { get; set; }
    }
}
