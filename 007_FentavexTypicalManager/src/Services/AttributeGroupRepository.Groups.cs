/*
 * Queries attribute groups of the data context's current company standard. Each query runs through
 * the unit of work for a context session, or the repository's own ContextSession when none is
 * given.
 */
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services {
    internal sealed partial class AttributeGroupRepository {
        public XPCollection<AttributeGroup> GetAttributeGroups() => GetAttributeGroups(ContextSession);

        /// <summary>
        /// The collection is bound to that session's unit of work and holds only the current
        /// standard's groups.
        /// </summary>
        public XPCollection<AttributeGroup> GetAttributeGroups(IContextSession session)
            => new XPCollection<AttributeGroup>(serviceContainer.DataService.GetUnitOfWork(session), CriteriaOperator.Parse("CompanyStandard = ?", serviceContainer.DataContext.CompanyStandard));

        public AttributeGroup FindAttributeGroup(string name) => FindAttributeGroup(name, ContextSession);

        /// <summary>
        /// FindObject returns null when no group of this standard has that name.
        /// </summary>
        public AttributeGroup FindAttributeGroup(string name, IContextSession session)
            => serviceContainer.DataService.GetUnitOfWork(session).FindObject<AttributeGroup>(CriteriaOperator.Parse("CompanyStandard = ? And Name = ?", serviceContainer.DataContext.CompanyStandard, name));
    }
}
