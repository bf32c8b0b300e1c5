/*
 * Defines a take-over attribute linked to a product attribute and exposed through
 * IProductAttributeHolder, whose original take-over value is always an empty string. The product
 * attribute is found on demand by AttributeDefinitionId, and its name forms part of the label.
 * Unlike the other kinds, its constructors are public, and the copy constructor accepts any
 * AttributeTakeOver as its source.
 */
using DevExpress.Xpo;

using JetBrains.Annotations;

using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    [MapInheritance(MapInheritanceType.ParentTable)]
    public class AttributeTakeOverStationProduct : AttributeTakeOver, IProductAttributeHolder
    {
        private const string TYPE_DISPLAY_STRING = "Take over Station product attribute";
        internal const string TYPE_ID_STRING = "ATTTOSTPRD";

        #region Constructors

        public AttributeTakeOverStationProduct([NotNull] Session e) : base(e) { }

        public AttributeTakeOverStationProduct([NotNull] Session e, [NotNull] AttributeTakeOver x,
            [NotNull] ITransferInfo y)
            : base(e, x, y) { }

        #endregion

        #region Properties

        [NonPersistent]
        IAttributeBase IProductAttributeHolder.ProductAttribute => ProductAttribute;

        /// <summary>
        /// Looked up again on every read from AttributeDefinitionId, the session and RootLibraryId.
        /// Derived classes can reach it because it is protected.
        /// </summary>
        protected IAttributeBase ProductAttribute
            => AttributeCopier.FindProductAttribute(AttributeDefinitionId, Session, RootLibraryId);

        public override string TypeDisp
            => "Take over Station product attribute";

        public override string TypeId => "ATTTOSTPRD";

        #endregion

        #region Methods

        internal void ApplyStationProductAttribute(IAttributeBase attribute)
        {
            // Null and unchanged ids are skipped in a single check. No definition check is made
            // before the id is overwritten.
            if (attribute is null || attribute.DefinitionId == AttributeDefinitionId) { return; }

            AttributeDefinitionId = attribute.DefinitionId;
        }

        protected internal override string ComputeTypeAsString()
        {
            // The label is the catalog abbreviation followed directly by the product attribute's
            // name.
            return MessageCatalog.Lookup("AttributeType_StationProductAbrv") + GetProductAttributeName();
        }

        private string GetProductAttributeName()
        {
            // The name is read through IAttributeRelatable on the product attribute that was just
            // looked up.
            return ((IAttributeRelatable)ProductAttribute).Name;
        }

        protected override void ResolveReferences([NotNull] IFentavexBase target, [NotNull] ITransferInfo info)
        {
            base.ResolveReferences(target, info);

            // Remapping only happens during a copy. The copied attribute's id replaces the old one
            // when the transfer map holds one.
            if (!info.IsCopying) { return; }

            var x = info.LookUpItem<AttributeBase>(AttributeDefinitionId);
            if (x is not null) { AttributeDefinitionId = x.DefinitionId; }
        }

        [NotNull]
        public override ICopyable Copy()
        {
            return Copy(new AttributeTakeOverStationProduct(Session));
        }
        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            // No owner data is read, so this kind always reports an empty original value.
            return string.Empty;
        }
        #endregion
    }
}
