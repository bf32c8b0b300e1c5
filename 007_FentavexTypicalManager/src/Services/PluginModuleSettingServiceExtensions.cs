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

        /// <summary>
        /// The drawing tools of the permission that import the given kind; each drawing tool imports typicals.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<IPluginModuleSetting> GetPluginImporterByCategory(this IPluginModuleSettingService service, ModuleCategory category, ModulePermission permission)
            => category == ModuleCategory.Typicals ? service.GetByType(permission) : Enumerable.Empty<IPluginModuleSetting>();
    }
}
