using System;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities
{
    /// <summary>
    /// Persistent entity keyed by its global id; a new one may be given its id by the caller.
    /// </summary>
    public abstract class FentavexGuid : FentavexBase, IFentavexGuid
    {
        [ThreadStatic]
        private static Guid? tNextId;

        [Key, Persistent("GlobalId")]
        private Guid fGlobalId = TakeId();

        protected FentavexGuid(Session session) : base(session) { }

        protected FentavexGuid(Session session, Guid id) : base(WithId(session, id)) { }

        protected FentavexGuid(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fGlobalId")]
        public Guid GlobalId => fGlobalId;

        public override object EntityKey => GlobalId;

        public override Guid GetGlobalId() => GlobalId;

        // The key must be known before the session registers the new object, so it goes through the field initializer.
        private static Session WithId(Session session, Guid id)
        {
            tNextId = id;
            return session;
        }

        private static Guid TakeId()
        {
            var id = tNextId ?? Guid.NewGuid();
            tNextId = null;
            return id;
        }
    }

    /// <summary>
    /// Guid-keyed entity whose copy hooks take its own type.
    /// </summary>
    public abstract class FentavexGuid<T> : FentavexGuid where T : FentavexGuid<T>
    {
        protected FentavexGuid(Session session) : base(session) { }

        protected FentavexGuid(Session session, Guid id) : base(session, id) { }

        protected FentavexGuid(Session session, T source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        protected sealed override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
            => TransferFields((T)source, (T)copy, transferInfo);

        protected sealed override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
            => ResolveReferences((T)source, transferInfo);

        protected sealed override void AfterTransfer(IFentavexBase source, ITransferInfo transferInfo)
            => AfterTransfer((T)source, transferInfo);

        protected virtual void TransferFields(T source, T copy, ITransferInfo transferInfo) { }

        protected virtual void ResolveReferences(T source, ITransferInfo transferInfo) { }

        protected virtual void AfterTransfer(T source, ITransferInfo transferInfo) { }
    }
}
