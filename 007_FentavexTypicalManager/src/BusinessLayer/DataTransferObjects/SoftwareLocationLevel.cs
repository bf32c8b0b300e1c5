using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects
{
    /// <summary>
    /// A level of a software location structure; it makes its location with the manufacturer's plug-in.
    /// </summary>
    public abstract class SoftwareLocationLevel : LocationLevelBase
    {
        protected SoftwareLocationLevel(LocationLevel level) : base(level)
        {
        }

        /// <summary>
        /// The plug-in of the manufacturer whose tab the level is dragged from; set before linking.
        /// </summary>
        public IPluginModuleSetting PluginModuleSetting { get; set; }
    }
}
