/*
 * Stores one I/O point of a product: its lock and spare flags, its signal type, symbolic, text,
 * type, panel, channel and product. It also holds the allowed signal types as aggregated
 * ModuleIoSignalType link records, plus non-aggregated lists of the electrical, software and
 * document modules tied to it. Several read-only flags decide what a user may edit, all derived
 * from IsRoot, IsLocked and whether a channel is assigned here or on any instance. Copy and Derive
 * use the same two-step transfer as the other modules: raw fields are copied first, then each
 * non-null reference is replaced through the transfer info.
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
    /// An I/O point of a product: its type, signal type, symbolic and text.
    /// </summary>
    public class ModuleIo : ModuleBase, IModuleIo
    {
        internal const string TYPE_DISPLAY_STRING = "I/O module";
        internal const string TYPE_ID_STRING = "MODIO";

        [Persistent("IsLocked")]
        private bool fIsLocked;
        [Persistent("IsSpare")]
        private bool fIsSpare;
        [Persistent("IoSignalType")]
        private IoSignalType fIoSignalType;
        [Persistent("IoSymbolic"), Association("IoSymbolic-ModuleIo")]
        private IoSymbolic fIoSymbolic;
        [Persistent("IoTextItem"), Association("IoTextItem-ModuleIo")]
        private IoTextItem fIoTextItem;
        [Persistent("IoType"), Association("IoType-ModuleIo")]
        private IoType fIoType;
        [Persistent("Panel"), Association("Panel-ModuleIo")]
        private Panel fPanel;
        [Persistent("IoChannel")]
        private IoChannel fIoChannel;
        [Persistent("Product"), Association("Product-ModuleIo")]
        private Product fProduct;

        public ModuleIo(Session session) : base(session) { }

        public ModuleIo(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fIsLocked")]
        public bool IsLocked { get => fIsLocked; set => SetPropertyValue(nameof(IsLocked), ref fIsLocked, value); }

        [PersistentAlias("fIsSpare")]
        public bool IsSpare { get => fIsSpare; set => SetPropertyValue(nameof(IsSpare), ref fIsSpare, value); }

        [PersistentAlias("fIoSignalType")]
        public IoSignalType IoSignalType { get => fIoSignalType; set => SetPropertyValue(nameof(IoSignalType), ref fIoSignalType, value); }

        [PersistentAlias("fIoSymbolic")]
        public IoSymbolic IoSymbolic { get => fIoSymbolic; set => SetPropertyValue(nameof(IoSymbolic), ref fIoSymbolic, value); }

        [PersistentAlias("fIoTextItem")]
        public IoTextItem IoTextItem { get => fIoTextItem; set => SetPropertyValue(nameof(IoTextItem), ref fIoTextItem, value); }

        [PersistentAlias("fIoType")]
        public IoType IoType { get => fIoType; set => SetPropertyValue(nameof(IoType), ref fIoType, value); }

        [PersistentAlias("fPanel")]
        public Panel Panel { get => fPanel; set => SetPropertyValue(nameof(Panel), ref fPanel, value); }

        [PersistentAlias("fIoChannel")]
        public IoChannel IoChannel { get => fIoChannel; set => SetPropertyValue(nameof(IoChannel), ref fIoChannel, value); }

        [PersistentAlias("fProduct")]
        public Product Product { get => fProduct; internal set => SetPropertyValue(nameof(Product), ref fProduct, value); }

        [Association("ModuleIo-ModuleIoSignalType"), Aggregated]
        public XPCollection<ModuleIoSignalType> ModuleIoSignalTypes => GetCollection<ModuleIoSignalType>(nameof(ModuleIoSignalTypes));

        /// <summary>
        /// This collection is not aggregated, unlike the signal type links, so deleting this module
        /// does not cascade to its electrical, software or document modules through this
        /// association.
        /// </summary>
        [Association("ModuleIo-ModuleElectrical")]
        public XPCollection<ModuleElectrical> ModuleElectricals => GetCollection<ModuleElectrical>(nameof(ModuleElectricals));

        [Association("ModuleIo-ModuleSoftware")]
        public XPCollection<ModuleSoftware> ModuleSoftwares => GetCollection<ModuleSoftware>(nameof(ModuleSoftwares));

        [Association("ModuleIo-ModuleDocument")]
        public XPCollection<ModuleDocument> ModuleDocuments => GetCollection<ModuleDocument>(nameof(ModuleDocuments));

        [Association("ModuleIo-InstanceModuleIoDE"), Aggregated]
        public XPCollection<InstanceModuleIoDE> InstanceModuleIos => GetCollection<InstanceModuleIoDE>(nameof(InstanceModuleIos));

        /// <summary>
        /// These explicit interface setters cast to the concrete type, so a caller must pass the
        /// class from this namespace. Any other implementation of the interface throws
        /// InvalidCastException, while null passes through unchanged.
        /// </summary>
        IIoSignalType IModuleIo.IoSignalType { get => IoSignalType; set => IoSignalType = (IoSignalType)value; }
        IIoSymbolic IModuleIo.IoSymbolic { get => IoSymbolic; set => IoSymbolic = (IoSymbolic)value; }
        IIoTextItem IModuleIo.IoTextItem { get => IoTextItem; set => IoTextItem = (IoTextItem)value; }
        IIoChannel IModuleIo.IoChannel { get => IoChannel; set => IoChannel = (IoChannel)value; }
        IProduct IProductRelatable.Product => Product;
        /// <summary>
        /// The allowed types are read lazily from the link records on each enumeration; a module
        /// with no link records allows an empty set.
        /// </summary>
        public IEnumerable<IoSignalType> AllowedIoSignalTypes => ModuleIoSignalTypes.Select(m => m.IoSignalType);
        IEnumerable<IIoSignalType> IModuleIo.AllowedIoSignalTypes => AllowedIoSignalTypes;
        /// <summary>
        /// The names are joined with "; ": allowed types named Alpha and Beta give "Alpha; Beta",
        /// and no allowed types give an empty string.
        /// </summary>
        public string AllowedIoSignalTypesAsString => string.Join("; ", AllowedIoSignalTypes.Select(s => s.Name));
        /// <summary>
        /// This is true when the module's own channel is set or when any of its instances has one;
        /// an instance without a channel does not count.
        /// </summary>
        public bool IsAssigned => IoChannel != null || InstanceModuleIos.Any(i => i.IoChannel != null);
        /// <summary>
        /// Only a root module can answer true. It builds a session query for any non-root module
        /// with the same DefinitionId and a channel, and that query runs again on every read.
        /// </summary>
        public bool HasAssignedModuleIoInDerived => IsRoot && Session.Query<ModuleIo>().Any(m => !m.IsRoot && m.DefinitionId == DefinitionId && m.IoChannel != null);
        /// <summary>
        /// Type and spare flag are frozen once a channel is assigned or the module is derived. For
        /// example, a root with one instance holding a channel gives IsAssigned true, so both flags
        /// are false.
        /// </summary>
        public bool IsIoTypeEditable => IsRoot && !IsAssigned;
        public bool IsAllowedIoSignalTypeEditable => IsRoot;
        /// <summary>
        /// Unlike the other flags, this depends only on IsLocked, so a derived module can still
        /// change its signal type while it is unlocked.
        /// </summary>
        public bool IsIoSignalTypeEditable => !IsLocked;
        public bool IsSpareEditable => IsRoot && !IsAssigned;
        /// <summary>
        /// Having instances alone makes the module in use, whatever the base class reports.
        /// </summary>
        public override bool InUse => InstanceModuleIos.Any() || base.InUse;
        public override ILinkedOwner GetOwner() => (ILinkedOwner)Product ?? base.GetOwner();
        public override ICopyable Copy() => Copy(new ModuleIo(Session) { Product = Product });
        public override IRootDerived Derive(ITransferInfo transferInfo) => new ModuleIo(Session, this, transferInfo) { IsRoot = false };

        IIoType IModuleIo.IoType => IoType;
        IPanel IModuleIo.Panel => Panel;
        IEnumerable<IModuleElectrical> IModuleIo.ModuleElectricals => ModuleElectricals;
        IEnumerable<IModuleSoftware> IModuleIo.ModuleSoftwares => ModuleSoftwares;
        IEnumerable<IModuleDocument> IModuleIo.ModuleDocuments => ModuleDocuments;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ModuleIo)source;
            var to = (ModuleIo)copy;
            // These are raw field copies that bypass SetPropertyValue; the reference fields keep
            // pointing at the source's objects until ResolveReferences maps them.
            to.fIsLocked = from.fIsLocked;
            to.fIsSpare = from.fIsSpare;
            to.fIoSignalType = from.fIoSignalType;
            to.fIoSymbolic = from.fIoSymbolic;
            to.fIoTextItem = from.fIoTextItem;
            to.fIoType = from.fIoType;
            to.fPanel = from.fPanel;
            to.fIoChannel = from.fIoChannel;
            to.fProduct = from.fProduct;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Each reference is looked up only when it is set, so a null stays null and LookUpItem
            // is never called with null. The assignment goes through the property setter.
            if (fIoSignalType != null) IoSignalType = transferInfo.LookUpItem(fIoSignalType);
            if (fIoSymbolic != null) IoSymbolic = transferInfo.LookUpItem(fIoSymbolic);
            if (fIoTextItem != null) IoTextItem = transferInfo.LookUpItem(fIoTextItem);
            if (fIoType != null) IoType = transferInfo.LookUpItem(fIoType);
            if (fPanel != null) Panel = transferInfo.LookUpItem(fPanel);
            if (fIoChannel != null) IoChannel = transferInfo.LookUpItem(fIoChannel);
            if (fProduct != null) Product = transferInfo.LookUpItem(fProduct);
        }
    }
}
