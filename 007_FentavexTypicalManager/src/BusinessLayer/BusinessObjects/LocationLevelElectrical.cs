using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A level of the electrical location structure, offered to be dragged onto a project where it makes a location of that level.
    /// </summary>
    public sealed class LocationLevelElectrical : LocationLevelBase
    {
        public LocationLevelElectrical(LocationLevel level) : base(level)
        {
        }

        /// <summary>
        /// The drawing tool whose tab the level was dragged from.
        /// </summary>
        public IPluginModuleSetting PluginModuleSetting { get; set; }
    }
}
