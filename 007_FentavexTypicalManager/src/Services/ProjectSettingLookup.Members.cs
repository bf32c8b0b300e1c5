using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal sealed partial class ProjectSettingLookup
    {
        /// <summary>
        /// Sets the project's property of that name, through its setter so the change is tracked.
        /// </summary>
        public void SetProjectProperty<T0>(IProject project, string name, T0 value) => project.GetType().GetProperty(name).SetValue(project, value);
    }
}
