/*
 * A text item that belongs to a lookup list by Guid. It is linked to an owner and can also own
 * linked items itself.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IAttributeLookUpTextItem : ITextItem, ILinked, ILinkedOwner
    {
        Guid LookUpListId { get; }
    }
}
