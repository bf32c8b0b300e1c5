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
            => serviceContainer.DataService.GetUnitOfWork(session).GetObjectByKey<CompanyStandard>(((IFentavexOid)companyStandard).Oid);

        /// <summary>
        /// The standard's template types of the class, as a collection a grid adds new ones of that class to.
        /// </summary>
        protected DevExpress.Xpo.XPCollection<TType> TypesIn<TType>(IContextSession session, ICompanyStandard companyStandard) where TType : TemplateTypeBase
        {
            var standard = StandardIn(session, companyStandard);
            return new DevExpress.Xpo.XPCollection<TType>(standard.Session, System.Linq.Enumerable.OfType<TType>(standard.TemplateTypes));
        }
    }
}
