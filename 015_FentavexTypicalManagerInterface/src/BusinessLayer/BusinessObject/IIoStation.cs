/*
 * Specializes IIoModuleLibrary with a remote flag, total and free slot counts, a position, library
 * and panel references and an IIoUnitBase collection; IIoUnitBase links back to a station through
 * IoStation.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IIoStation : IIoModuleLibrary , ILinkedOwner, ILinked
    {
        bool IsRemoteIo { get; }
        int NumberOfSlots { get; }
        int NumberOfFreeSlots { get; }
        int Position { get; }
        ILibrary Library { get; }
        IPanel Panel { get; }

        IEnumerable<IIoUnitBase> IoUnitBases { get; }
    }
}
