/*
 * Adds to the module base what a library I/O station or unit needs: grouping texts and an enabled
 * flag. It also adds root/derived identity through IsRoot, DefinitionId and RootLibraryId, a list
 * position, and links to a product and a hardware product. Subclasses supply the owner, the
 * category, the structure code, and how a copy or a derived item is built. The defaults here
 * return no owner, an empty category, and the name. Copy with a destination fills an existing
 * object through TransferFields inside a copy-mode TransferSession. ResolveReferences then
 * replaces Product and HardwareProduct during a transfer.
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
    /// An I/O station or I/O unit of a library, tied to the product it stands for.
    /// </summary>
    public abstract class IoModuleLibrary : IoModuleBase, IIoModuleLibrary, IRootDerived, ICopyable
    {
        [Persistent("Group")]
        private string fGroup;
        [Persistent("SubGroup")]
        private string fSubGroup;
        [Persistent("Coding")]
        private string fCoding;
        [Persistent("Enabled")]
        private bool fEnabled;
        /// <summary>
        /// IsRoot, DefinitionId and RootLibraryId have internal setters, so only this assembly sets
        /// root/derived identity. IsDerived is simply the negation of IsRoot.
        /// </summary>
        [Persistent("IsRoot")]
        private bool fIsRoot;
        [Persistent("DefinitionId")]
        private Guid fDefinitionId;
        [Persistent("RootLibraryId")]
        private Guid fRootLibraryId;
        [Persistent("Position")]
        private int fPosition;
        [Persistent("Product")]
        private Product fProduct;
        [Persistent("HardwareProduct")]
        private HardwareProduct fHardwareProduct;

        protected IoModuleLibrary(Session session) : base(session) { }

        protected IoModuleLibrary(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        [PersistentAlias("fGroup")]
        public string Group { get => fGroup; set => SetPropertyValue(nameof(Group), ref fGroup, value); }

        [PersistentAlias("fSubGroup")]
        public string SubGroup { get => fSubGroup; set => SetPropertyValue(nameof(SubGroup), ref fSubGroup, value); }

        [PersistentAlias("fCoding")]
        public string Coding { get => fCoding; set => SetPropertyValue(nameof(Coding), ref fCoding, value); }

        [PersistentAlias("fEnabled")]
        public bool Enabled { get => fEnabled; set => SetPropertyValue(nameof(Enabled), ref fEnabled, value); }

        [PersistentAlias("fIsRoot")]
        public bool IsRoot { get => fIsRoot; internal set => SetPropertyValue(nameof(IsRoot), ref fIsRoot, value); }

        [PersistentAlias("fDefinitionId")]
        public Guid DefinitionId { get => fDefinitionId; internal set => SetPropertyValue(nameof(DefinitionId), ref fDefinitionId, value); }

        [PersistentAlias("fRootLibraryId")]
        public Guid RootLibraryId { get => fRootLibraryId; internal set => SetPropertyValue(nameof(RootLibraryId), ref fRootLibraryId, value); }

        [PersistentAlias("fPosition")]
        public int Position { get => fPosition; set => SetPropertyValue(nameof(Position), ref fPosition, value); }

        [PersistentAlias("fProduct")]
        public Product Product { get => fProduct; set => SetPropertyValue(nameof(Product), ref fProduct, value); }

        [PersistentAlias("fHardwareProduct")]
        public HardwareProduct HardwareProduct { get => fHardwareProduct; set => SetPropertyValue(nameof(HardwareProduct), ref fHardwareProduct, value); }

        /// <summary>
        /// Guid.Empty when no product is set. BusinessInstanceProduct likewise yields null when no
        /// hardware product is set.
        /// </summary>
        public Guid ProductGuid => Product?.GlobalId ?? Guid.Empty;
        /// <summary>
        /// The instance product of the hardware product the unit stands in (project units).
        /// </summary>
        public InstanceProduct BusinessInstanceProduct => HardwareProduct?.BusinessInstanceProduct;
        public bool IsDerived => !IsRoot;
        /// <summary>
        /// With the default GetOwner returning null, this is Guid.Empty. Only a subclass that
        /// overrides GetOwner, such as IoStation, yields an owner's DefinitionId.
        /// </summary>
        public Guid OwnerDefinitionId => GetOwner()?.DefinitionId ?? Guid.Empty;
        public virtual ILinkedOwner GetOwner() => null;
        IProduct IIoModuleLibrary.Product => Product;
        IHardwareProduct IIoModuleLibrary.HardwareProduct => HardwareProduct;
        /// <summary>Gives this item the definition id of the item it stands for.</summary>
        internal void Designate(Guid definitionId) => DefinitionId = definitionId;
        /// <summary>The owner and the name of the owner's kind this item is listed under.</summary>
        protected virtual void InnerGetCategory(out ILinkedOwner owner, out string category)
        {
            // By default, the owner is whatever GetOwner returns and the category is an empty
            // string. Subclasses override this to name a category.
            owner = GetOwner();
            category = string.Empty;
        }
        /// <summary>
        /// The default code is just the name. UpdateStructureCodes writes it to the hardware
        /// product and does nothing when no hardware product is set.
        /// </summary>
        protected internal virtual string BuildStructureCode() => Name;
        protected internal virtual void UpdateStructureCodes()
        {
            if (HardwareProduct != null) HardwareProduct.StructureCode = BuildStructureCode();
        }
        /// <summary>
        /// This is a no-op here. ValidateRemove falls back to the delete check, so removal is
        /// refused in exactly the cases where deletion is.
        /// </summary>
        public virtual void UnlinkFromStation() { }
        public virtual string ValidateRemove() => ValidateDelete();
        public abstract ICopyable Copy();
        public virtual ICopyable Copy(ICopyable destination)
        {
            // The destination must be an IoModuleLibrary, or the cast throws. Fields are copied
            // onto it in place, and the same object is returned.
            var copy = (IoModuleLibrary)destination;
            using (var info = new TransferSession(ToggleState.Copy, this))
                TransferFields(this, copy, info);
            return copy;
        }
        public abstract IRootDerived Derive(ITransferInfo transferInfo);
        /// <summary>
        /// An item linked to a hardware product counts as in use even with no modules attached. The
        /// inherited ValidateDelete therefore refuses deletion for it too.
        /// </summary>
        public override bool InUse => HardwareProduct != null || base.InUse;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (IoModuleLibrary)source;
            var to = (IoModuleLibrary)copy;
            to.fGroup = from.fGroup;
            to.fSubGroup = from.fSubGroup;
            to.fCoding = from.fCoding;
            to.fEnabled = from.fEnabled;
            to.fIsRoot = from.fIsRoot;
            to.fDefinitionId = from.fDefinitionId;
            to.fRootLibraryId = from.fRootLibraryId;
            to.fPosition = from.fPosition;
            // Product and HardwareProduct are copied as the same references. ResolveReferences
            // then passes each non-null one through the transfer info's lookup.
            to.fProduct = from.fProduct;
            to.fHardwareProduct = from.fHardwareProduct;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fProduct != null) Product = transferInfo.LookUpItem(fProduct);
            if (fHardwareProduct != null) HardwareProduct = transferInfo.LookUpItem(fHardwareProduct);
        }
    }
}
