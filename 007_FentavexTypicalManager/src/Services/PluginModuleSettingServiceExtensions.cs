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

        /// <summary>
        /// The names of the variables of the template typicals of the permission's plug-ins, which a file expression may use.
        /// </summary>
        public static System.Collections.Generic.IEnumerable<string> GetVariablesFromExpression(this IPluginModuleSettingService service, ModulePermission permission)
            => service.GetByType(permission).OfType<BusinessLayer.BusinessObjects.PluginModuleSetting>().SelectMany(s => s.TypicalsPlugin)
                .Where(t => t.IsTemplate).SelectMany(t => t.TypicalVariables).Select(v => v.Name).Distinct();

        /// <summary>
        /// The messages of the setting's tag checks, empty when its tags let typicals be read in.
        /// </summary>
        public static string GetPluginImportFunctionResult(this IPluginModuleSetting plugin)
            => string.Join(System.Environment.NewLine, new[] { nameof(plugin.CadFieldBeginTag), nameof(plugin.CadFieldEndTag), nameof(plugin.InsertPointBeginTag),
                    nameof(plugin.InsertPointEndTag), nameof(plugin.SectionStartBeginTag), nameof(plugin.SectionStartEndTag) }
                .Select(p => ((BusinessLayer.BusinessObjects.PluginModuleSetting)plugin).GetValidation(p)?.Message).Where(m => !string.IsNullOrEmpty(m)));
    }
}
