namespace Fentavex.TypicalManager.Services
{
    using System.Collections.Generic;
    using System.Linq;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal sealed partial class LogicalTemplateTypeLinker
    {
        /// <summary>
        /// The company standard's logical template types as the given session holds them.
        /// </summary>
        protected override IEnumerable<ITemplateTypeLogical> GetTemplateTypes(IContextSession session, ICompanyStandard companyStandard)
            => sessionHolder.DataService.GetUnitOfWork(session).GetObjectByKey<CompanyStandard>(((IFentavexOid)companyStandard).Oid).TemplateTypes.OfType<TemplateTypeLogical>();
    }
}
