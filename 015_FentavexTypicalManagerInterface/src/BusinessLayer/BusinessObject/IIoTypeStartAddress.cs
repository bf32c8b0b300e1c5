/*
 * Pairs an IIoType with an IIoUnitCpu and a 64-bit StartAddress, also exposing the I/O type's
 * definition Guid; every member is read-only.
 */
using System;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IIoTypeStartAddress :  IFentavexOid, IFentavexBase, INotifyPropertyChanged, IType, ISequenceNumber
    {
        long StartAddress { get; }
        Guid IoTypeDefinitionId { get; }
        IIoUnitCpu IoUnitCpu { get; }
        IIoType IoType { get; }
    }
}
