/*
 * Value-changed event arguments for a plugin module setting that pass the new setting to the base
 * class.
 */
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;

namespace Fentavex.TypicalManager.Client.Events
{
    public class PlugInModuleSettingChangedEventArgs : ValueChangedEventArgs<PluginModuleSetting>
    {
        public PlugInModuleSettingChangedEventArgs(PluginModuleSetting newValue)
            : base(newValue)
        {
        }
    }
}
