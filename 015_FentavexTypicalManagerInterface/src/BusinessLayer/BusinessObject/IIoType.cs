/*
 * Read-only I/O type contract: a name, a description, enabled and in-use flags, an owner
 * definition Guid and a company standard, plus related IIoSignalType objects; IIoSignalType
 * exposes the matching IoTypes enumeration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IIoType : IFentavexOid, IFentavexBase, INotifyPropertyChanged, IType, ISequenceNumber, ILinkedOwner
    {
        string Name { get; }
        string Description { get; }
        bool Enabled { get; }
        bool IsInUse { get; }
        Guid OwnerDefinitionId { get; }
        ICompanyStandard CompanyStandard { get; }
        IEnumerable<IIoSignalType> IoSignalTypes { get; }
    }
}
