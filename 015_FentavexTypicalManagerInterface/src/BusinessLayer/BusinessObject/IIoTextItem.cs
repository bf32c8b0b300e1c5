/*
 * Extends ITextItem with default and in-use flags, a root library Guid and a reference to an
 * IIoSymbolic.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IIoTextItem : ITextItem, ILinked, ILinkedOwner
    {
        bool IsDefault { get; }
        bool InUse { get; }
        Guid RootLibraryId { get; }
        IIoSymbolic IoSymbolic { get; }
    }
}
