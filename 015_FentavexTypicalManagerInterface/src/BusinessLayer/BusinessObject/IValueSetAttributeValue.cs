/*
 * Attribute value inside a value set attribute, with a manufacturer group, a manufacturer, a
 * definition Guid and a flag telling whether it belongs to a key attribute.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IValueSetAttributeValue : IAttributeValue, IAttributeRelatable
    {
        IManufacturerGroup ManufacturerGroup { get; }
        IManufacturer Manufacturer { get; }
        IValueSetAttribute ValueSetAttribute { get; }
        System.Guid DefinitionId { get; }
        bool IsValueSetKeyAttribute { get; }
    }
}
