/*
 * Gives each location updater a get-only plugin module settings service, which can be assigned
 * only in its constructor.
 */
namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.DatabaseUpdaters
{
    public partial class ElectricalLocationUpdater
    {
        private IPluginModuleSettingService PluginModuleSettingService { get; }
    }

    public partial class SoftwareLocationUpdater
    {
        private IPluginModuleSettingService PluginModuleSettingService { get; }
    }
}
