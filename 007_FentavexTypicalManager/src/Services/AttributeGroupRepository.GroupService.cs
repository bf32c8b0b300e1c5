/*
 * Exposes the repository's attribute-group queries as IAttributeGroupService; both return the
 * current standard's groups, the second within the caller's context session.
 */
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Services {
    internal sealed partial class AttributeGroupRepository : IAttributeGroupService {
        public XPCollection<AttributeGroup> CreateQueryList() => GetAttributeGroups();

        public XPCollection<AttributeGroup> CreateQueryList(IContextSession contextSession) => GetAttributeGroups(contextSession);
    }
}
