/*
 * Reads and keeps plugin module settings stored in the session unit of work. Every query starts
 * from a fresh XPCollection of all settings and filters it in memory by permission, name, the
 * user's rights or the fixed entries of ModulePermissions. Saving commits the unit of work the
 * entity belongs to.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Services;

internal partial class ModulePermissionProvider
{
    public int Priority => ModulePermissionCount;

    public void ResetModuleSettings()
    {
        // Reload reads each stored setting again from the data store, discarding its unsaved
        // changes in this session.
        foreach (var setting in GetAllModuleSettings())
            SessionUnitOfWork.Reload(setting);
    }

    public IPluginModuleSetting GetModuleSetting(ModulePermission permission) => GetModuleSettings(permission).FirstOrDefault();

    /// <summary>
    /// Returns the stored setting with the same name and permission when one exists, else the given
    /// setting itself; a null setting stays null.
    /// </summary>
    public IPluginModuleSetting MergeModuleSetting(IPluginModuleSetting setting)
        => setting == null ? null : FindModuleSetting(setting.Name, setting.ModulePermission) ?? setting;

    public void SaveModuleSetting(IPluginModuleSetting setting)
    {
        // Only PluginModuleSetting entities are saved; other implementations are ignored. The
        // entity's session is passed to CommitAll as a UnitOfWork, so the whole unit of work is
        // handed over, not just this setting.
        if (setting is PluginModuleSetting entity)
            serviceContainer.DataService.CommitAll(entity.Session as UnitOfWork);
    }

    /// <summary>
    /// A null criteria loads every setting, and the collection is new on each call, so later
    /// filters see no cached result.
    /// </summary>
    public IEnumerable<IPluginModuleSetting> GetAllModuleSettings()
        => new XPCollection<PluginModuleSetting>(SessionUnitOfWork, (CriteriaOperator)null);

    public IEnumerable<IPluginModuleSetting> GetEnabledModuleSettings()
        => GetAllModuleSettings().Where(s => serviceContainer.CurrentUserContext.HasModulePermission(s.ModulePermission));

    public IEnumerable<IPluginModuleSetting> GetDefaultModuleSettings()
        => GetAllModuleSettings().Where(IsFixed);

    public IEnumerable<IPluginModuleSetting> GetCustomModuleSettings()
        => GetAllModuleSettings().Where(s => !IsFixed(s));

    /// <summary>
    /// The name must match exactly and case-sensitively; when names repeat, the first match wins.
    /// </summary>
    public IPluginModuleSetting FindModuleSetting(string name, ModulePermission permission)
        => GetModuleSettings(permission).FirstOrDefault(s => s.Name == name);

    public IEnumerable<string> GetModuleSettingNames(ModulePermission permission) => GetModuleSettings(permission).Select(s => s.Name);

    public IEnumerable<IPluginModuleSetting> GetModuleSettings(ModulePermission permission)
        => GetAllModuleSettings().Where(s => s.ModulePermission == permission);

    /// <summary>
    /// A setting is fixed when ModulePermissions lists it as fixed with the same permission and
    /// plugin name; every other stored setting counts as custom.
    /// </summary>
    private static bool IsFixed(IPluginModuleSetting setting)
        => ModulePermissions.Any(e => e.IsFixed && e.ModulePermission == setting.ModulePermission && e.PluginName == setting.Name);
}
