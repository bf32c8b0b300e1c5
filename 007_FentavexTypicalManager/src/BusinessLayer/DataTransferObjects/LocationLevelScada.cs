using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.DataTransferObjects
{
    /// <summary>
    /// A level of the SCADA location structure, offered to be dragged onto a project where it makes a
    /// location of that level with the manufacturer's plug-in.
    /// </summary>
    public sealed class LocationLevelScada : ILinked
    {
        public LocationLevelScada(LocationLevel level) => Level = level;

        public LocationLevel Level { get; }

        /// <summary>
        /// The plug-in of the manufacturer whose tab the level is dragged from; set before linking.
        /// </summary>
        public IPluginModuleSetting PluginModuleSetting { get; set; }

        public Guid OwnerDefinitionId => Guid.Empty;

        public ILinkedOwner GetOwner() => null;

        public int SequenceNumber => (int)Level;
    }
}
