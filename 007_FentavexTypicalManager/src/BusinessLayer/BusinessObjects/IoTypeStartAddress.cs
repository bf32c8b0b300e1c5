/*
 * Persists the start address that a CPU I/O unit assigns to the points of one I/O type, holding
 * both the I/O type reference and that type's definition id. TransferFields copies all four fields
 * raw. ResolveReferences then replaces the copied CPU and I/O type references with their
 * counterparts through the transfer info, leaving StartAddress and IoTypeDefinitionId exactly as
 * copied. The CPU and I/O type are also exposed as their interface types through
 * IIoTypeStartAddress.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Link;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// The first address a CPU gives to I/O points of one I/O type.
    /// </summary>
    public class IoTypeStartAddress : FentavexOid, IIoTypeStartAddress
    {
        internal const string TYPE_DISPLAY_STRING = "I/O type start address";
        internal const string TYPE_ID_STRING = "IOSTARTADR";

        /// <summary>
        /// A 64-bit address, and the property puts no range on it.
        /// </summary>
        [Persistent("StartAddress")]
        private long fStartAddress;
        /// <summary>
        /// Stored next to fIoType, but nothing in this class keeps the two in step: setting IoType
        /// does not update this id.
        /// </summary>
        [Persistent("IoTypeDefinitionId")]
        private Guid fIoTypeDefinitionId;
        /// <summary>
        /// This is the many side of the IoUnitCpu-IoTypeStartAddress association, and its setter is
        /// internal.
        /// </summary>
        [Persistent("IoUnitCpu"), Association("IoUnitCpu-IoTypeStartAddress")]
        private IoUnitCpu fIoUnitCpu;
        /// <summary>
        /// A plain persistent reference with no association, so the I/O type keeps no collection of
        /// its start addresses.
        /// </summary>
        [Persistent("IoType")]
        private IoType fIoType;

        public IoTypeStartAddress(Session session) : base(session) { }

        public IoTypeStartAddress(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fStartAddress")]
        public long StartAddress { get => fStartAddress; set => SetPropertyValue(nameof(StartAddress), ref fStartAddress, value); }

        [PersistentAlias("fIoTypeDefinitionId")]
        public Guid IoTypeDefinitionId { get => fIoTypeDefinitionId; set => SetPropertyValue(nameof(IoTypeDefinitionId), ref fIoTypeDefinitionId, value); }

        [PersistentAlias("fIoUnitCpu")]
        public IoUnitCpu IoUnitCpu { get => fIoUnitCpu; internal set => SetPropertyValue(nameof(IoUnitCpu), ref fIoUnitCpu, value); }

        [PersistentAlias("fIoType")]
        public IoType IoType { get => fIoType; set => SetPropertyValue(nameof(IoType), ref fIoType, value); }

        IIoUnitCpu IIoTypeStartAddress.IoUnitCpu => IoUnitCpu;
        IIoType IIoTypeStartAddress.IoType => IoType;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (IoTypeStartAddress)source;
            var to = (IoTypeStartAddress)copy;
            to.fStartAddress = from.fStartAddress;
            to.fIoTypeDefinitionId = from.fIoTypeDefinitionId;
            // Both references are copied raw here, and ResolveReferences swaps them afterwards.
            to.fIoUnitCpu = from.fIoUnitCpu;
            to.fIoType = from.fIoType;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Each reference is looked up only when it is set, so a null reference stays null on
            // the copy.
            if (fIoUnitCpu != null) IoUnitCpu = transferInfo.LookUpItem(fIoUnitCpu);
            if (fIoType != null) IoType = transferInfo.LookUpItem(fIoType);
        }
    }
}
