/*
 * Persists, for one I/O format, the settings it applies to one I/O type: a code, a data type, and
 * references to the format, the type and the configuration in use. Properties go through XPO's
 * SetPropertyValue so changes are tracked, and PersistentAlias lets queries name them while the
 * stored columns are the private fields. Copying runs in two steps. TransferFields first copies
 * every field verbatim, references included. ResolveReferences then replaces each non-null
 * reference with what the transfer info returns, so TransferFields has to run first.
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
    /// The configuration an I/O format uses for one I/O type.
    /// </summary>
    public class IoFormatDescription : FentavexOid, IIoFormatDescription, ILinked
    {
        /// <summary>
        /// TypeDisp and TypeId return these constants unchanged.
        /// </summary>
        internal const string TYPE_DISPLAY_STRING = "I/O format description";
        internal const string TYPE_ID_STRING = "IOFMTDESC";

        [Persistent("Code")]
        private string fCode;
        [Persistent("IoDataType")]
        private IoDataType fIoDataType;
        /// <summary>
        /// One side of the association named IoFormat-IoFormatDescription. The IoFormat setter is
        /// internal, so only this assembly can move a description to another format.
        /// </summary>
        [Persistent("IoFormat"), Association("IoFormat-IoFormatDescription")]
        private IoFormat fIoFormat;
        [Persistent("IoType")]
        private IoType fIoType;
        [Persistent("IoFormatConfig")]
        private IoFormatConfig fIoFormatConfig;

        public IoFormatDescription(Session session) : base(session) { }

        public IoFormatDescription(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fCode")]
        public string Code { get => fCode; set => SetPropertyValue(nameof(Code), ref fCode, value); }

        [PersistentAlias("fIoDataType")]
        public IoDataType IoDataType { get => fIoDataType; set => SetPropertyValue(nameof(IoDataType), ref fIoDataType, value); }

        [PersistentAlias("fIoFormat")]
        public IoFormat IoFormat { get => fIoFormat; internal set => SetPropertyValue(nameof(IoFormat), ref fIoFormat, value); }

        [PersistentAlias("fIoType")]
        public IoType IoType { get => fIoType; set => SetPropertyValue(nameof(IoType), ref fIoType, value); }

        [PersistentAlias("fIoFormatConfig")]
        public IoFormatConfig IoFormatConfig { get => fIoFormatConfig; set => SetPropertyValue(nameof(IoFormatConfig), ref fIoFormatConfig, value); }

        /// <summary>
        /// Guid.Empty when no format is set, so callers always get a value instead of a null.
        /// </summary>
        public Guid OwnerDefinitionId => IoFormat?.GlobalId ?? Guid.Empty;

        /// <summary>A description is linked to the configuration it uses.</summary>
        public ILinkedOwner GetOwner() => IoFormatConfig;

        /// <summary>
        /// Explicit interface members hand out the concrete references typed as their interfaces,
        /// and a null passes through as null.
        /// </summary>
        IIoFormat IIoFormatDescription.IoFormat => IoFormat;
        IIoType IIoFormatDescription.IoType => IoType;
        IIoFormatConfig IIoFormatDescription.IoFormatConfig => IoFormatConfig;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (IoFormatDescription)source;
            var to = (IoFormatDescription)copy;
            to.fCode = from.fCode;
            to.fIoDataType = from.fIoDataType;
            to.fIoFormat = from.fIoFormat;
            to.fIoType = from.fIoType;
            to.fIoFormatConfig = from.fIoFormatConfig;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Each reference is looked up only when set. The result goes through the property
            // setter so XPO tracks the change, and a null field stays null.
            if (fIoFormat != null) IoFormat = transferInfo.LookUpItem(fIoFormat);
            if (fIoType != null) IoType = transferInfo.LookUpItem(fIoType);
            if (fIoFormatConfig != null) IoFormatConfig = transferInfo.LookUpItem(fIoFormatConfig);
        }
    }
}
