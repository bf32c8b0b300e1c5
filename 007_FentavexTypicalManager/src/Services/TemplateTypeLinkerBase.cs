/*
 * Derived classes define how template types are read for a session and a standard. The interface
 * members and GetAllTemplateTypes all route to that one method, either with a standard the caller
 * picks or with the repository's active company. SaveTemplateType links a type to the active
 * company in the same way that templates are copied.
 */
namespace Fentavex.TypicalManager.Services
{
    using System.Collections.Generic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
    using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

    internal abstract partial class TemplateTypeLinkerBase<T> : TypicalServiceBase, ITemplateTypeManager<T> where T : ITemplateTypeBase
    {
        /// <summary>
        /// Every read path in this class ends here, so an override decides what all callers see.
        /// </summary>
        protected abstract IEnumerable<T> GetTemplateTypes(IContextSession session, ICompanyStandard companyStandard);

        T ITemplateTypeManager<T>.SaveTemplateType(T templateType)
        {
            // Both casts throw InvalidCastException unless the type implements ILinked and the
            // active company implements ILinkedOwner. The linked result must also be a T.
            return (T)serviceContainer.Linker.Link((ILinkedOwner)serviceContainer.CompanyStandardRepository.ActiveCompany, (ILinked)templateType);
        }

        IEnumerable<T> ITemplateTypeManager<T>.GetTemplateTypes(IContextSession session)
        {
            // The active company is read at each call, so switching it between calls changes what
            // the next call returns.
            return GetTemplateTypes(session, serviceContainer.CompanyStandardRepository.ActiveCompany);
        }

        IEnumerable<T> ITemplateTypeManager<T>.GetTemplateTypes(IContextSession session, ICompanyStandard companyStandard)
        {
            return GetTemplateTypes(session, companyStandard);
        }

        /// <summary>
        /// All template types of this kind in the active company standard.
        /// </summary>
        public IEnumerable<T> GetAllTemplateTypes(IContextSession contextSession)
        {
            return GetTemplateTypes(contextSession, serviceContainer.CompanyStandardRepository.ActiveCompany);
        }
    }
}
