namespace Fentavex.TypicalManager.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal sealed partial class ElectricalTemplateTypeLinker
    {
        /// <summary>
        /// The company standard's electrical template types as the given session holds them.
        /// </summary>
        protected override IEnumerable<ITemplateTypeElectrical> GetTemplateTypes(IContextSession session, ICompanyStandard companyStandard)
            => sessionHolder.DataService.GetUnitOfWork(session).GetObjectByKey<CompanyStandard>(((IFentavexOid)companyStandard).Oid).TemplateTypes.OfType<TemplateTypeElectrical>();
    }
}
