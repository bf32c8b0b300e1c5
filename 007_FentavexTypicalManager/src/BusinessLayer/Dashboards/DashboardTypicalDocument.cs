/*
 * Document typical row joining a typical to its document module, the document itself and the
 * template it uses, plus a new page flag, a location text and a document type. DocumentType exists
 * both here and on DashboardDocument as separate fields, and nothing here keeps them equal.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardTypicalDocument : DashboardTypicalBase
    {
        [DXDisplayName(typeof(DashboardTypicalDocument), "", "", "Document module")]
        public DashboardModuleDocument ModuleDocument { get; set; }

        [DXDisplayName(typeof(DashboardTypicalDocument), "", "", "Document")]
        public DashboardDocument Document { get; set; }
        public DashboardTemplateDocument Template { get; set; }

        [DXDisplayName(typeof(DashboardTypicalDocument), "", "", "New page")]
        public bool NewPage { get; set; }

        [DXDisplayName(typeof(DashboardTypicalDocument), "", "", "Document location")]
        public string DocumentLocation { get; set; }

        [DXDisplayName(typeof(DashboardTypicalDocument), "", "", "Document type")]
        public string DocumentType { get; set; }
    }
}
