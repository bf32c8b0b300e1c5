/*
 * Stores one configuration a channel may take, persisted by XPO: an I/O type, a signal type, an
 * IsPreference flag, a terminal and ten additional values. It belongs to one IoChannel through the
 * IoChannel-IoChannelConfiguration association. The collection end of that association on
 * IoChannel is aggregated, so configurations are deleted with their channel. IoChannel reads the
 * IoType and IoSignalType of these records to build its allowed types and its list of signal type
 * names. Copying follows two steps: TransferFields copies raw values, then ResolveReferences maps
 * the copied references through the transfer info.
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
    /// A type and signal type an I/O channel can take.
    /// </summary>
    public class IoChannelConfiguration : FentavexOid, IIoChannelConfiguration
    {
        internal const string TYPE_DISPLAY_STRING = "I/O channel configuration";
        internal const string TYPE_ID_STRING = "IOCHCONF";

        /// <summary>
        /// Stored in its own column. Nothing in this class reads it; its meaning is left to the
        /// code that uses the configuration.
        /// </summary>
        [Persistent("IsPreference")]
        private bool fIsPreference;
        [Persistent("IoTerminal")]
        private string fIoTerminal;
        [Persistent("AdditionalValue01")]
        private string fAdditionalValue01;
        [Persistent("AdditionalValue02")]
        private string fAdditionalValue02;
        [Persistent("AdditionalValue03")]
        private string fAdditionalValue03;
        [Persistent("AdditionalValue04")]
        private string fAdditionalValue04;
        [Persistent("AdditionalValue05")]
        private string fAdditionalValue05;
        [Persistent("AdditionalValue06")]
        private string fAdditionalValue06;
        [Persistent("AdditionalValue07")]
        private string fAdditionalValue07;
        [Persistent("AdditionalValue08")]
        private string fAdditionalValue08;
        [Persistent("AdditionalValue09")]
        private string fAdditionalValue09;
        [Persistent("AdditionalValue10")]
        private string fAdditionalValue10;
        /// <summary>
        /// The owning side of the association. IoChannel.IoChannelConfigurations lists every
        /// configuration whose field points at that channel. The IoChannel setter is internal, so a
        /// configuration moves between channels only through code of this assembly.
        /// </summary>
        [Persistent("IoChannel"), Association("IoChannel-IoChannelConfiguration")]
        private IoChannel fIoChannel;
        /// <summary>
        /// May be null. IoChannel leaves configurations without an I/O type out when it lists the
        /// allowed types.
        /// </summary>
        [Persistent("IoType")]
        private IoType fIoType;
        /// <summary>
        /// May be null. Such configurations, and those whose signal type has no name, add nothing
        /// to IoChannel.PossibleIOSignalTypes.
        /// </summary>
        [Persistent("IoSignalType")]
        private IoSignalType fIoSignalType;

        /// <summary>
        /// Constructor XPO uses when creating or loading the object in a session.
        /// </summary>
        public IoChannelConfiguration(Session session) : base(session) { }

        /// <summary>
        /// Builds the object from source within a transfer; source and transferInfo are handed to
        /// the base constructor.
        /// </summary>
        public IoChannelConfiguration(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        /// <summary>
        /// Read only by callers; setting it just records the flag through SetPropertyValue.
        /// </summary>
        [PersistentAlias("fIsPreference")]
        public bool IsPreference { get => fIsPreference; set => SetPropertyValue(nameof(IsPreference), ref fIsPreference, value); }

        [PersistentAlias("fIoTerminal")]
        public string IoTerminal { get => fIoTerminal; set => SetPropertyValue(nameof(IoTerminal), ref fIoTerminal, value); }

        [PersistentAlias("fAdditionalValue01")]
        public string AdditionalValue01 { get => fAdditionalValue01; set => SetPropertyValue(nameof(AdditionalValue01), ref fAdditionalValue01, value); }

        [PersistentAlias("fAdditionalValue02")]
        public string AdditionalValue02 { get => fAdditionalValue02; set => SetPropertyValue(nameof(AdditionalValue02), ref fAdditionalValue02, value); }

        [PersistentAlias("fAdditionalValue03")]
        public string AdditionalValue03 { get => fAdditionalValue03; set => SetPropertyValue(nameof(AdditionalValue03), ref fAdditionalValue03, value); }

        [PersistentAlias("fAdditionalValue04")]
        public string AdditionalValue04 { get => fAdditionalValue04; set => SetPropertyValue(nameof(AdditionalValue04), ref fAdditionalValue04, value); }

        [PersistentAlias("fAdditionalValue05")]
        public string AdditionalValue05 { get => fAdditionalValue05; set => SetPropertyValue(nameof(AdditionalValue05), ref fAdditionalValue05, value); }

        [PersistentAlias("fAdditionalValue06")]
        public string AdditionalValue06 { get => fAdditionalValue06; set => SetPropertyValue(nameof(AdditionalValue06), ref fAdditionalValue06, value); }

        [PersistentAlias("fAdditionalValue07")]
        public string AdditionalValue07 { get => fAdditionalValue07; set => SetPropertyValue(nameof(AdditionalValue07), ref fAdditionalValue07, value); }

        [PersistentAlias("fAdditionalValue08")]
        public string AdditionalValue08 { get => fAdditionalValue08; set => SetPropertyValue(nameof(AdditionalValue08), ref fAdditionalValue08, value); }

        [PersistentAlias("fAdditionalValue09")]
        public string AdditionalValue09 { get => fAdditionalValue09; set => SetPropertyValue(nameof(AdditionalValue09), ref fAdditionalValue09, value); }

        [PersistentAlias("fAdditionalValue10")]
        public string AdditionalValue10 { get => fAdditionalValue10; set => SetPropertyValue(nameof(AdditionalValue10), ref fAdditionalValue10, value); }

        [PersistentAlias("fIoChannel")]
        public IoChannel IoChannel { get => fIoChannel; internal set => SetPropertyValue(nameof(IoChannel), ref fIoChannel, value); }

        [PersistentAlias("fIoType")]
        public IoType IoType { get => fIoType; set => SetPropertyValue(nameof(IoType), ref fIoType, value); }

        [PersistentAlias("fIoSignalType")]
        public IoSignalType IoSignalType { get => fIoSignalType; set => SetPropertyValue(nameof(IoSignalType), ref fIoSignalType, value); }

        /// <summary>
        /// The explicit members return the typed references. This lets IoChannel hand out its
        /// collection of these objects as IIoChannelConfiguration items directly.
        /// </summary>
        IIoChannel IIoChannelConfiguration.IoChannel => IoChannel;
        IIoType IIoChannelConfiguration.IoType => IoType;
        IIoSignalType IIoChannelConfiguration.IoSignalType => IoSignalType;

        /// <summary>
        /// Copies values straight into the fields of copy, bypassing SetPropertyValue, so XPO
        /// registers no property changes. Both casts throw InvalidCastException if an argument is
        /// of another type.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (IoChannelConfiguration)source;
            var to = (IoChannelConfiguration)copy;
            to.fIsPreference = from.fIsPreference;
            to.fIoTerminal = from.fIoTerminal;
            to.fAdditionalValue01 = from.fAdditionalValue01;
            to.fAdditionalValue02 = from.fAdditionalValue02;
            to.fAdditionalValue03 = from.fAdditionalValue03;
            to.fAdditionalValue04 = from.fAdditionalValue04;
            to.fAdditionalValue05 = from.fAdditionalValue05;
            to.fAdditionalValue06 = from.fAdditionalValue06;
            to.fAdditionalValue07 = from.fAdditionalValue07;
            to.fAdditionalValue08 = from.fAdditionalValue08;
            to.fAdditionalValue09 = from.fAdditionalValue09;
            to.fAdditionalValue10 = from.fAdditionalValue10;
            // At this point the copy still names the source's channel; ResolveReferences replaces
            // it with the mapped one.
            to.fIoChannel = from.fIoChannel;
            to.fIoType = from.fIoType;
            to.fIoSignalType = from.fIoSignalType;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Each reference is assigned through its property rather than its field, so XPO
            // registers the change. References that were null stay null.
            if (fIoChannel != null) IoChannel = transferInfo.LookUpItem(fIoChannel);
            if (fIoType != null) IoType = transferInfo.LookUpItem(fIoType);
            if (fIoSignalType != null) IoSignalType = transferInfo.LookUpItem(fIoSignalType);
        }
    }
}
