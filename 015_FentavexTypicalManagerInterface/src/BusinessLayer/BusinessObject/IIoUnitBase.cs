/*
 * Extends IIoModuleLibrary with a position, an address count, an IIoStation reference and a
 * library; IIoStation lists these units through IoUnitBases.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IIoUnitBase : IIoModuleLibrary, ILinkedOwner, ILinked
    {
        int Position { get; }
        int NumberOfAddresses { get; }
        IIoStation IoStation { get; }

        ILibrary Library { get; }
    }
}
