/*
 * Holds a typical variable that exists only in memory, built from a name alone, with no persisted
 * row behind it. Its Oid and SequenceNumber stay at -1 and each instance gets a fresh GlobalId,
 * which also serves as its entity key. Only Default, SufFix and Type can be set after
 * construction. Members that belong to persistence, validation or change tracking throw
 * NotSupportedException, including subscribing to PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Data;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    internal class RunTimeTypicalVariable : ITypicalVariable
    {
        #region Properties
        /// <summary>
        /// Has no setter and is never assigned, so it is always false.
        /// </summary>
        public bool IsFixed { get; }
        public int Oid { get; } = -1;
        /// <summary>
        /// A new Guid per instance, so two variables with the same name still have different ids.
        /// </summary>
        public Guid GlobalId { get; } = Guid.NewGuid();
        public string Name { get; }
        public string Default { get; set; }
        public int SequenceNumber { get; } = -1;
        public string SufFix { get; set; }
        public VariableTypes Type { get; set; }
        #endregion

        #region IType
        public string TypeId { get; } = ResourceStrings.GetMessage(102795);
        /// <summary>
        /// Never assigned, so it keeps its default of null.
        /// </summary>
        ITypicalBase ITypicalVariable.TypicalBase { get; }
        object IEntityBase.EntityKey => GlobalId;

        event PropertyChangedEventHandler INotifyPropertyChanged.PropertyChanged
        {
            // Adding or removing a handler throws, so this object cannot be bound to anything that
            // listens for property changes.
            add => throw new NotSupportedException();
            remove => throw new NotSupportedException();
        }

        Guid IEntityBase.GetGlobalId()
        {
            return GlobalId;
        }

        string IType.TypeDisp => throw new NotSupportedException();
        #endregion

        internal RunTimeTypicalVariable(string name)
        {
            Name = name;
        }

        bool IFentavexBase.IsNew => throw new NotSupportedException();

        void IFentavexBase.ValidateMembers()
        {
            throw new NotSupportedException();
        }

        string IFentavexBase.GetValidationTextOnSave()
        {
            throw new NotSupportedException();
        }

        string IFentavexBase.ValidateDelete()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Change marking and resequencing are not supported; SequenceNumber stays -1.
        /// </summary>
        public void SetChanged(string propertyName)
        {
            throw new NotSupportedException();
        }

        public void SetSequenceNumber(int sequenceNumber)
        {
            throw new NotSupportedException();
        }
    }
}
