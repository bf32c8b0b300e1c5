/*
 * Project product entry with reference id, structure code and id, tag code with its descriptions,
 * tag id, external reference id, import time, owning project and product names.
 * DashboardProjectProjectProduct extends it with a product link, and DashboardProduct and
 * DashboardModuleIo point to it.
 */
using DevExpress.Xpo;
using System;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    internal class DashboardProjectProduct
    {
        /// <summary>
        /// RefId is an int that reads zero when unset, while StructureId, TagId and ExternalRefId
        /// are strings.
        /// </summary>
        [DXDisplayName(typeof(DashboardProjectProjectProduct), "", "", "Ref. id")]
        public int RefId { get; set; }

        [DXDisplayName(typeof(DashboardProjectProjectProduct), "", "", "Structure code")]
        public string StructureCode { get; set; }

        [DXDisplayName(typeof(DashboardProjectProjectProduct), "", "", "Sequence number")]
        public int SequenceNumber { get; set; }

        [DXDisplayName(typeof(DashboardProjectProjectProduct), "", "", "Structure id")]
        public string StructureId { get; set; }

        [DXDisplayName(typeof(DashboardProjectProjectProduct), "", "", "Tag code")]
        public string TagCode { get; set; }

        [DXDisplayName(typeof(DashboardProjectProjectProduct), "", "", "Tag code description")]
        public string TagCodeDescription { get; set; }

        [DXDisplayName(typeof(DashboardProjectProjectProduct), "", "", "Tag code description extra")]
        public string TagCodeDescriptionExtra { get; set; }

        /// <summary>
        /// Stored on its own; nothing here builds it from TagCodeDescription and
        /// TagCodeDescriptionExtra, so the code filling the entry keeps the three in step.
        /// </summary>
        [DXDisplayName(typeof(DashboardProjectProjectProduct), "", "", "Full tag code description")]
        public string FullTagCodeDescription { get; set; }

        [DXDisplayName(typeof(DashboardProjectProjectProduct), "", "", "Tag id")]
        public string TagId { get; set; }

        [DXDisplayName(typeof(DashboardProjectProjectProduct), "", "", "External ref id")]
        public string ExternalRefId { get; set; }

        /// <summary>
        /// Nullable, so the import time can be left unset.
        /// </summary>
        [DXDisplayName(typeof(DashboardProjectProjectProduct), "", "", "Import date")]
        public DateTime? ImportDate { get; set; }

        public DashboardProject Project { get; set; }

        [DXDisplayName(typeof(DashboardModuleBase), "", "", "Product name")]
        public string ProductName { get; set; }

        [DXDisplayName(typeof(DashboardModuleBase), "", "", "Product name extra")]
        public string ProductNameExtra { get; set; }
    }
}
