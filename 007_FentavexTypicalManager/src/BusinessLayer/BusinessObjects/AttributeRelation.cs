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
    /// A relation of a product that gives attributes the value of a source attribute.
    /// </summary>
    public class AttributeRelation : FentavexOid, IAttributeRelation, IRootDerived
    {
        internal const string TYPE_DISPLAY_STRING = "Attribute relation";
        internal const string TYPE_ID_STRING = "ATTRRELAT";

        [Persistent("IsRoot")]
        private bool fIsRoot;
        [Persistent("RelationId")]
        private int fRelationId;
        [Persistent("DefinitionId")]
        private Guid fDefinitionId;
        [Persistent("RootLibraryId")]
        private Guid fRootLibraryId;
        [Persistent("Type")]
        private AttributeRelationType fType;
        [Persistent("Product"), Association("Product-AttributeRelation")]
        private Product fProduct;
        [Persistent("ValueAttribute")]
        private AttributeBase fValueAttribute;
        [Persistent("SourceAttribute")]
        private AttributeBase fSourceAttribute;

        public AttributeRelation(Session session) : base(session) { }

        public AttributeRelation(Session session, FentavexBase source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [PersistentAlias("fIsRoot")]
        public bool IsRoot { get => fIsRoot; internal set => SetPropertyValue(nameof(IsRoot), ref fIsRoot, value); }

        [PersistentAlias("fRelationId")]
        public int RelationId { get => fRelationId; set => SetPropertyValue(nameof(RelationId), ref fRelationId, value); }

        [PersistentAlias("fDefinitionId")]
        public Guid DefinitionId { get => fDefinitionId; internal set => SetPropertyValue(nameof(DefinitionId), ref fDefinitionId, value); }

        [PersistentAlias("fRootLibraryId")]
        public Guid RootLibraryId { get => fRootLibraryId; internal set => SetPropertyValue(nameof(RootLibraryId), ref fRootLibraryId, value); }

        [PersistentAlias("fType")]
        public AttributeRelationType Type { get => fType; set => SetPropertyValue(nameof(Type), ref fType, value); }

        [PersistentAlias("fProduct")]
        public Product Product { get => fProduct; internal set => SetPropertyValue(nameof(Product), ref fProduct, value); }

        [PersistentAlias("fValueAttribute")]
        public AttributeBase ValueAttribute { get => fValueAttribute; set => SetPropertyValue(nameof(ValueAttribute), ref fValueAttribute, value); }

        [PersistentAlias("fSourceAttribute")]
        public AttributeBase SourceAttribute { get => fSourceAttribute; set => SetPropertyValue(nameof(SourceAttribute), ref fSourceAttribute, value); }

        [Association("AttributeRelation-AttributeBase")]
        public XPCollection<AttributeBase> AttributeBases => GetCollection<AttributeBase>(nameof(AttributeBases));

        [Association("AttributeRelation-SelectionProductInterfaceAttribute")]
        public XPCollection<SelectionProductInterfaceAttribute> SelectionProductInterfaceAttributes => GetCollection<SelectionProductInterfaceAttribute>(nameof(SelectionProductInterfaceAttributes));

        IEnumerable<IAttributeBase> IAttributeRelation.AttributeBases => AttributeBases;
        public IEnumerable<IAttributeRelatable> Attributes => AttributeBases.OfType<IAttributeRelatable>().Concat(SelectionProductInterfaceAttributes);
        public int SourceAttributeOwnerModuleKey => (SourceAttribute?.Module as ModuleBase)?.ModuleKey ?? 0;
        public Guid SourceAttributeDefinitionId => SourceAttribute?.DefinitionId ?? Guid.Empty;
        public double? ValueAsNumeric => ValueAttribute?.ValueAsNumeric;
        public string ValueAsText => ValueAttribute?.ValueAsText;
        public object ValueAsObject { get => ValueAttribute?.ValueAsObject; set { if (ValueAttribute != null) ValueAttribute.ValueAsObject = value; } }
        public string ValueOriginal => ValueAttribute?.ValueOriginal;
        public bool IsDerived => !IsRoot;
        public IRootDerived Derive(ITransferInfo transferInfo) => new AttributeRelation(Session, this, transferInfo) { IsRoot = false };

        IProduct IAttributeRelation.Product => Product;
        IAttributeBase IAttributeRelation.ValueAttribute => ValueAttribute;
        IAttributeBase IAttributeRelation.SourceAttribute => SourceAttribute;
        IEnumerable<ISelectionProductInterfaceAttribute> IAttributeRelation.SelectionProductInterfaceAttributes => SelectionProductInterfaceAttributes;

        protected override void TransferFields(FentavexBase source, FentavexBase copy, ITransferInfo transferInfo)
        {
            base.TransferFields(source, copy, transferInfo);
            var from = (AttributeRelation)source;
            var to = (AttributeRelation)copy;
            to.fIsRoot = from.fIsRoot;
            to.fRelationId = from.fRelationId;
            to.fDefinitionId = from.fDefinitionId;
            to.fRootLibraryId = from.fRootLibraryId;
            to.fType = from.fType;
            to.fProduct = from.fProduct;
            to.fValueAttribute = from.fValueAttribute;
            to.fSourceAttribute = from.fSourceAttribute;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            if (fProduct != null) Product = transferInfo.LookUpItem(fProduct);
            if (fValueAttribute != null) ValueAttribute = transferInfo.LookUpItem(fValueAttribute);
            if (fSourceAttribute != null) SourceAttribute = transferInfo.LookUpItem(fSourceAttribute);
        }
    }
}
