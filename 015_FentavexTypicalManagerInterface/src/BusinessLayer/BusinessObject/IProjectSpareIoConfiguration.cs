/*
 * Declares one spare IO configuration entry as a pair of IO type and IO signal type.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IProjectSpareIoConfiguration : IFentavexOid, ILinked
    {
        IIoType IoType { get; }
        IIoSignalType IoSignalType { get; }
    }
}
