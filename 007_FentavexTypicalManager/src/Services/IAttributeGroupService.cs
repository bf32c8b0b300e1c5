using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The attribute groups of the company standard, as a collection the caller may sort and bind.
    /// </summary>
    public interface IAttributeGroupService
    {
        XPCollection<AttributeGroup> CreateQueryList();

        XPCollection<AttributeGroup> CreateQueryList(IContextSession contextSession);
    }
}
