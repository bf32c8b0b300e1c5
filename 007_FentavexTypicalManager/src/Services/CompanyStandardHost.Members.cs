/*
 * Lists the enabled, non-deleted logical and SCADA templates among the modules of the active
 * company standard.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    public sealed partial class CompanyStandardHost
    {
        /// <summary>
        /// When there is no active company, or the active company isn't a CompanyStandard, the
        /// as-cast gives null and the sequence is empty. Both template lists are then empty.
        /// </summary>
        private IEnumerable<ModuleBase> Modules => (CompanyStandardService.ActiveCompany as CompanyStandard)?.Modules ?? Enumerable.Empty<ModuleBase>();

        /// <summary>
        /// The enabled logical templates of the active company standard.
        /// </summary>
        public IEnumerable<ITemplateLogical> GetLogicalTemplatesFiltered(bool convertIfRequired)
            => Modules.OfType<TemplateLogical>().Where(t => !t.IsDeleted && t.Enabled);

        public IEnumerable<ITemplateScada> GetScadaTemplatesFiltered(bool convertIfRequired)
            => Modules.OfType<TemplateScada>().Where(t => !t.IsDeleted && t.Enabled);
    }
}
