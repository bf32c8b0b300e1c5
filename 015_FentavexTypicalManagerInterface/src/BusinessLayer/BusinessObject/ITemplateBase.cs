/*
 * Common base for templates, combining module, selectable and attribute-container contracts and
 * adding a read-only integer Oid.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ITemplateBase : IModuleBase, ISelectable, IAttributeContainer
    {
        int Oid { get; }
    }
}
