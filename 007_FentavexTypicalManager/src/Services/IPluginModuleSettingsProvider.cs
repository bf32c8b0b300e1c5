/*
 * Declares a provider of plugin module settings that has a Priority. It gets, finds, merges, saves
 * and resets settings, and it lists them as all, enabled, default or custom sets, or by
 * ModulePermission as settings or as names.
 */
using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services
{
    public interface IPluginModuleSettingsProvider
    {
        void ResetModuleSettings();

        int Priority { get; }

        #region singleton

        /// <summary>
        /// Returns a single setting for a permission. GetModuleSettings below returns all settings
        /// for that permission, and FindModuleSetting also takes a name.
        /// </summary>
        IPluginModuleSetting GetModuleSetting(ModulePermission permission);

        #endregion singleton

        IPluginModuleSetting MergeModuleSetting(IPluginModuleSetting setting);

        void SaveModuleSetting(IPluginModuleSetting setting);

        #region PluginModuleSetting

        System.Collections.Generic.IEnumerable<IPluginModuleSetting> GetAllModuleSettings();

        System.Collections.Generic.IEnumerable<IPluginModuleSetting> GetEnabledModuleSettings();

        System.Collections.Generic.IEnumerable<IPluginModuleSetting> GetDefaultModuleSettings();

        System.Collections.Generic.IEnumerable<IPluginModuleSetting> GetCustomModuleSettings();

        IPluginModuleSetting FindModuleSetting(
            string name,
            ModulePermission permission);

        IEnumerable<string>
        GetModuleSettingNames(ModulePermission permission);

        IEnumerable<IPluginModuleSetting>
        GetModuleSettings(ModulePermission permission);

        #endregion PluginModuleSetting
    }
}
