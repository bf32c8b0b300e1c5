using System;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Business object keyed by an int OID, with a global id, a sequence number and the fixed flag.
    /// </summary>
    public abstract class FentavexOid : FentavexBase, IFentavexOid, IFentavexGuid
    {
        /// <summary>
        /// Holds -1 until the store assigns the generated key.
        /// </summary>
        private int fOid = -1;

        [Persistent("GlobalId")]
        [Indexed(Unique = true)]
        private Guid fGlobalId;

        [Persistent("IsFixed")]
        private bool fIsFixed;

        [Persistent("SequenceNumber")]
        private int fSequenceNumber;

        protected FentavexOid(Session session) : base(session)
        {
            // IsLoading is true while XPO fills an object from a stored row, so only brand-new
            // objects get a fresh GUID and loaded ones keep their stored id.
            if (!IsLoading) fGlobalId = Guid.NewGuid();
        }

        protected FentavexOid(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo)
        {
            // Fills the id only when the base constructor left it empty.
            if (fGlobalId == Guid.Empty) fGlobalId = Guid.NewGuid();
        }

        [Key(true), Persistent("OID")]
        public int Oid
        {
            get => fOid;
            set => fOid = value;
        }

        [PersistentAlias("fGlobalId")]
        public Guid GlobalId => fGlobalId;

        [PersistentAlias("fIsFixed")]
        public bool IsFixed
        {
            get => fIsFixed;
            set => SetPropertyValue(nameof(IsFixed), ref fIsFixed, value);
        }

        [PersistentAlias("fSequenceNumber")]
        public int SequenceNumber => fSequenceNumber;

        public override object EntityKey => Oid;

        public override Guid GetGlobalId() => GlobalId;

        public void SetSequenceNumber(int sequenceNumber) => SetPropertyValue(nameof(SequenceNumber), ref fSequenceNumber, sequenceNumber);

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            // Copies only the sequence number, and only when both objects are FentavexOid.
            if (source is FentavexOid from && copy is FentavexOid to) to.fSequenceNumber = from.fSequenceNumber;
        }
    }
}
