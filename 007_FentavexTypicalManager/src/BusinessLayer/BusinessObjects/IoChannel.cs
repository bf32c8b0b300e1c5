/*
 * Stores one channel of an I/O unit as a persisted XPO object: its address, terminal, ten free
 * additional values, position and channel number, the chosen I/O type and signal type, and the
 * module I/O placed on it. Every public setter goes through SetPropertyValue so that XPO tracks
 * the change. Address also remembers the value it replaced, for GetOldAddress. The allowed type
 * and signal type combinations live in the aggregated IoChannelConfigurations collection, which
 * GetAllowedIoTypes and PossibleIOSignalTypes read. Copies are made in two steps: TransferFields
 * copies raw field values, then ResolveReferences swaps every non-null reference for the item the
 * transfer info looks up.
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
    /// A channel of an I/O unit that an I/O module is assigned to.
    /// </summary>
    public class IoChannel : FentavexOid, IIoChannel, IRootDerived
    {
        internal const string TYPE_DISPLAY_STRING = "I/O channel";
        internal const string TYPE_ID_STRING = "IOCHANNEL";

        /// <summary>
        /// Each private field below names the column XPO stores it under. The public properties
        /// reach the fields through PersistentAlias, so criteria written with a property name use
        /// the same column.
        /// </summary>
        [Persistent("Address")]
        private string fAddress;
        [Persistent("IoTerminal")]
        private string fIoTerminal;
        [Persistent("IoAdditionalValue01")]
        private string fIoAdditionalValue01;
        [Persistent("IoAdditionalValue02")]
        private string fIoAdditionalValue02;
        [Persistent("IoAdditionalValue03")]
        private string fIoAdditionalValue03;
        [Persistent("IoAdditionalValue04")]
        private string fIoAdditionalValue04;
        [Persistent("IoAdditionalValue05")]
        private string fIoAdditionalValue05;
        [Persistent("IoAdditionalValue06")]
        private string fIoAdditionalValue06;
        [Persistent("IoAdditionalValue07")]
        private string fIoAdditionalValue07;
        [Persistent("IoAdditionalValue08")]
        private string fIoAdditionalValue08;
        [Persistent("IoAdditionalValue09")]
        private string fIoAdditionalValue09;
        [Persistent("IoAdditionalValue10")]
        private string fIoAdditionalValue10;
        [Persistent("IsRoot")]
        private bool fIsRoot;
        [Persistent("UsePreferenceConfigurationsOnly")]
        private bool fUsePreferenceConfigurationsOnly;
        [Persistent("DefinitionId")]
        private Guid fDefinitionId;
        [Persistent("RootLibraryId")]
        private Guid fRootLibraryId;
        [Persistent("Position")]
        private int fPosition;
        [Persistent("Channel")]
        private int fChannel;
        /// <summary>
        /// One end of the IoUnit-IoChannel association. The IoUnit setter is internal, so only code
        /// of this assembly can move a channel to another unit.
        /// </summary>
        [Persistent("IoUnit"), Association("IoUnit-IoChannel")]
        private IoUnit fIoUnit;
        /// <summary>
        /// The module I/O assigned to this channel, or null when none is assigned; IsSpareAsString
        /// then reports False.
        /// </summary>
        [Persistent("ModuleIo")]
        private ModuleIo fModuleIo;
        [Persistent("SelectedIoType")]
        private IoType fSelectedIoType;
        [Persistent("SelectedIoSignalType")]
        private IoSignalType fSelectedIoSignalType;

        /// <summary>
        /// Constructor XPO uses to create or load the object in a session.
        /// </summary>
        public IoChannel(Session session) : base(session) { }

        /// <summary>
        /// Used by Derive to build a new channel from an existing one; source and transferInfo are
        /// passed on to the base constructor.
        /// </summary>
        public IoChannel(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fAddress")]
        public string Address
        {
            get => fAddress;
            set
            {
                // IsLoading is true while XPO fills the object from the database, so loading does
                // not count as a change. Setting an equal value is skipped as well, so the earlier
                // old address is kept. Example: "A" to "B" stores "A"; setting "B" again keeps
                // "A"; then "C" stores "B".
                if (!IsLoading && fAddress != value) fOldAddress = fAddress;
                SetPropertyValue(nameof(Address), ref fAddress, value);
            }
        }

        /// <summary>
        /// It carries no Persistent attribute, so it lives only in memory for this instance. It is
        /// null on fresh or reloaded objects, which makes GetOldAddress fall back to the current
        /// address. TransferFields does not copy it.
        /// </summary>
        private string fOldAddress;

        /// <summary>
        /// The address before the last change; the current one while it was not changed.
        /// </summary>
        internal string GetOldAddress() => fOldAddress ?? fAddress;

        [PersistentAlias("fIoTerminal")]
        public string IoTerminal { get => fIoTerminal; set => SetPropertyValue(nameof(IoTerminal), ref fIoTerminal, value); }

        [PersistentAlias("fIoAdditionalValue01")]
        public string IoAdditionalValue01 { get => fIoAdditionalValue01; set => SetPropertyValue(nameof(IoAdditionalValue01), ref fIoAdditionalValue01, value); }

        [PersistentAlias("fIoAdditionalValue02")]
        public string IoAdditionalValue02 { get => fIoAdditionalValue02; set => SetPropertyValue(nameof(IoAdditionalValue02), ref fIoAdditionalValue02, value); }

        [PersistentAlias("fIoAdditionalValue03")]
        public string IoAdditionalValue03 { get => fIoAdditionalValue03; set => SetPropertyValue(nameof(IoAdditionalValue03), ref fIoAdditionalValue03, value); }

        [PersistentAlias("fIoAdditionalValue04")]
        public string IoAdditionalValue04 { get => fIoAdditionalValue04; set => SetPropertyValue(nameof(IoAdditionalValue04), ref fIoAdditionalValue04, value); }

        [PersistentAlias("fIoAdditionalValue05")]
        public string IoAdditionalValue05 { get => fIoAdditionalValue05; set => SetPropertyValue(nameof(IoAdditionalValue05), ref fIoAdditionalValue05, value); }

        [PersistentAlias("fIoAdditionalValue06")]
        public string IoAdditionalValue06 { get => fIoAdditionalValue06; set => SetPropertyValue(nameof(IoAdditionalValue06), ref fIoAdditionalValue06, value); }

        [PersistentAlias("fIoAdditionalValue07")]
        public string IoAdditionalValue07 { get => fIoAdditionalValue07; set => SetPropertyValue(nameof(IoAdditionalValue07), ref fIoAdditionalValue07, value); }

        [PersistentAlias("fIoAdditionalValue08")]
        public string IoAdditionalValue08 { get => fIoAdditionalValue08; set => SetPropertyValue(nameof(IoAdditionalValue08), ref fIoAdditionalValue08, value); }

        [PersistentAlias("fIoAdditionalValue09")]
        public string IoAdditionalValue09 { get => fIoAdditionalValue09; set => SetPropertyValue(nameof(IoAdditionalValue09), ref fIoAdditionalValue09, value); }

        [PersistentAlias("fIoAdditionalValue10")]
        public string IoAdditionalValue10 { get => fIoAdditionalValue10; set => SetPropertyValue(nameof(IoAdditionalValue10), ref fIoAdditionalValue10, value); }

        /// <summary>
        /// The setter is internal, so whether a channel is a root is decided only inside this
        /// assembly, for example by Derive, which clears it.
        /// </summary>
        [PersistentAlias("fIsRoot")]
        public bool IsRoot { get => fIsRoot; internal set => SetPropertyValue(nameof(IsRoot), ref fIsRoot, value); }

        [PersistentAlias("fUsePreferenceConfigurationsOnly")]
        public bool UsePreferenceConfigurationsOnly { get => fUsePreferenceConfigurationsOnly; set => SetPropertyValue(nameof(UsePreferenceConfigurationsOnly), ref fUsePreferenceConfigurationsOnly, value); }

        [PersistentAlias("fDefinitionId")]
        public Guid DefinitionId { get => fDefinitionId; internal set => SetPropertyValue(nameof(DefinitionId), ref fDefinitionId, value); }

        [PersistentAlias("fRootLibraryId")]
        public Guid RootLibraryId { get => fRootLibraryId; internal set => SetPropertyValue(nameof(RootLibraryId), ref fRootLibraryId, value); }

        [PersistentAlias("fPosition")]
        public int Position { get => fPosition; set => SetPropertyValue(nameof(Position), ref fPosition, value); }

        [PersistentAlias("fChannel")]
        public int Channel { get => fChannel; set => SetPropertyValue(nameof(Channel), ref fChannel, value); }

        [PersistentAlias("fIoUnit")]
        public IoUnit IoUnit { get => fIoUnit; internal set => SetPropertyValue(nameof(IoUnit), ref fIoUnit, value); }

        [PersistentAlias("fModuleIo")]
        public ModuleIo ModuleIo { get => fModuleIo; set => SetPropertyValue(nameof(ModuleIo), ref fModuleIo, value); }

        [PersistentAlias("fSelectedIoType")]
        public IoType SelectedIoType { get => fSelectedIoType; set => SetPropertyValue(nameof(SelectedIoType), ref fSelectedIoType, value); }

        [PersistentAlias("fSelectedIoSignalType")]
        public IoSignalType SelectedIoSignalType { get => fSelectedIoSignalType; set => SetPropertyValue(nameof(SelectedIoSignalType), ref fSelectedIoSignalType, value); }

        /// <summary>
        /// Aggregated, so XPO deletes these configurations together with the channel. Their
        /// fIoChannel field is the other end of this association.
        /// </summary>
        [Association("IoChannel-IoChannelConfiguration"), Aggregated]
        public XPCollection<IoChannelConfiguration> IoChannelConfigurations => GetCollection<IoChannelConfiguration>(nameof(IoChannelConfigurations));

        /// <summary>
        /// Without Aggregated, deleting the channel does not delete the linked instance module I/O
        /// entries through this association.
        /// </summary>
        [Association("IoChannel-InstanceModuleIo")]
        public XPCollection<InstanceModuleIoDE> InstanceModuleIos => GetCollection<InstanceModuleIoDE>(nameof(InstanceModuleIos));

        /// <summary>
        /// A channel is derived exactly when it is not a root.
        /// </summary>
        public bool IsDerived => !IsRoot;
        /// <summary>
        /// The definition of the owning unit, or Guid.Empty while the channel has no unit.
        /// </summary>
        public Guid OwnerDefinitionId => IoUnit?.DefinitionId ?? Guid.Empty;
        /// <summary>
        /// Configurations without a signal type, or whose signal type has no name, are skipped, and
        /// repeated names appear once, in configuration order. Example: names "A", null, "A", "B"
        /// give "A; B". No configurations give an empty string.
        /// </summary>
        public string PossibleIOSignalTypes => string.Join("; ", IoChannelConfigurations.Select(c => c.IoSignalType?.Name).Where(n => n != null).Distinct());
        /// <summary>
        /// bool.ToString yields "True" or "False"; the text is also "False" when no module I/O is
        /// assigned.
        /// </summary>
        public string IsSpareAsString => (ModuleIo?.IsSpare ?? false).ToString();
        /// <summary>
        /// The object initializer runs after the transfer constructor, so the result is always
        /// marked derived, whatever IsRoot the constructor left on it. The new channel is created
        /// in this channel's Session.
        /// </summary>
        public IRootDerived Derive(ITransferInfo transferInfo) => new IoChannel(Session, this, transferInfo) { IsRoot = false };
        /// <summary>
        /// The I/O types the channel's configurations allow.
        /// </summary>
        public IEnumerable<IoType> GetAllowedIoTypes() => IoChannelConfigurations.Select(c => c.IoType).Where(t => t != null).Distinct();

        /// <summary>
        /// These explicit members return the typed properties, so a caller holding IIoChannel sees
        /// the same objects without a cast.
        /// </summary>
        IIoUnit IIoChannel.IoUnit => IoUnit;
        IModuleIo IIoChannel.ModuleIo => ModuleIo;
        IIoType IIoChannel.SelectedIoType => SelectedIoType;
        IIoSignalType IIoChannel.SelectedIoSignalType => SelectedIoSignalType;
        IEnumerable<IIoChannelConfiguration> IIoChannel.IoChannelConfigurations => IoChannelConfigurations;

        /// <summary>
        /// Writes the fields of copy directly, bypassing the setters. No change notifications fire
        /// and no old address is recorded. Until ResolveReferences runs, the copied references
        /// still point at the source's objects. The casts throw InvalidCastException if either
        /// argument is not an IoChannel.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (IoChannel)source;
            var to = (IoChannel)copy;
            to.fAddress = from.fAddress;
            to.fIoTerminal = from.fIoTerminal;
            to.fIoAdditionalValue01 = from.fIoAdditionalValue01;
            to.fIoAdditionalValue02 = from.fIoAdditionalValue02;
            to.fIoAdditionalValue03 = from.fIoAdditionalValue03;
            to.fIoAdditionalValue04 = from.fIoAdditionalValue04;
            to.fIoAdditionalValue05 = from.fIoAdditionalValue05;
            to.fIoAdditionalValue06 = from.fIoAdditionalValue06;
            to.fIoAdditionalValue07 = from.fIoAdditionalValue07;
            to.fIoAdditionalValue08 = from.fIoAdditionalValue08;
            to.fIoAdditionalValue09 = from.fIoAdditionalValue09;
            to.fIoAdditionalValue10 = from.fIoAdditionalValue10;
            to.fIsRoot = from.fIsRoot;
            to.fUsePreferenceConfigurationsOnly = from.fUsePreferenceConfigurationsOnly;
            to.fDefinitionId = from.fDefinitionId;
            to.fRootLibraryId = from.fRootLibraryId;
            to.fPosition = from.fPosition;
            to.fChannel = from.fChannel;
            to.fIoUnit = from.fIoUnit;
            to.fModuleIo = from.fModuleIo;
            to.fSelectedIoType = from.fSelectedIoType;
            to.fSelectedIoSignalType = from.fSelectedIoSignalType;
        }

        /// <summary>
        /// Runs on the copy after TransferFields, with the base references resolved first. Each
        /// non-null reference is replaced, through its setter, by the item transferInfo.LookUpItem
        /// returns for it; null references stay null.
        /// </summary>
        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fIoUnit != null) IoUnit = transferInfo.LookUpItem(fIoUnit);
            if (fModuleIo != null) ModuleIo = transferInfo.LookUpItem(fModuleIo);
            if (fSelectedIoType != null) SelectedIoType = transferInfo.LookUpItem(fSelectedIoType);
            if (fSelectedIoSignalType != null) SelectedIoSignalType = transferInfo.LookUpItem(fSelectedIoSignalType);
        }
    }
}
