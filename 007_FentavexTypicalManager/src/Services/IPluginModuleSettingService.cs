using System.Collections.Generic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// The plugin module settings: all of them, or the logical and SCADA software ones.
    /// </summary>
    public interface IPluginModuleSettingService
    {
        IEnumerable<IPluginModuleSetting> GetAllPlugins();

        IEnumerable<IPluginModuleSetting> LoadLogicalSoftware();

        IEnumerable<IPluginModuleSetting> LoadScadaSoftware();

        IEnumerable<IPluginModuleSetting> GetByType(Interface.Enum.ModulePermission permission);

        /// <summary>
        /// The settings of the permission, when the user's modules hold it.
        /// </summary>
        IEnumerable<IPluginModuleSetting> GetActivePlugins(Interface.Enum.ModulePermission permission);

        IPluginModuleSetting CreateNew(Interface.Enum.ModulePermission permission);

        IPluginModuleSetting CopyPlugin(IPluginModuleSetting plugin);

        void Delete(IPluginModuleSetting plugin);
    }
}
