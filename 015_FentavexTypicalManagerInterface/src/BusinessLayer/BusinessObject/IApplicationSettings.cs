/*
 * A stored setting whose key is an ApplicationSettingKey value and whose value is read-only text.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IApplicationSettings : IFentavexOid
    {
        ApplicationSettingKey Key { get; }
        string Value { get; }
    }
}
