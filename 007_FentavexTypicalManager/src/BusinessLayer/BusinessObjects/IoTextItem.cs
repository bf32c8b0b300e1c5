/*
 * Extends the shared text item with a default flag, a root library id, and the symbolic it belongs
 * to, and lists the module I/O items that use it. Any such item makes it in use and turns
 * ValidateDelete into the in-use message. For linking, it reports its own GlobalId as
 * DefinitionId, the symbolic's GlobalId as its owner id, and the symbolic's company standard as
 * its owner. Copy fills a new or given instance through TransferFields in a copy-mode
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
    /// A text of an I/O symbolic.
    /// </summary>
    public class IoTextItem : TextItem, IIoTextItem, ILinked, ILinkedOwner, ICopyable
    {
        internal const string TYPE_DISPLAY_STRING = "I/O text";
        internal const string TYPE_ID_STRING = "IOTEXT";

        [Persistent("IsDefault")]
        private bool fIsDefault;
        [Persistent("RootLibraryId")]
        private Guid fRootLibraryId;
        /// <summary>
        /// This is the other side of IoSymbolic's aggregated IoTextItems collection, and its setter
        /// is internal.
        /// </summary>
        [Persistent("IoSymbolic"), Association("IoSymbolic-IoTextItem")]
        private IoSymbolic fIoSymbolic;

        public IoTextItem(Session session) : base(session) { }

        public IoTextItem(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fIsDefault")]
        public bool IsDefault { get => fIsDefault; set => SetPropertyValue(nameof(IsDefault), ref fIsDefault, value); }

        [PersistentAlias("fRootLibraryId")]
        public Guid RootLibraryId { get => fRootLibraryId; internal set => SetPropertyValue(nameof(RootLibraryId), ref fRootLibraryId, value); }

        [PersistentAlias("fIoSymbolic")]
        public IoSymbolic IoSymbolic { get => fIoSymbolic; internal set => SetPropertyValue(nameof(IoSymbolic), ref fIoSymbolic, value); }

        [Association("IoTextItem-ModuleIo")]
        public XPCollection<ModuleIo> ModuleIos => GetCollection<ModuleIo>(nameof(ModuleIos));

        public bool InUse => ModuleIos.Any();
        public Guid DefinitionId => GlobalId;
        /// <summary>
        /// Guid.Empty when no symbolic is set. The owner id here is the symbolic's GlobalId, while
        /// GetOwner returns the symbolic's standard.
        /// </summary>
        public Guid OwnerDefinitionId => IoSymbolic?.GlobalId ?? Guid.Empty;
        /// <summary>
        /// Takes two hops, so it returns null when no symbolic is set or when the symbolic has no
        /// standard.
        /// </summary>
        public ILinkedOwner GetOwner() => IoSymbolic?.CompanyStandard;
        public override string ValidateDelete() => InUse ? MessageCatalog.Lookup(App.ResourceKeys.Delete_InUse) : base.ValidateDelete();

        IIoSymbolic IIoTextItem.IoSymbolic => IoSymbolic;

        /// <summary>
        /// The new item is created in this session and receives IsDefault, RootLibraryId and
        /// IoSymbolic, plus whatever the base TransferFields copies.
        /// </summary>
        public ICopyable Copy() => Copy(new IoTextItem(Session));

        public ICopyable Copy(ICopyable destination)
        {
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, (IoTextItem)destination, info);
            return destination;
        }

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (IoTextItem)source;
            var to = (IoTextItem)copy;
            // The base call copies the TextItem part first; these lines then add the fields
            // declared in this class.
            to.fIsDefault = from.fIsDefault;
            to.fRootLibraryId = from.fRootLibraryId;
            to.fIoSymbolic = from.fIoSymbolic;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // A set symbolic is replaced, through the setter, by the transfer info's lookup
            // result. IsDefault and RootLibraryId need no lookup.
            if (fIoSymbolic != null) IoSymbolic = transferInfo.LookUpItem(fIoSymbolic);
        }
    }
}
