/*
 * Plugs electrical template types into TemplateTypeLinkerBase. The base class handles saving and
 * active-standard lookups. This class only chooses which types of a company standard are returned,
 * by calling TypesIn with the concrete TemplateTypeElectrical type.
 */
namespace Fentavex.TypicalManager.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal sealed class ElectricalTemplateTypeLinker : TemplateTypeLinkerBase<ITemplateTypeElectrical>, LocationService, ITemplateTypeManager<ITemplateTypeElectrical>, ITemplateTypeElectricalService
    {
        protected override IEnumerable<ITemplateTypeElectrical> GetTemplateTypes(IContextSession session, ICompanyStandard companyStandard)
            => TypesIn<TemplateTypeElectrical>(session, companyStandard);
    }
}
