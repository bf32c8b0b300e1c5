/*
 * Two plain property holders derived from DashboardTypicalBase, one for logical modules and one
 * for SCADA modules. Each holds a module, a location and a template sequence number. DevExpress
 * reads the DXDisplayNameAttribute on each property and shows its last argument as that property's
 * caption.
 */
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using DevExpress.Data.Filtering;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.Xpo.DB;

namespace Fentavex.TypicalManager.BusinessLayer.Dashboards
{
    class DashboardTypicalLogical : DashboardTypicalBase
    {
        public DashboardTypicalLogical() : base()
        {

        }

        /// <summary>
        /// The last argument, "Logical module", is the display caption. The resource arguments are
        /// left empty.
        /// </summary>
        [DXDisplayNameAttribute(typeof(DashboardTypicalLogical), "", "", "Logical module")]
        public DashboardModuleLogical ModuleLogical { get; set; }

        [DXDisplayNameAttribute(typeof(DashboardTypicalLogical), "", "", "Logical location")]
        public DashboardLogicalLocation LogicalLocation { get; set; }

        /// <summary>
        /// Defaults to 0 until it is set.
        /// </summary>
        [DXDisplayNameAttribute(typeof(DashboardTypicalLogical), "", "", "Template sequence number")]
        public int TemplateSequenceNumber { get; set; }
    }

    class DashboardTypicalScada : DashboardTypicalBase
    {
        public DashboardTypicalScada() : base()
        {

        }

        /// <summary>
        /// The caption is "SCADA module". The other properties follow the same pattern as in the
        /// logical class.
        /// </summary>
        [DXDisplayNameAttribute(typeof(DashboardTypicalScada), "", "", "SCADA module")]
        public DashboardModuleScada ModuleScada { get; set; }

        [DXDisplayNameAttribute(typeof(DashboardTypicalScada), "", "", "SCADA location")]
        public DashboardScadaLocation ScadaLocation { get; set; }

        /// <summary>
        /// Defaults to 0 until it is set.
        /// </summary>
        [DXDisplayNameAttribute(typeof(DashboardTypicalScada), "", "", "Template sequence number")]
        public int TemplateSequenceNumber { get; set; }
    }
}
