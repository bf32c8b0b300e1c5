/*
 * Exposes, through getters only, the data of an I/O format config element: a literal value, a
 * range maximum, a length, an IoFormatConfigType, an owner definition Guid and a linked
 * IIoFormatConfig.
 */
using System;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IIoFormatConfigElement : IFentavexOid, IFentavexBase, INotifyPropertyChanged, IType, ISequenceNumber
    {
        string LiteralValue { get; }
        int RangeMax { get; }
        int Length { get; }
        IoFormatConfigType ConfigType { get; }
        Guid OwnerDefinitionId { get; }
        IIoFormatConfig IoFormatConfig { get; }
    }
}
