/*
 * Holds the report given to the constructor in a read-only field, set once at construction.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    /// <summary />
    internal partial class ReportHolder
    {
        private readonly IReport mReport;

        /// <summary />
        /// <param name="e"></param>
        public ReportHolder(IReport e)
        {
            mReport = e;
        }
    }
}
