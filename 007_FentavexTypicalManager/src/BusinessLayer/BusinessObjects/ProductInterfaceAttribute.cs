/*
 * Stores one attribute attached to a product interface: its name, description, inherit flag and
 * the id of the attribute base it comes from. The owning interface serves as both the link owner
 * and the source of the owner id. Copying runs in two steps driven by the base class.
 * TransferFields first copies every field straight across, including the reference to the source's
 * owner, and ResolveReferences afterwards swaps that reference for whatever the transfer info maps
 * it to.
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
    /// An attribute a product interface passes on.
    /// </summary>
    public class ProductInterfaceAttribute : FentavexOid, IProductInterfaceAttribute
    {
        internal const string TYPE_DISPLAY_STRING = "Product interface attribute";
        internal const string TYPE_ID_STRING = "PRODINTATT";

        [Persistent("Name")]
        private string fName;
        [Persistent("Description")]
        private string fDescription;
        [Persistent("Inherit")]
        private bool fInherit;
        [Persistent("AttributeBaseId")]
        private Guid fAttributeBaseId;
        /// <summary>
        /// Other end of the ProductInterface-ProductInterfaceAttribute association. Writing it
        /// through the property lets XPO keep the interface's attribute collection in step with
        /// this reference.
        /// </summary>
        [Persistent("ProductInterface"), Association("ProductInterface-ProductInterfaceAttribute")]
        private ProductInterface fProductInterface;

        public ProductInterfaceAttribute(Session session) : base(session) { }

        public ProductInterfaceAttribute(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fName")]
        public string Name { get => fName; set => SetPropertyValue(nameof(Name), ref fName, value); }

        [PersistentAlias("fDescription")]
        public string Description { get => fDescription; set => SetPropertyValue(nameof(Description), ref fDescription, value); }

        [PersistentAlias("fInherit")]
        public bool Inherit { get => fInherit; set => SetPropertyValue(nameof(Inherit), ref fInherit, value); }

        [PersistentAlias("fAttributeBaseId")]
        public Guid AttributeBaseId { get => fAttributeBaseId; set => SetPropertyValue(nameof(AttributeBaseId), ref fAttributeBaseId, value); }

        [PersistentAlias("fProductInterface")]
        public ProductInterface ProductInterface { get => fProductInterface; internal set => SetPropertyValue(nameof(ProductInterface), ref fProductInterface, value); }

        /// <summary>
        /// Returns an empty Guid when no interface is set, so an unattached attribute reports no
        /// owner instead of throwing.
        /// </summary>
        public Guid OwnerDefinitionId => ProductInterface?.GlobalId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => ProductInterface;

        IProductInterface IProductInterfaceAttribute.ProductInterface => ProductInterface;

        /// <summary>
        /// Assigns the fields directly instead of through the properties, so no change notification
        /// or association update happens here. Until ResolveReferences runs, the copy still points
        /// at the source's interface.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (ProductInterfaceAttribute)source;
            var to = (ProductInterfaceAttribute)copy;
            to.fName = from.fName;
            to.fDescription = from.fDescription;
            to.fInherit = from.fInherit;
            to.fAttributeBaseId = from.fAttributeBaseId;
            to.fProductInterface = from.fProductInterface;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Goes through the property so the association registers the looked-up interface. The
            // step is skipped when the source had no interface, which leaves the copy unattached.
            if (fProductInterface != null) ProductInterface = transferInfo.LookUpItem(fProductInterface);
        }
    }
}
