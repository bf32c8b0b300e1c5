/*
 * Base for business entities whose identity is a GlobalId Guid: a new instance gets a fresh Guid,
 * while one built from an existing IFentavexOid copies its GlobalId, Oid, IsFixed and
 * SequenceNumber. Property setters go through SetPropertyValue, which compares old and new values
 * and raises PropertyChanged only on a real change. Equality, hashing and the == operators rest on
 * GlobalId alone, so two instances with the same Guid count as equal whatever their other values.
 * Oid stays -1 until it is copied from a stored entity, which is what IsNew tests.
 */
#region Using

using System;
using System.Diagnostics.CodeAnalysis;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

#endregion

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.BusinessObjects
{
    public abstract class BusinessEntity : IFentavexOid, IFentavexBase, IEntityBase, System.ComponentModel.INotifyPropertyChanged, IType, ISequenceNumber, IEquatable<BusinessEntity>
    {
        #region Public Properties

        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "<Ausstehend>")]
        public abstract string TypeId { get; }

        [SuppressMessage("Style", "IDE1006:Benennungsstile", Justification = "<Ausstehend>")]
        public abstract string TypeDisp { get; }

        /// <summary>
        /// -1 marks an entity not yet stored; only the copying constructor replaces it, as the
        /// property has no setter.
        /// </summary>
        [SuppressMessage("CodeQuality", "IDE0079:Startwert ist überflüssig.", Justification = "<Ausstehend>")]
        public int Oid { get; } = -1;

        #endregion

        #region Constructors

        protected BusinessEntity()
        {
            GlobalId = Guid.NewGuid();
        }

        /// <summary>
        /// Initialize writes the backing fields directly, so copying raises no PropertyChanged.
        /// </summary>
        protected BusinessEntity(IFentavexOid entity)
        {
            GlobalId = entity.GetGlobalId();
            Oid = entity.Oid;
            Initialize(entity);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// For reference properties that also keep a foreign-key Oid: when the value changes, the
        /// id holder takes the new value's Oid, or -1 when the value is set to null.
        /// </summary>
        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, ref int idPropertyValueHolder, T newValue) where T : IFentavexOid
        {
            var result = SetPropertyValue(propertyName, ref propertyValueHolder, newValue);

            if (result)
            {
                idPropertyValueHolder = propertyValueHolder?.Oid ?? -1;
            }
            return result;
        }

        protected bool SetPropertyValue<T>(string propertyName, ref T propertyValueHolder, T newValue)
        {
            // This resolves to object.Equals, so for BusinessEntity values the GlobalId comparison
            // decides; e.g. setting SequenceNumber from 3 to 3 returns false and raises nothing.
            if (Equals(propertyValueHolder, newValue))
            {
                return false;
            }

            propertyValueHolder = newValue;
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));

            return true;
        }

        #endregion

        #region INotifyPropertyChanged Members

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        #endregion

        #region Private Members
        public Guid GlobalId { get; }

        public bool IsCopied { get; protected set; }

        public bool IsDeleted { get; protected set; }

        private bool fIsFixed;
        public bool IsFixed
        {
            get => fIsFixed;
            internal set => SetPropertyValue(nameof(IsFixed), ref fIsFixed, value);
        }

        private int fSequenceNumber;
        public int SequenceNumber
        {
            get => fSequenceNumber;
            internal set => SetPropertyValue(nameof(SequenceNumber), ref fSequenceNumber, value);
        }
        #endregion

        #region IEntityBase Members

        public bool IsNew
        {
            get { return Oid == -1; }
        }

        #endregion

        #region IFentavexBase Members

        public Guid GetGlobalId()
        {
            return GlobalId;
        }

        public string GetTypeId()
        {
            return TypeId;
        }

        #endregion

        #region IFentavexOid Members

        public object EntityKey
        {
            get { return Oid; }
        }

        #endregion

        #region Private Methods

        private void Initialize(IFentavexOid entity)
        {
            fIsFixed = entity.IsFixed;
            fSequenceNumber = entity.SequenceNumber;
        }

        /// <summary>
        /// Throws InvalidOperationException carrying the text from GetValidationTextOnSave; an
        /// empty or null text means valid, and the base implementation returns empty.
        /// </summary>
        public void ValidateMembers()
        {
            var validationText = GetValidationTextOnSave();
            if (!string.IsNullOrEmpty(validationText))
                throw new InvalidOperationException(validationText);
        }

        public virtual string GetValidationTextOnSave()
        {
            return string.Empty;
        }

        public virtual string ValidateDelete()
        {
            return string.Empty;
        }
        #endregion

        #region IEquatable

        public virtual bool Equals(BusinessEntity other)
        {
            // Only GlobalId is compared, not the runtime type or Oid.
            return other != null && GlobalId == other.GlobalId;
        }

        #endregion

        #region IEquatable

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            var other = obj as BusinessEntity;

            return other != null && Equals(other);
        }

        public override int GetHashCode()
        {
            return GlobalId.GetHashCode();
        }

        public static bool operator ==(BusinessEntity current, BusinessEntity other)
        {
            // The casts keep the null checks from calling this operator again; with a null side,
            // object.Equals returns true only when both are null.
            if ((object)current == null || (object)other == null)
            {
                return Equals(current, other);
            }

            return current.Equals(other);
        }

        public static bool operator !=(BusinessEntity current, BusinessEntity other)
        {
            return !(current == other);
        }

        #endregion

        public void SetChanged(string propertyName)
        {
            throw new NotSupportedException();
        }
    }
}
