/*
 * Attribute row for a product interface that does not derive from DashboardAttributeBase, so it
 * carries its own Name, Selected, SequenceNumber and a single text Value. Source refers to another
 * row of this same type, and Inherit is a plain flag with no logic here tying it to Source.
 */
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardAttributeProductInterface
    {
        [DXDisplayName(typeof(DashboardAttributeProductInterface), "", "", "Product Interface")]
        public DashboardProductInterface ProductInterface { get; set; }
        public bool Inherit { get; set; }
        public string Name { get; set; }
        public bool Selected { get; set; }
        public int SequenceNumber { get; set; }
        public string Value { get; set; }
        public DashboardAttributeProductInterface Source { get; set; }
    }
}
