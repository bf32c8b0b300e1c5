/*
 * A Guid-identified, linked and ordered value of an attribute lookup item that exposes read-only
 * text.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IAttributeLookUpItemValue : IFentavexGuid, ILinked
    {
        string Text { get; }
    }
}
