/*
 * Maps the IPluginModuleSetting calls onto the provider's own module-setting queries over the
 * session unit of work, filtering by ModulePermission. It also creates, copies and removes
 * PluginModuleSetting entities; nothing here commits.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services;

/// <summary>
/// The same plugin module settings under the names IPluginModuleSettingService callers use.
/// </summary>
internal partial class ModulePermissionProvider : IPluginModuleSettingService
{
    public IEnumerable<IPluginModuleSetting> GetAllPlugins() => GetAllModuleSettings();

    public IEnumerable<IPluginModuleSetting> LoadLogicalSoftware() => GetModuleSettings(ModulePermission.Logical_plc_dcs);

    public IEnumerable<IPluginModuleSetting> LoadScadaSoftware() => GetModuleSettings(ModulePermission.SCADA);

    public IEnumerable<IPluginModuleSetting> GetByType(ModulePermission permission) => GetModuleSettings(permission);

    /// <summary>
    /// Unlike GetByType, this keeps only settings whose permission the current user holds, then
    /// narrows them to the requested permission.
    /// </summary>
    public IEnumerable<IPluginModuleSetting> GetActivePlugins(ModulePermission permission) => GetEnabledModuleSettings().Where(s => s.ModulePermission == permission);

    /// <summary>
    /// The new setting lives in the session unit of work with an empty name and stays uncommitted
    /// until SaveModuleSetting.
    /// </summary>
    public IPluginModuleSetting CreateNew(ModulePermission permission) => new PluginModuleSetting(SessionUnitOfWork) { Name = string.Empty, ModulePermission = permission };

    /// <summary>
    /// Both casts throw InvalidCastException for any IPluginModuleSetting that is not a
    /// PluginModuleSetting.
    /// </summary>
    public IPluginModuleSetting CopyPlugin(IPluginModuleSetting plugin) => (IPluginModuleSetting)((PluginModuleSetting)plugin).Copy();

    public void Delete(IPluginModuleSetting plugin) => ((PluginModuleSetting)plugin).Remove();
}
