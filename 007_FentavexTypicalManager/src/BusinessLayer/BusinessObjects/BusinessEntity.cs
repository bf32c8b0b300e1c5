/*
 * Wraps a data entity in a business object whose identity is its GlobalId, taken from the data
 * entity or created once when none is present. Session, IsDeleted and RefreshEntity reach through
 * only when the data entity is a FentavexGuid. Validation calls forward to the data entity and
 * yield nothing without one. Property changes go through NotifyPropertyChanged, which first calls
 * the OnPropertyNotified hook and then the PropertyChanged handlers, kept with a compare-and-swap
 * loop.
 */
using System;
using System.ComponentModel;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using DevExpress.Xpo;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public abstract class BusinessEntity<TDataEntity> : IFentavexGuid, IBusinessEntity<TDataEntity>, IBusinessEntity
        where TDataEntity : IFentavexGuid
    {
        
        /// <summary>
        /// Caches the identity after the first read, so Equals and GetHashCode stay stable even if
        /// DataEntity changes later.
        /// </summary>
        private Guid? fGlobalId;
        private PropertyChangedEventHandler fPropertyChanged;

        protected BusinessEntity()
        {
        }

        protected BusinessEntity(TDataEntity e)
        {
            TDataEntity x = e.EnsureNotNull(nameof(TDataEntity));
            DataEntity = e;
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                var initial = this.fPropertyChanged;
                PropertyChangedEventHandler eventHandler;
                // Retries until no other thread replaced the delegate between the read and the
                // exchange. If two threads add handlers at once, the loser rereads and combines
                // again, so neither handler is lost.
                do
                {
                    eventHandler = initial;
                    PropertyChangedEventHandler combined = (PropertyChangedEventHandler)Delegate.Combine(eventHandler, value);
                    initial = System.Threading.Interlocked.CompareExchange(ref this.fPropertyChanged, combined, eventHandler);
                }
                while (initial != eventHandler);
            }
            remove
            {
                var initial = this.fPropertyChanged;
                PropertyChangedEventHandler eventHandler;
                do
                {
                    eventHandler = initial;
                    // Removal uses the same retry loop, so a concurrent add is not undone by a
                    // stale combined delegate.
                    PropertyChangedEventHandler reduced = (PropertyChangedEventHandler)Delegate.Remove(eventHandler, value);
                    initial = System.Threading.Interlocked.CompareExchange(ref this.fPropertyChanged, reduced, eventHandler);
                }
                while (initial != eventHandler);
            }
        }

        public TDataEntity DataEntity { get; protected set; }

        /// <summary>
        /// Null when the data entity is not a FentavexGuid, which makes Session null and IsDeleted
        /// false.
        /// </summary>
        private FentavexGuid FentavexGuid => DataEntity as FentavexGuid;
                
        public Guid GlobalId
        {
            get
            {
                // Without a data entity a random Guid is made once and kept, so an unsaved wrapper
                // still has a fixed identity.
                if (!fGlobalId.HasValue) fGlobalId = DataEntity?.GlobalId ?? Guid.NewGuid();
                return fGlobalId.Value;
            }
        }
        public Session Session => FentavexGuid?.Session;
        /// <summary>
        /// A wrapper with no data entity counts as new.
        /// </summary>
        public bool IsNew => DataEntity?.IsNew ?? true;
        
        public string TypeId => String.Empty;

        public virtual string TypeDisp => String.Empty;
        bool IFentavexBase.IsNew => IsNew;
        public object EntityKey => GlobalId;
        Guid IEntityBase.GetGlobalId() => ReadGlobalId();
        void IFentavexBase.ValidateMembers() => ValidateEntity();
        string IFentavexBase.GetValidationTextOnSave() => GetSaveValidationText();


        protected string GetSaveValidationText() => GetValidationMessage();
        string IFentavexBase.ValidateDelete() => GetDeleteValidationText();


        protected Guid ReadGlobalId() => GlobalId;

        protected void ValidateEntity()
        {
            var e=DataEntity;
            if (e == null) return;
            e.ValidateMembers();
        }
        protected string GetValidationMessage()
        {
            var e = DataEntity;
            if (e == null) return null;
            return e.GetValidationTextOnSave();
        }
        protected string GetDeleteValidationText()
        {
            var e = DataEntity;
            if (e == null) return null;         
            return e.ValidateDelete();
        }
        /// <summary>
        /// Non-FentavexGuid data entities are never reported as deleted.
        /// </summary>
        public bool IsDeleted => FentavexGuid?.IsDeleted ?? false;
        public void RefreshEntity()
        {
            var e = FentavexGuid;
            if (e == null) return;
            e.Reload();
        }
        public override string ToString()
        {
            return String.Format(@"{0} ({1})", base.ToString(), GlobalId);
        }

        protected void NotifyPropertyChanged(string e)
        {
            NotifyPropertyChanged(e, null, null);
        }

        protected void NotifyPropertyChanged(string e, object x, object y)
        {
            // The hook runs before any subscriber is told, even when there are no subscribers.
            OnPropertyNotified(e, x, y);
            // Copying to a local keeps a concurrent unsubscribe from emptying the delegate between
            // the null check and the call.
            var f = this.fPropertyChanged;
            if (f == null) return;
            f(this, new PropertyChangedEventArgs(e));
        }

        protected virtual void OnPropertyNotified(string e, object x, object y){}

        public override int GetHashCode()
        {
            return GlobalId.GetHashCode();
        }
        /// <summary>
        /// Two wrappers are equal when their GlobalIds match, whatever their other contents, in
        /// line with GetHashCode.
        /// </summary>
        public override bool Equals(object obj)
        {
            var e = obj as BusinessEntity<TDataEntity>;
            if (e == null) return false;
            return IsEqualTo(e);
        }
        protected virtual bool IsEqualTo(BusinessEntity<TDataEntity> e)
        {
            if (e == null) return false;
            return GlobalId == e.GlobalId;
        }

        bool IBusinessEntity.HasDataEntity => HasDataEntity;
        protected bool HasDataEntity
        {
            get
            {
                // For reference types this is a null check; for value types it compares with the
                // type's default value.
                if (Equals(DataEntity, default(TDataEntity))) return false;
                return true;
            }
        }

        public void SetChanged(string propertyName)
        {
            // Always throws; changes are announced through NotifyPropertyChanged instead.
            throw new NotSupportedException();
        }
    }
}
