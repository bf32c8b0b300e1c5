/*
 * Declares a named project setting whose value is exposed untyped, as an object.
 */
namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    public interface IProjectSetting
    {
        string Name { get; set; }
        IProject Project { get; }
        object ValueAsObject { get; set; }
    }
}
