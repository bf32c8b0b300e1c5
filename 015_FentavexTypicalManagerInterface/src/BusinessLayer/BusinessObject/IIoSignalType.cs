/*
 * Read-only contract for an I/O signal type: a name, a description, an owner definition Guid, an
 * in-use flag and a company standard, plus enumerations of related IIoType, IModuleIoSignalType
 * and IProjectSpareIoConfiguration objects. IIoType exposes the reverse enumeration of
 * IIoSignalType.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IIoSignalType  : IFentavexOid, IFentavexBase, INotifyPropertyChanged, IType, ISequenceNumber, ILinkedOwner
    {
        string Name { get; }
        string Description { get; }
        Guid OwnerDefinitionId { get; }
        bool InUse { get; }
        ICompanyStandard CompanyStandard { get; }
        IEnumerable<IIoType> IoTypes { get; }
        IEnumerable<IModuleIoSignalType> ModuleIoSignalTypes { get; }
        IEnumerable<IProjectSpareIoConfiguration> ProjectSpareIoConfigurations { get; }
    }
}
