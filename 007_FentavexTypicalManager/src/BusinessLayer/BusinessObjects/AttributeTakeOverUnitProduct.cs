/*
 * Takes over a product attribute for a unit by storing only an attribute definition id. It
 * resolves the country-dependent attribute from that id on demand through AttributeCopier, using
 * the session and RootLibraryId. When copied, ResolveReferences remaps the id to the copied
 * attribute's definition, and ChangeAttributeDefinition lets internal callers repoint it. The
 * display text joins the type label with the resolved attribute's name.
 */
using System;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Columns are stored in the parent class's table rather than in a table of their own.
    /// </summary>
    [MapInheritance(MapInheritanceType.ParentTable)]
    public class AttributeTakeOverUnitProduct : AttributeTakeOver, IProductAttributeCarrier
    {
        private const string TYPE_DISPLAY_STRING = @"Take over Unit product attribute";
        internal const string TYPE_ID_STRING = @"ATTTOUNPRD";

        public AttributeTakeOverUnitProduct(Session session) : base(session)
        {
        }

        public AttributeTakeOverUnitProduct(Session session, AttributeTakeOver source, ITransferInfo transferInfo) : base(session, source, transferInfo)
        {
        }

        public override string TypeDisp => TYPE_DISPLAY_STRING;

        public override string TypeId => TYPE_ID_STRING;

        [NonPersistent] IAttributeBase IProductAttributeCarrier.ProductAttribute => ProductAttribute;

        /// <summary>
        /// Looked up again on every access and never cached, so a changed AttributeDefinitionId
        /// takes effect on the next read.
        /// </summary>
        protected IAttributeBase ProductAttribute => AttributeCopier.CountryDependentAttributeById(AttributeDefinitionId, Session, RootLibraryId);

        internal void ChangeAttributeDefinition(IAttributeBase attributeBase)
        {
            // Null input or an unchanged id leaves the property alone, so it is not set again
            // needlessly.
            if (attributeBase == null || attributeBase.DefinitionId == AttributeDefinitionId) return;
            AttributeDefinitionId = attributeBase.DefinitionId;
        }

        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo)
        {
            base.ResolveReferences(source, transferInfo);
            // Only copying remaps the id; other transfers keep the stored id as is.
            if (!transferInfo.IsCopying) return;
            var attributteBase = transferInfo.LookUpItem<AttributeBase>(AttributeDefinitionId);
            // If the transfer holds no copied item for this id, the original id stays.
            if (attributteBase != null) AttributeDefinitionId = attributteBase.DefinitionId;
        }
        protected internal override string ComputeTypeAsString()
        {
            // The attribute name is appended directly after the label, with no separator.
            return TYPE_DISPLAY_STRING + DefaultDisplayStringMain();
        }   
        private string DefaultDisplayStringMain()
        {
            // Requires the lookup to find an attribute; a null result throws here.
            return ProductAttribute.Name;
        }

        public override ICopyable Copy()
        {
            return Copy(new AttributeTakeOverUnitProduct(Session));
        }

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            return String.Empty;
        }
    }
}
