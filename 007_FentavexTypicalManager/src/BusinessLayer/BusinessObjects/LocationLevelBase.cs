using System;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A level of a location structure, offered to be dragged onto a project where it makes a location of that level.
    /// </summary>
    public abstract class LocationLevelBase : DataTransferObjects.LocationLevelDto, ILinked
    {
        protected LocationLevelBase(LocationLevel level) => Level = level;

        public override LocationLevel Level { get; }

        public Guid OwnerDefinitionId => Guid.Empty;

        public ILinkedOwner GetOwner() => null;

        public int SequenceNumber => (int)Level;
    }
}
