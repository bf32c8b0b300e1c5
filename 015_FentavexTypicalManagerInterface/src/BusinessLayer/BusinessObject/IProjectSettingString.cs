/*
 * Narrows a project setting to a read-only string value next to the untyped ValueAsObject.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IProjectSettingString : IProjectSetting
    {
        string Value { get; }
    }
}
