using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A level of the electrical location structure, offered to be dragged onto a project where it makes a location of that level.
    /// </summary>
    public sealed class LocationLevelElectrical : ILinked
    {
        public LocationLevelElectrical(LocationLevel level) => Level = level;

        public LocationLevel Level { get; }

        public Guid OwnerDefinitionId => Guid.Empty;

        public ILinkedOwner GetOwner() => null;

        public int SequenceNumber => (int)Level;
    }
}
