/*
 * Library contract listing its modules, I/O stations and I/O unit bases, with owner definition and
 * root library Guids; RootLibraryId has no setter, so SetRootLibraryId is the interface's only way
 * to change it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface ILibrary : IFentavexOid, IFentavexBase, INotifyPropertyChanged, IType, ISequenceNumber, ILinkedOwner
    {
        Guid OwnerDefinitionId { get; }

        Guid RootLibraryId { get; }
        IEnumerable<IModuleBase> Modules { get; }
        IEnumerable<IIoStation> IoStations { get; }
        IEnumerable<IIoUnitBase> IoUnitBases { get; }

        void SetRootLibraryId(Guid rootLibraryId);
    }
}
