/*
 * Base of every persistent business object, built on XPO's XPCustomObject. It stamps the type id
 * on save, tracks which properties changed since loading or the last save, and turns delete and
 * save validation messages into FunctionalException. It also drives the transfer used for copying:
 * the transfer constructor registers the source/copy pair and calls TransferFields, and
 * ITransferable.DoResolveTransferredItems later runs ResolveReferences and then AfterTransfer.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Xpo.Metadata;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities
{
    /// <summary>
    /// Root of every persistent business object: type id, validation, delete rules and the copy/derive transfer.
    /// </summary>
    public abstract partial class FentavexBase : XPCustomObject, IFentavexBase, ITransferable
    {
        [Persistent("TypeId")]
        private string fTypeId;

        /// <summary>
        /// Holds the names of changed properties. It is null until the first change and reset to
        /// null on save, and IsChanged reads null as false.
        /// </summary>
        private HashSet<string> fChangedNames;

        protected FentavexBase(Session session) : base(session) { }

        protected FentavexBase(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session)
        {
            // Without transferInfo, the object counts as not copied and nothing is registered.
            IsCopied = transferInfo?.IsCopying ?? false;
            transferInfo?.Register(source, this);
            // This is a virtual call from the constructor: subclass overrides run before the
            // subclass constructor body, so they may only rely on the source and the fields they
            // write.
            TransferFields(source, this, transferInfo);
        }

        public virtual string TypeDisp => GetType().Name;

        public virtual string TypeId => GetType().Name;

        public bool IsNew => Session.IsNewObject(this);

        public IDataLayer DataLayer => Session.DataLayer;

        /// <summary>Made as a copy of another object in this session.</summary>
        [NonPersistent]
        public bool IsCopied { get; private set; }

        public abstract object EntityKey { get; }

        public abstract System.Guid GetGlobalId();

        public virtual List<string> ConfigurationProperties => new List<string>();

        public virtual string GetValidationTextOnSave() => string.Empty;

        public virtual string ValidateDelete() => string.Empty;

        public virtual void ValidateMembers()
        {
            var text = GetValidationTextOnSave();
            if (!string.IsNullOrEmpty(text)) throw new FunctionalException(text);
        }

        public void SetChanged(string propertyName) => OnChanged(propertyName);

        /// <summary>Whether a property changed since the object was loaded or last saved.</summary>
        public bool IsChanged => fChangedNames?.Count > 0;

        /// <summary>
        /// Names that are not members of the class, such as an arbitrary name passed to SetChanged,
        /// are dropped.
        /// </summary>
        public IEnumerable<XPMemberInfo> ChangedMembers
            => fChangedNames?.Select(n => ClassInfo.FindMember(n)).Where(m => m != null) ?? Enumerable.Empty<XPMemberInfo>();

        protected override void OnChanged(string propertyName, object oldValue, object newValue)
        {
            base.OnChanged(propertyName, oldValue, newValue);
            // Changes raised while XPO is loading the object are ignored, so a freshly loaded
            // object reports IsChanged false.
            if (!IsLoading) (fChangedNames ??= new HashSet<string>()).Add(propertyName);
        }

        protected override void OnSaved()
        {
            base.OnSaved();
            fChangedNames = null;
        }

        /// <summary>Deletes the object when its delete rule allows it.</summary>
        protected void PerformDelete()
        {
            var message = ValidateDelete();
            if (!string.IsNullOrEmpty(message)) throw new FunctionalException(message);
            Delete();
        }

        protected override void OnSaving()
        {
            base.OnSaving();
            // The type id is stamped on every save, so the column holds the current TypeId
            // override, for example USER for a User. A deleted object keeps whatever was stored
            // before.
            if (!IsDeleted) fTypeId = TypeId;
        }

        public override void Reload()
        {
            base.Reload();
            // This runs after XPO has reloaded the fields, so subclasses drop values computed from
            // the old state.
            ResetCachedState();
        }

        /// <summary>Drops what a subclass keeps computed from its persistent state.</summary>
        protected virtual void ResetCachedState() { }

        protected virtual void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo) { }

        protected virtual void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo) { }

        protected virtual void AfterTransfer(IFentavexBase source, ITransferInfo transferInfo) { }

        void ITransferable.DoResolveTransferredItems(IFentavexBase source, ITransferInfo transferInfo)
        {
            ResolveReferences(source, transferInfo);
            // AfterTransfer runs after ResolveReferences, so it sees the resolved references.
            AfterTransfer(source, transferInfo);
        }
    }
}
