/*
 * One attribute entry in a value set config: its config type, the attribute and manufacturer group
 * it refers to, a key flag, the attribute name and an owner definition Guid.
 */
using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IValueSetConfigAttribute : IFentavexOid
    {
        Guid OwnerDefinitionId { get; }
        ValueSetConfigType ConfigType { get; }
        IValueSetConfig ValueSetConfig { get; }
        Attribute.IAttributeBase Attribute { get; }
        IManufacturerGroup ManufacturerGroup { get; }
        bool IsKey { get; }
        string AttributeName { get; }
    }
}
