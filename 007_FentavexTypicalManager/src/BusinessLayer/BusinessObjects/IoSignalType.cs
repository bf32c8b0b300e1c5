/*
 * Stores a named signal type under a company standard, together with the I/O types it is tied to
 * and the module signal types and spare-I/O configurations that use it. Deletion is refused while
 * either of those two aggregated collections has any item; in that case ValidateDelete returns the
 * in-use message. For linking, the item's own GlobalId is its DefinitionId and the company
 * standard is its owner. Copy builds a new instance in the same session, or fills a given one,
 * using TransferFields inside a copy-mode TransferSession. ResolveReferences replaces the company
 * standard during a transfer.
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
    /// A signal type (e.g. of a digital input) that I/O modules may carry.
    /// </summary>
    public class IoSignalType : FentavexOid, IIoSignalType, ILinkedManyToMany, ICopyable
    {
        internal const string TYPE_DISPLAY_STRING = "I/O signal type";
        internal const string TYPE_ID_STRING = "IOSIGTYPE";

        [Persistent("Name")]
        private string fName;
        [Persistent("Description")]
        private string fDescription;
        /// <summary>
        /// CompanyStandard has an internal setter and sits on the association named
        /// CompanyStandard-IoSignalType, so only this assembly can reassign a signal type.
        /// </summary>
        [Persistent("CompanyStandard"), Association("CompanyStandard-IoSignalType")]
        private CompanyStandard fCompanyStandard;

        public IoSignalType(Session session) : base(session) { }

        public IoSignalType(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fDescription")]
        public string Description { get => fDescription; set => SetPropertyValue(nameof(Description), ref fDescription, value); }

        [PersistentAlias("fCompanyStandard")]
        public CompanyStandard CompanyStandard { get => fCompanyStandard; internal set => SetPropertyValue(nameof(CompanyStandard), ref fCompanyStandard, value); }

        /// <summary>
        /// A many-to-many link to I/O types through the association named IoType_IoSignalType. It
        /// plays no part in InUse.
        /// </summary>
        [Association("IoType_IoSignalType")]
        public XPCollection<IoType> IoTypes => GetCollection<IoType>(nameof(IoTypes));

        /// <summary>
        /// Aggregated, so XPO deletes these children along with the signal type. InUse counts them.
        /// </summary>
        [Association("IoSignalType-ModuleIoSignalType"), Aggregated]
        public XPCollection<ModuleIoSignalType> ModuleIoSignalTypes => GetCollection<ModuleIoSignalType>(nameof(ModuleIoSignalTypes));

        [Association("IoSignalType-ProjectSpareIoConfiguration"), Aggregated]
        public XPCollection<ProjectSpareIoConfiguration> ProjectSpareIoConfigurations => GetCollection<ProjectSpareIoConfiguration>(nameof(ProjectSpareIoConfigurations));

        IEnumerable<IIoType> IIoSignalType.IoTypes => IoTypes;
        public bool InUse => ModuleIoSignalTypes.Any() || ProjectSpareIoConfigurations.Any();
        public Guid DefinitionId => GlobalId;
        /// <summary>
        /// Guid.Empty when no company standard is set; in that case GetOwner returns null.
        /// </summary>
        public Guid OwnerDefinitionId => CompanyStandard?.DefinitionId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => CompanyStandard;
        public override string ValidateDelete() => InUse ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();

        ICompanyStandard IIoSignalType.CompanyStandard => CompanyStandard;
        IEnumerable<IModuleIoSignalType> IIoSignalType.ModuleIoSignalTypes => ModuleIoSignalTypes;
        IEnumerable<IProjectSpareIoConfiguration> IIoSignalType.ProjectSpareIoConfigurations => ProjectSpareIoConfigurations;

        /// <summary>
        /// The new instance lives in this object's session. The CompanyStandard reference is copied
        /// as is, so the copy belongs to the same standard.
        /// </summary>
        public ICopyable Copy() => Copy(new IoSignalType(Session));

        public ICopyable Copy(ICopyable destination)
        {
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, (IoSignalType)destination, info);
            return destination;
        }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (IoSignalType)source;
            var to = (IoSignalType)copy;
            to.fName = from.fName;
            to.fDescription = from.fDescription;
            to.fCompanyStandard = from.fCompanyStandard;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fCompanyStandard != null) CompanyStandard = transferInfo.LookUpItem(fCompanyStandard);
        }
    }
}
