/*
 * Declares lookup of attribute groups, as XPO collections or by name. Each has a form without a
 * session and one taking an IContextSession.
 */
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Services;

public interface IAttributeGroupRepository
{
    XPCollection<AttributeGroup> GetAttributeGroups();
    XPCollection<AttributeGroup> GetAttributeGroups(IContextSession session);
    AttributeGroup FindAttributeGroup(string name);
    AttributeGroup FindAttributeGroup(string name, IContextSession session);
}
