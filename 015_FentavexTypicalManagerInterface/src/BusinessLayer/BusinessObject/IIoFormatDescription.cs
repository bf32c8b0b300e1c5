/*
 * Describes an I/O format entry through getters only: a code, its IoDataType, an owner definition
 * Guid, and references to an IIoFormat, an IIoType and an IIoFormatConfig.
 */
using System;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IIoFormatDescription : IFentavexOid, IFentavexBase, INotifyPropertyChanged, IType, ISequenceNumber
    {
        string Code { get; }
        IoDataType IoDataType { get; }
        Guid OwnerDefinitionId { get; }
        IIoFormat IoFormat { get; }
        IIoType IoType { get; }
        IIoFormatConfig IoFormatConfig { get; }
    }
}
