/*
 * Declares a panel definition tied to one company standard. Its base contracts add identity,
 * links, attributes and immutable allowed values.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IPanelDefinition : IFentavexOid, ILinked, ILinkedOwner, IAttributeContainer, IImmutableAllowedValuesOwner
    {
        ICompanyStandard CompanyStandard { get; }
    }
}
