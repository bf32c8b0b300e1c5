/*
 * Lists which plugins each module permission covers. ModulePermissions is expression-bodied, so
 * every read builds a fresh list of fourteen entries. Callers may change their copy without
 * affecting anyone else. There are four ViewAllActions entries created as fixed, five ViewReadOnly
 * entries and five ViewOnly entries created as not fixed. The same five plugin messages reappear
 * under ViewOnly in a different order.
 */
#region

using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;

#endregion
namespace Fentavex.TypicalManager.Services;

/// <summary>
/// Gives the possibility to see which resources can be used by Typical Manager.
/// User is able to create modules which will contain only selected plugins.
/// </summary>
internal partial class ModulePermissionProvider : TypicalServiceBase, IPluginModuleSettingsProvider
{
    /// <summary>
    /// Contains all Plugins which can be added to a module.
    /// </summary>
    internal static List<ModulePermissionEntry> ModulePermissions => new List<ModulePermissionEntry>(){
        new ModulePermissionEntry(ModulePermission.ViewAllActions,ResourceStrings.GetMessage(6994)),
        new ModulePermissionEntry(ModulePermission.ViewAllActions, ResourceStrings.GetMessage(7031)),
        new ModulePermissionEntry(ModulePermission.ViewAllActions, ResourceStrings.GetMessage(23957)),
        new ModulePermissionEntry(ModulePermission.ViewAllActions, ResourceStrings.GetMessage(23972)),
        new ModulePermissionEntry(ModulePermission.ViewReadOnly, ResourceStrings.GetMessage(24001), false),
        new ModulePermissionEntry(ModulePermission.ViewReadOnly, ResourceStrings.GetMessage(24016), false),
        new ModulePermissionEntry(ModulePermission.ViewReadOnly, ResourceStrings.GetMessage(24053), false),
        new ModulePermissionEntry(ModulePermission.ViewReadOnly, ResourceStrings.GetMessage(24068), false),
        new ModulePermissionEntry(ModulePermission.ViewReadOnly, ResourceStrings.GetMessage(24085), false),
        new ModulePermissionEntry(ModulePermission.ViewOnly, ResourceStrings.GetMessage(24001), false),
        new ModulePermissionEntry(ModulePermission.ViewOnly, ResourceStrings.GetMessage(24016), false),
        new ModulePermissionEntry(ModulePermission.ViewOnly, ResourceStrings.GetMessage(24053), false),
        new ModulePermissionEntry(ModulePermission.ViewOnly, ResourceStrings.GetMessage(24085), false),
        new ModulePermissionEntry(ModulePermission.ViewOnly, ResourceStrings.GetMessage(24068), false)
    };

    public ModulePermissionProvider() { }

    /// <summary>
    /// Builds the whole list just to count it, and the count is always 14.
    /// </summary>
    public int ModulePermissionCount => ModulePermissions.Count;

    /// <summary>
    /// Holds information about tab permission and its ApplicationPlugins.
    /// </summary>
    internal class ModulePermissionEntry
    {
        /// <summary>
        /// The two-argument form marks the entry as fixed, which only the ViewAllActions entries
        /// use.
        /// </summary>
        internal ModulePermissionEntry(ModulePermission modulePermission,string pluginName) : this(modulePermission,pluginName,true)
        {
        }

        internal ModulePermissionEntry(ModulePermission modulePermission,string pluginName, bool isFixed)
        {
            this.ModulePermission = modulePermission;
            this.PluginName = pluginName;
            this.IsFixed = isFixed;
        }

        /// <summary>
        /// Private setters make an entry read-only after construction from outside the class.
        /// </summary>
        internal ModulePermission ModulePermission { get; private set; }

        internal string PluginName { get; private set; }

        internal bool IsFixed { get; private set; }
    }
}
