using System;
using System.ComponentModel;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// A level of a location structure, offered to be dragged onto a project where it makes a location of that level.
    /// The level grids drag their rows as records (IFentavexBase), as every grid does; a level is never stored.
    /// </summary>
    public abstract class LocationLevelBase : DataTransferObjects.LocationLevelDto, ILinked, IFentavexBase
    {
        protected LocationLevelBase(LocationLevel level) => Level = level;

        public override LocationLevel Level { get; }

        public Guid OwnerDefinitionId => Guid.Empty;

        public ILinkedOwner GetOwner() => null;

        public int SequenceNumber => (int)Level;

        public object EntityKey => Level;

        public Guid GetGlobalId() => Guid.Empty;

        public event PropertyChangedEventHandler PropertyChanged { add { } remove { } }

        public string TypeDisp => Level.ToString();

        public string TypeId => GetType().Name;

        public bool IsNew => true;

        public void ValidateMembers() { }

        public string GetValidationTextOnSave() => null;

        public string ValidateDelete() => null;

        public void SetChanged(string propertyName) { }
    }
}
