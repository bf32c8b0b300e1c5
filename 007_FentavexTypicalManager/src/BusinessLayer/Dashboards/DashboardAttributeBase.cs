/*
 * Holds the attribute fields shared by the dashboard attribute rows; each subclass adds one
 * reference to the object that owns the attribute. All members are plain auto-properties with no
 * validation, so the code that fills a row must keep related values such as the text and numeric
 * forms in step. DXDisplayName supplies multi-word captions for properties whose names would read
 * poorly as headings.
 */
using DevExpress.Xpo;
using System;
using System.ComponentModel;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardAttributeBase
    {
        public bool Selected { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string AttributeGroup { get; set; }
        public string Expression { get; set; }
        public string Type { get; set; }

        [DXDisplayName(typeof(DashboardAttributeBase), "", "", "Value as text")]
        public string ValueAsText { get; set; }

        [DXDisplayName(typeof(DashboardAttributeBase), "", "", "Value as numeric")]
        public double? ValueAsNumeric { get; set; }

        [DXDisplayName(typeof(DashboardAttributeBase), "", "", "Original value")]
        public string OriginalValue { get; set; }
        public string Variable { get; set; }

        [DXDisplayName(typeof(DashboardAttributeBase), "", "", "Sequence number")]
        public int SequenceNumber { get; set; }

        [DXDisplayName(typeof(DashboardAttributeBase), "", "", "Has relation")]
        public bool HasRelation { get; set; }

        [DXDisplayName(typeof(DashboardAttributeBase), "", "", "Relation Id")]
        public int? RelationId { get; set; }

        [DXDisplayName(typeof(DashboardAttributeBase), "", "", "Read only")]
        public bool ReadOnly { get; set; }
    }
}
