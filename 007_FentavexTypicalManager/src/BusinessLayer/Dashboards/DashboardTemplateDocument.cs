/*
 * Template row for documents holding a name, a location format level text, a typical template name
 * and a SequenceNumber. DashboardTypicalDocument refers to it through its Template property.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardTemplateDocument
    {
        public string Name { get; set; }

        [DXDisplayName(typeof(DashboardTemplateDocument), "", "", "Location format level document")]
        public string LocationFormatLevelDocument { get; set; }

        [DXDisplayName(typeof(DashboardTemplateDocument), "", "", "Template typical")]
        public string TemplateTypical { get; set; }

        [DXDisplayName(typeof(DashboardTemplateDocument), "", "", "Sequence number")]
        public int SequenceNumber { get; set; }
    }
}
