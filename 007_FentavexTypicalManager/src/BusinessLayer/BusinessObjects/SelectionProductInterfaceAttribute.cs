/*
 * Stores one attribute value of a selection product interface as text, with an inherit flag that
 * makes it take another attribute's value instead. ValueAsObject is the central read. With Inherit
 * set it returns the source attribute's ValueAsObject, which may inherit in turn; otherwise it
 * returns its own ValueAsText. Name and description come from the product interface attribute
 * whose GlobalId equals ProductInterfaceAttributeId inside the owning interface's product
 * interface. An optional attribute relation exposes its source and value attributes. Copying
 * follows the same TransferFields then ResolveReferences order as the other objects.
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
    /// An attribute of a product interface a product offers; it may take its value from the connected interface.
    /// </summary>
    public class SelectionProductInterfaceAttribute : FentavexOid, ISelectionProductInterfaceAttribute
    {
        internal const string TYPE_DISPLAY_STRING = "Selection product interface attribute";
        internal const string TYPE_ID_STRING = "SELPRINATT";

        /// <summary>
        /// When true, the value comes from Source and IsEditable is false.
        /// </summary>
        [Persistent("Inherit")]
        private bool fInherit;
        [Persistent("Selected")]
        private bool fSelected;
        [Persistent("IsRoot")]
        private bool fIsRoot;
        [Persistent("DefinitionId")]
        private Guid fDefinitionId;
        /// <summary>
        /// Matched against the GlobalId of the product interface's attributes, not held as an
        /// object reference.
        /// </summary>
        [Persistent("ProductInterfaceAttributeId")]
        private Guid fProductInterfaceAttributeId;
        [Persistent("ValueAsText")]
        private string fValueAsText;
        [Persistent("SelectionProductInterface"), Association("SelectionProductInterface-SelectionProductInterfaceAttribute")]
        private SelectionProductInterface fSelectionProductInterface;
        /// <summary>
        /// A plain reference with no association, so the source attribute keeps no list of the
        /// attributes that inherit from it.
        /// </summary>
        [Persistent("Source")]
        private SelectionProductInterfaceAttribute fSource;
        [Persistent("AttributeRelation"), Association("AttributeRelation-SelectionProductInterfaceAttribute")]
        private AttributeRelation fAttributeRelation;

        public SelectionProductInterfaceAttribute(Session session) : base(session) { }

        public SelectionProductInterfaceAttribute(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fInherit")]
        public bool Inherit { get => fInherit; set => SetPropertyValue(nameof(Inherit), ref fInherit, value); }

        [PersistentAlias("fSelected")]
        public bool Selected { get => fSelected; set => SetPropertyValue(nameof(Selected), ref fSelected, value); }

        [PersistentAlias("fIsRoot")]
        public bool IsRoot { get => fIsRoot; internal set => SetPropertyValue(nameof(IsRoot), ref fIsRoot, value); }

        [PersistentAlias("fDefinitionId")]
        public Guid DefinitionId { get => fDefinitionId; internal set => SetPropertyValue(nameof(DefinitionId), ref fDefinitionId, value); }

        [PersistentAlias("fProductInterfaceAttributeId")]
        public Guid ProductInterfaceAttributeId { get => fProductInterfaceAttributeId; set => SetPropertyValue(nameof(ProductInterfaceAttributeId), ref fProductInterfaceAttributeId, value); }

        [PersistentAlias("fValueAsText")]
        public string ValueAsText { get => fValueAsText; set => SetPropertyValue(nameof(ValueAsText), ref fValueAsText, value); }

        [PersistentAlias("fSelectionProductInterface")]
        public SelectionProductInterface SelectionProductInterface { get => fSelectionProductInterface; internal set => SetPropertyValue(nameof(SelectionProductInterface), ref fSelectionProductInterface, value); }

        [PersistentAlias("fSource")]
        public SelectionProductInterfaceAttribute Source { get => fSource; set => SetPropertyValue(nameof(Source), ref fSource, value); }

        [PersistentAlias("fAttributeRelation")]
        public AttributeRelation AttributeRelation { get => fAttributeRelation; set => SetPropertyValue(nameof(AttributeRelation), ref fAttributeRelation, value); }

        IAttributeRelation IAttributeRelatable.AttributeRelation => AttributeRelation;
        public string Name => ProductInterfaceAttribute?.Name;
        public string Description => ProductInterfaceAttribute?.Description;
        /// <summary>
        /// Searches the owning interface's product interface attributes each time it is read. Null
        /// when the owner or its product interface is missing, or when no attribute has this
        /// GlobalId.
        /// </summary>
        public ProductInterfaceAttribute ProductInterfaceAttribute => SelectionProductInterface?.ProductInterface?.ProductInterfaceAttributes.FirstOrDefault(a => a.GlobalId == ProductInterfaceAttributeId);
        /// <summary>
        /// Reads the source's ValueAsObject, so inheritance follows the Source links. If A inherits
        /// from B, and B does not inherit and holds "24", A gives "24". Null when Source is null.
        /// </summary>
        public object SourceValue => Source?.ValueAsObject;
        public bool IsEditable => !Inherit;
        public IAttributeBase AttributeRelationSourceAttribute => AttributeRelation?.SourceAttribute;
        public IAttributeBase AttributeRelationValueAttribute => AttributeRelation?.ValueAttribute;
        public bool HasRelation => AttributeRelation != null;
        public IProduct Product => SelectionProductInterface?.Product;
        /// <summary>
        /// Parses the stored text with the invariant culture and NumberStyles.Any: "12.5" gives
        /// 12.5, while "abc" or null gives null. It reads ValueAsText, so an inherited value is not
        /// considered.
        /// </summary>
        public double? ValueAsNumeric => double.TryParse(ValueAsText, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out var v) ? v : (double?)null;
        /// <summary>
        /// The setter always writes ValueAsText from value.ToString(), even while Inherit is set.
        /// Such a write only shows once Inherit is cleared, and a null value stores null.
        /// </summary>
        public object ValueAsObject { get => Inherit ? SourceValue : ValueAsText; set => ValueAsText = value?.ToString(); }
        /// <summary>
        /// The attribute's own text, whatever Inherit says.
        /// </summary>
        public string ValueOriginal => ValueAsText;
        /// <summary>
        /// Guid.Empty when no selection interface owns this attribute.
        /// </summary>
        public Guid OwnerDefinitionId => SelectionProductInterface?.DefinitionId ?? Guid.Empty;
        public ILinkedOwner GetOwner() => SelectionProductInterface;

        ISelectionProductInterface ISelectionProductInterfaceAttribute.SelectionProductInterface => SelectionProductInterface;
        ISelectionProductInterfaceAttribute ISelectionProductInterfaceAttribute.Source => Source;

        /// <summary>
        /// Copies every stored field directly, including Inherit and the text, so the copy yields
        /// the same value once its references are resolved.
        /// </summary>
        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (SelectionProductInterfaceAttribute)source;
            var to = (SelectionProductInterfaceAttribute)copy;
            to.fInherit = from.fInherit;
            to.fSelected = from.fSelected;
            to.fIsRoot = from.fIsRoot;
            to.fDefinitionId = from.fDefinitionId;
            to.fProductInterfaceAttributeId = from.fProductInterfaceAttributeId;
            to.fValueAsText = from.fValueAsText;
            to.fSelectionProductInterface = from.fSelectionProductInterface;
            to.fSource = from.fSource;
            to.fAttributeRelation = from.fAttributeRelation;
        }

        /// <summary>
        /// Replaces the owner, Source and relation with what the transfer info returns; the Guid
        /// ids stay as copied.
        /// </summary>
        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fSelectionProductInterface != null) SelectionProductInterface = transferInfo.LookUpItem(fSelectionProductInterface);
            if (fSource != null) Source = transferInfo.LookUpItem(fSource);
            if (fAttributeRelation != null) AttributeRelation = transferInfo.LookUpItem(fAttributeRelation);
        }
    }
}
