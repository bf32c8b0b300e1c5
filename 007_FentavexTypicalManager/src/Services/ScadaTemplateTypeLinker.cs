/*
 * Plugs SCADA template types into TemplateTypeLinkerBase. The base class handles saving and
 * active-standard lookups. This class only chooses which types of a standard are returned, by
 * calling TypesIn with the concrete TemplateTypeScada type.
 */
namespace Fentavex.TypicalManager.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal sealed class ScadaTemplateTypeLinker : TemplateTypeLinkerBase<ITemplateTypeScada>, IScadaTemplateTypeService, ITemplateTypeManager<ITemplateTypeScada>, ITemplateTypeScadaService
    {
        protected override IEnumerable<ITemplateTypeScada> GetTemplateTypes(IContextSession session, ICompanyStandard companyStandard)
            => TypesIn<TemplateTypeScada>(session, companyStandard);
    }
}
