/*
 * A document module that belongs to a product, may be linked to an I/O module, and owns its
 * typical-document selections. Its owner is the product when set, otherwise the library. Copy
 * builds a new document on the same product and fills it through the base copy. Derive builds one
 * through the transfer constructor and marks it as not root. Transfers copy the product and I/O
 * references raw and then remap them.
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
    /// A document part of a product, optionally linked to an I/O module.
    /// </summary>
    public class ModuleDocument : ModuleBase, IModuleDocument
    {
        internal const string TYPE_DISPLAY_STRING = "Document module";
        internal const string TYPE_ID_STRING = "MODDOC";

        /// <summary>
        /// Owning product; the setter is internal, and GetOwner prefers this over the library.
        /// </summary>
        [Persistent("Product"), Association("Product-ModuleDocument")]
        private Product fProduct;
        /// <summary>
        /// Optional link to an I/O module; IsLinkedToIo is true exactly when this is set.
        /// </summary>
        [Persistent("ModuleIo"), Association("ModuleIo-ModuleDocument")]
        private ModuleIo fModuleIo;

        public ModuleDocument(Session session) : base(session) { }

        public ModuleDocument(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fProduct")]
        public Product Product { get => fProduct; internal set => SetPropertyValue(nameof(Product), ref fProduct, value); }

        [PersistentAlias("fModuleIo")]
        public ModuleIo ModuleIo { get => fModuleIo; set => SetPropertyValue(nameof(ModuleIo), ref fModuleIo, value); }

        /// <summary>
        /// Aggregated, so deleting the document in XPO also deletes its selections.
        /// </summary>
        [Association("ModuleDocument-SelectionTypicalDocument"), Aggregated]
        public XPCollection<SelectionTypicalDocument> SelectionTypicalDocuments => GetCollection<SelectionTypicalDocument>(nameof(SelectionTypicalDocuments));

        public bool IsLinkedToIo => ModuleIo != null;
        IModuleIo ILinkedIO.ModuleIo => ModuleIo;
        IProduct IProductRelatable.Product => Product;
        /// <summary>
        /// Falls back to the library only when Product is null.
        /// </summary>
        public override ILinkedOwner GetOwner() => (ILinkedOwner)Product ?? base.GetOwner();
        /// <summary>
        /// The product is set before the copy; TransferFields then copies fProduct from this object
        /// as well.
        /// </summary>
        public override ICopyable Copy() => Copy(new ModuleDocument(Session) { Product = Product });
        /// <summary>
        /// IsRoot is set to false after the transfer constructor runs, so the result is always a
        /// derived module.
        /// </summary>
        public override IRootDerived Derive(ITransferInfo transferInfo) => new ModuleDocument(Session, this, transferInfo) { IsRoot = false };

        IEnumerable<ISelectionTypicalDocument> IModuleDocument.SelectionTypicalDocuments => SelectionTypicalDocuments;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            // Base fields, including the definition id rule for deriving, are handled before the
            // two references here.
            base.TransferFields(source, copy, transferInfo);
            var from = (ModuleDocument)source;
            var to = (ModuleDocument)copy;
            to.fProduct = from.fProduct;
            to.fModuleIo = from.fModuleIo;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Each non-null reference is replaced by the item transferInfo maps it to; null
            // references stay null.
            if (fProduct != null) Product = transferInfo.LookUpItem(fProduct);
            if (fModuleIo != null) ModuleIo = transferInfo.LookUpItem(fModuleIo);
        }
    }
}
