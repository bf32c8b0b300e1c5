namespace Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject
{
    /// <summary>
    /// Writes a named setting of a project.
    /// </summary>
    public interface IProjectSettingService
    {
        void SetSetting<T>(IProject project, string name, T value);
    }
}
