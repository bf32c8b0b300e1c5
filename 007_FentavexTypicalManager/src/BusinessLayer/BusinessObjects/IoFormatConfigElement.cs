/*
 * Persists one element of an I/O format configuration's address layout, owned through the
 * IoFormatConfig-IoFormatConfigElement association. IoFormatConfig.GetAddress reads its ConfigType
 * to decide what to write, its LiteralValue for separators, and its Length as the zero-padded
 * digit count. It also reads the RangeMax of the last numeric element to get the bit increment.
 * GetOwner returns the owning configuration, so link code reaches it through ILinkedOwner.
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
    /// One element of an I/O address: a literal, a number range or a length.
    /// </summary>
    public class IoFormatConfigElement : FentavexOid, IIoFormatConfigElement, ILinked, IRemovable
    {
        internal const string TYPE_DISPLAY_STRING = "I/O format element";
        internal const string TYPE_ID_STRING = "IOFMTELEM";

        /// <summary>
        /// Written out verbatim, and only for Separator elements.
        /// </summary>
        [Persistent("LiteralValue")]
        private string fLiteralValue;
        /// <summary>
        /// Read only on the last numeric element of a configuration with several numbers: 7 gives
        /// an increment of 8, while 0 or less falls back to 8.
        /// </summary>
        [Persistent("RangeMax")]
        private int fRangeMax;
        /// <summary>
        /// Minimum digit count. Shorter numbers get leading zeros, longer ones are kept whole, and
        /// a negative value makes PadLeft throw in GetAddress.
        /// </summary>
        [Persistent("Length")]
        private int fLength;
        /// <summary>
        /// Code, Separator, None, or a numeric kind. For a numeric kind, GetAddress passes the enum
        /// value itself to Convert.ToString as the radix.
        /// </summary>
        [Persistent("ConfigType")]
        private IoFormatConfigType fConfigType;
        /// <summary>
        /// The owning side of the association with IoFormatConfig.IoFormatConfigElements; the
        /// setter is internal.
        /// </summary>
        [Persistent("IoFormatConfig"), Association("IoFormatConfig-IoFormatConfigElement")]
        private IoFormatConfig fIoFormatConfig;

        public IoFormatConfigElement(Session session) : base(session) { }

        public IoFormatConfigElement(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fLiteralValue")]
        public string LiteralValue { get => fLiteralValue; set => SetPropertyValue(nameof(LiteralValue), ref fLiteralValue, value); }

        [PersistentAlias("fRangeMax")]
        public int RangeMax { get => fRangeMax; set => SetPropertyValue(nameof(RangeMax), ref fRangeMax, value); }

        [PersistentAlias("fLength")]
        public int Length { get => fLength; set => SetPropertyValue(nameof(Length), ref fLength, value); }

        [PersistentAlias("fConfigType")]
        public IoFormatConfigType ConfigType { get => fConfigType; set => SetPropertyValue(nameof(ConfigType), ref fConfigType, value); }

        [PersistentAlias("fIoFormatConfig")]
        public IoFormatConfig IoFormatConfig { get => fIoFormatConfig; internal set => SetPropertyValue(nameof(IoFormatConfig), ref fIoFormatConfig, value); }

        public Guid OwnerDefinitionId => IoFormatConfig?.GlobalId ?? Guid.Empty;

        /// <summary>The element's kind as the configuration screen shows it.</summary>
        public string ConfigTypeAsString => ConfigType.ToString();

        /// <summary>
        /// Returns the owning configuration, or null when the element has none.
        /// </summary>
        public ILinkedOwner GetOwner() => IoFormatConfig;

        /// <summary>
        /// When ValidateRemove reports a problem, the method throws a FunctionalException with that
        /// message and deletes nothing.
        /// </summary>
        public void Remove()
        {
            var message = ValidateRemove();
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }

        public string ValidateRemove() => ValidateDelete();

        IIoFormatConfig IIoFormatConfigElement.IoFormatConfig => IoFormatConfig;

        /// <summary>
        /// Copies raw values into copy; the owning configuration still points at the source's until
        /// ResolveReferences maps it.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (IoFormatConfigElement)source;
            var to = (IoFormatConfigElement)copy;
            to.fLiteralValue = from.fLiteralValue;
            to.fRangeMax = from.fRangeMax;
            to.fLength = from.fLength;
            to.fConfigType = from.fConfigType;
            to.fIoFormatConfig = from.fIoFormatConfig;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Left null when the source had no configuration.
            if (fIoFormatConfig != null) IoFormatConfig = transferInfo.LookUpItem(fIoFormatConfig);
        }
    }
}
