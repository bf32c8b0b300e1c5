/*
 * Persists an electrical part's three references: the owning product, an optional I/O point and
 * the I/O module base it sits on. Each is kept in a private field mapped to a column and an XPO
 * association, and exposed through a property whose setter goes through SetPropertyValue. Copying
 * and deriving run in two steps: TransferFields writes the source's raw references straight into
 * the new object's fields, and ResolveReferences then swaps each non-null one for what the
 * transfer info's LookUpItem returns. Panel is not stored separately; it is IoBaseModule viewed as
 * a Panel.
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
    /// An electrical part of a product, optionally linked to an I/O module and placed on a panel or I/O module.
    /// </summary>
    public class ModuleElectrical : ModuleBase, IModuleElectrical
    {
        internal const string TYPE_DISPLAY_STRING = "Electrical module";
        internal const string TYPE_ID_STRING = "MODELEC";

        /// <summary>
        /// The association names pair these fields with the collections on the other side, such as
        /// ModuleIo.ModuleElectricals, and XPO links the two ends only when the strings match
        /// exactly.
        /// </summary>
        [Persistent("Product"), Association("Product-ModuleElectrical")]
        private Product fProduct;
        [Persistent("ModuleIo"), Association("ModuleIo-ModuleElectrical")]
        private ModuleIo fModuleIo;
        [Persistent("IoBaseModule"), Association("IoModuleBase-ModuleElectrical")]
        private IoModuleBase fIoBaseModule;

        public ModuleElectrical(Session session) : base(session) { }

        public ModuleElectrical(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fProduct")]
        public Product Product { get => fProduct; internal set => SetPropertyValue(nameof(Product), ref fProduct, value); }

        [PersistentAlias("fModuleIo")]
        public ModuleIo ModuleIo { get => fModuleIo; set => SetPropertyValue(nameof(ModuleIo), ref fModuleIo, value); }

        [PersistentAlias("fIoBaseModule")]
        public IoModuleBase IoBaseModule { get => fIoBaseModule; set => SetPropertyValue(nameof(IoBaseModule), ref fIoBaseModule, value); }

        [Association("ModuleElectrical-SelectionTypicalElectrical"), Aggregated]
        public XPCollection<SelectionTypicalElectrical> SelectionTypicalElectricals => GetCollection<SelectionTypicalElectrical>(nameof(SelectionTypicalElectricals));

        public bool IsLinkedToIo => ModuleIo != null;
        IModuleIo ILinkedIO.ModuleIo => ModuleIo;
        /// <summary>
        /// This is null whenever IoBaseModule is null or is an IoModuleBase other than a Panel,
        /// because the as cast yields null rather than throwing.
        /// </summary>
        public Panel Panel => IoBaseModule as Panel;
        IPanel IModuleElectrical.Panel => Panel;
        IProduct IProductRelatable.Product => Product;
        public override IAttributeContainer TopAttributeContainer => Product;
        /// <summary>
        /// The product owns the module when one is set; with no product the owner search falls back
        /// to the base class.
        /// </summary>
        public override ILinkedOwner GetOwner() => (ILinkedOwner)Product ?? base.GetOwner();
        /// <summary>
        /// Product is set on the fresh object up front, so the copy stays under the source's
        /// product.
        /// </summary>
        public override ICopyable Copy() => Copy(new ModuleElectrical(Session) { Product = Product });
        public override IRootDerived Derive(ITransferInfo transferInfo) => new ModuleElectrical(Session, this, transferInfo) { IsRoot = false };

        IEnumerable<ISelectionTypicalElectrical> IModuleElectrical.SelectionTypicalElectricals => SelectionTypicalElectricals;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ModuleElectrical)source;
            var to = (ModuleElectrical)copy;
            // These are plain field writes, not SetPropertyValue, so they raise no property-change
            // handling. The references still point at the source's objects until ResolveReferences
            // maps them.
            to.fProduct = from.fProduct;
            to.fModuleIo = from.fModuleIo;
            to.fIoBaseModule = from.fIoBaseModule;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fProduct != null) Product = transferInfo.LookUpItem(fProduct);
            if (fModuleIo != null) ModuleIo = transferInfo.LookUpItem(fModuleIo);
            if (fIoBaseModule != null) IoBaseModule = transferInfo.LookUpItem(fIoBaseModule);
        }
    }
}
