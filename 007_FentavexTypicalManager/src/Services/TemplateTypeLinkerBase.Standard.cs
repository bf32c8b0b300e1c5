namespace Fentavex.TypicalManager.Services
{
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal abstract partial class TemplateTypeLinkerBase<T>
    {
        /// <summary>
        /// The company standard as the given session holds it, whose template types the subclasses list.
        /// </summary>
        protected CompanyStandard StandardIn(IContextSession session, ICompanyStandard companyStandard)
            => sessionHolder.DataService.GetUnitOfWork(session).GetObjectByKey<CompanyStandard>(((IFentavexOid)companyStandard).Oid);
    }
}
