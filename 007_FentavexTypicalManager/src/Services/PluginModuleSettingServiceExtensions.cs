using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The plugin module setting of one manufacturer (the setting's name) for one module permission.
    /// </summary>
    public static class PluginModuleSettingServiceExtensions
    {
        public static IPluginModuleSetting Get(this IPluginModuleSettingService service, string manufacturer, ModulePermission permission)
            => service.GetByType(permission).FirstOrDefault(setting => setting.Name == manufacturer);
    }
}
