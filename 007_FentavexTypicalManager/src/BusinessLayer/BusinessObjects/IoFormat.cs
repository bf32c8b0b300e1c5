/*
 * Persists an I/O format that belongs to a company standard. It holds aggregated collections of
 * address configurations and of descriptions per I/O type. The format counts as valid only when it
 * has descriptions and every description names a configuration, and as in use when any description
 * does. LoadAll and Add work against whichever company standard the service locator reports as
 * active. Removal asks ValidateRemove first and throws its message as a FunctionalException
 * instead of deleting. Copy transfers the fields into another format inside a copy-mode
 * TransferSession.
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
    /// How I/O addresses are written for each I/O type.
    /// </summary>
    public class IoFormat : FentavexOid, IIoFormat, ICopyable, IRemovable
    {
        internal const string TYPE_DISPLAY_STRING = "I/O format";
        internal const string TYPE_ID_STRING = "IOFORMAT";

        [Persistent("Name")]
        private string fName;
        [Persistent("Description")]
        private string fDescription;
        [Persistent("Enabled")]
        private bool fEnabled;
        [Persistent("RootLibraryId")]
        private Guid fRootLibraryId;
        /// <summary>
        /// One end of the CompanyStandard-IoFormat association. The setter is internal, so the
        /// format is attached through Add or ResolveReferences.
        /// </summary>
        [Persistent("CompanyStandard"), Association("CompanyStandard-IoFormat")]
        private CompanyStandard fCompanyStandard;

        public IoFormat(Session session) : base(session) { }

        public IoFormat(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fDescription")]
        public string Description { get => fDescription; set => SetPropertyValue(nameof(Description), ref fDescription, value); }

        [PersistentAlias("fEnabled")]
        public bool Enabled { get => fEnabled; set => SetPropertyValue(nameof(Enabled), ref fEnabled, value); }

        [PersistentAlias("fRootLibraryId")]
        public Guid RootLibraryId { get => fRootLibraryId; internal set => SetPropertyValue(nameof(RootLibraryId), ref fRootLibraryId, value); }

        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; internal set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        /// <summary>
        /// Aggregated, so XPO deletes the configurations together with the format.
        /// </summary>
        [Association("IoFormat-IoFormatConfig"), Aggregated]
        public XPCollection<IoFormatConfig> IoFormatConfigs => GetCollection<IoFormatConfig>(nameof(IoFormatConfigs));

        /// <summary>
        /// Aggregated as well. Each description may point at one configuration through
        /// IoFormatConfig, which InUse and IsValid test.
        /// </summary>
        [Association("IoFormat-IoFormatDescription"), Aggregated]
        public XPCollection<IoFormatDescription> IoFormatDescriptions => GetCollection<IoFormatDescription>(nameof(IoFormatDescriptions));

        public Guid OwnerDefinitionId => CompanyStandard?.DefinitionId ?? Guid.Empty;
        /// <summary>
        /// True as soon as one description has a configuration, whereas IsValid needs all of them
        /// configured. A format without descriptions is neither in use nor valid.
        /// </summary>
        public bool InUse => IoFormatDescriptions.Any(d => d.IoFormatConfig != null);

        public string ValidateRemove() => ValidateDelete();

        /// <summary>
        /// A non-empty message stops the method before Delete, so nothing is deleted and the caller
        /// gets the message in the exception.
        /// </summary>
        public void Remove()
        {
            var message = ValidateRemove();
            if (!string.IsNullOrEmpty(message)) throw new Utils.Exceptions.FunctionalException(message);
            Delete();
        }

        /// <summary>
        /// The format is its own definition. IoFormatConfig reports this same GlobalId as its owner
        /// definition.
        /// </summary>
        public Guid DefinitionId => GlobalId;

        /// <summary>
        /// Every I/O type of the format has a configuration.
        /// </summary>
        public bool IsValid => IoFormatDescriptions.Count > 0 && IoFormatDescriptions.All(d => d.IoFormatConfig != null);

        /// <summary>
        /// Returns the first description whose IoType equals ioType, or null if there is none. If a
        /// type has duplicate descriptions, the later ones are never returned.
        /// </summary>
        public IoFormatDescription GetIoFormatDescription(IoType ioType) => IoFormatDescriptions.FirstOrDefault(d => d.IoType == ioType);

        ICompanyStandard IIoFormat.CompanyStandard => CompanyStandard;

        /// <summary>The I/O formats of the active company standard.</summary>
        public static XPCollection<IoFormat> LoadAll() => ActiveCompany.IOFormats;

        /// <summary>Adds the I/O format to the active company standard.</summary>
        public static void Add(IoFormat ioFormat) => ioFormat.CompanyStandard = ioFormat.Session.GetObjectByKey<CompanyStandard>(ActiveCompany.Oid);

        /// <summary>
        /// Resolved on every access, so LoadAll and Add use whichever standard is active at that
        /// moment. The cast throws if the repository returns another ICompanyStandard
        /// implementation. Add looks the standard up again by Oid in the format's own Session,
        /// because XPO objects may only reference objects of the same session.
        /// </summary>
        private static CompanyStandard ActiveCompany => (CompanyStandard)ServiceLocator.Resolve<ICompanyStandardRepository>().ActiveCompany;

        /// <summary>
        /// The new format is created in this format's Session.
        /// </summary>
        public ICopyable Copy() => Copy(new IoFormat(Session));

        /// <summary>
        /// Only TransferFields runs here, not ResolveReferences, so the copy keeps the same
        /// CompanyStandard object as this format. The transfer session is disposed once the fields
        /// are copied. A destination that is not an IoFormat throws InvalidCastException.
        /// </summary>
        public ICopyable Copy(ICopyable destination)
        {
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, (IoFormat)destination, info);
            return destination;
        }
        IEnumerable<IIoFormatConfig> IIoFormat.IoFormatConfigs => IoFormatConfigs;
        IEnumerable<IIoFormatDescription> IIoFormat.IoFormatDescriptions => IoFormatDescriptions;

        /// <summary>
        /// Writes the fields of copy directly, without change notifications; the company standard
        /// is mapped afterwards in ResolveReferences.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (IoFormat)source;
            var to = (IoFormat)copy;
            to.fName = from.fName;
            to.fDescription = from.fDescription;
            to.fEnabled = from.fEnabled;
            to.fRootLibraryId = from.fRootLibraryId;
            to.fCompanyStandard = from.fCompanyStandard;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Left null when the source had no company standard.
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
        }
    }
}
