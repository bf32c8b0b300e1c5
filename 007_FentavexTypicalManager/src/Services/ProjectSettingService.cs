using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Sets a project's setting of that name, adding it (a bool or a text setting) when the project has none yet.
    /// </summary>
    internal sealed class ProjectSettingService : IProjectSettingService
    {
        public void SetSetting<T>(IProject project, string name, T value)
        {
            var owner = (Project)project;
            ProjectSetting setting = owner.ProjectSettings.FirstOrDefault(e => e.Name == name);
            if (setting == null)
            {
                setting = typeof(T) == typeof(bool) ? (ProjectSetting)new ProjectSettingBool(owner.Session) : new ProjectSettingString(owner.Session);
                setting.Name = name;
                owner.ProjectSettings.Add(setting);
            }
            setting.ValueAsObject = value;
        }
    }
}
