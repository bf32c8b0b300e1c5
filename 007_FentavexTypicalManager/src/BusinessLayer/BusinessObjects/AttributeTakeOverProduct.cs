/*
 * Defines a take-over attribute that shows a value taken from the owner's product. The source
 * product attribute is found on demand by AttributeDefinitionId within the session and root
 * library. ComputeTypeAsString builds a label from a catalog abbreviation and the attribute's
 * name. GetValidationTextOnSave adds a ReferenceType check against AttributeProductType, and
 * ResolveReferences remaps the definition id when the object is copied.
 */
using System;

using DevExpress.Xpo;

using JetBrains.Annotations;

using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;

using Ninject;

using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    [MapInheritance(MapInheritanceType.ParentTable)]
    public sealed class AttributeTakeOverProduct : AttributeTakeOver, IAttributeTakeOverProduct
    {
        private const string TYPE_DISPLAY_STRING = "Take over product attribute";
        internal const string TYPE_ID_STRING = "ATTTOPROD";

        #region Properties

        public override string TypeDisp
            => "Take over product attribute";

        public override string TypeId => "ATTTOPROD";

        /// <summary>
        /// This is an explicit interface member only, so callers reach it through
        /// IAttributeTakeOverProduct. It is recomputed on every read and is not stored.
        /// </summary>
        [NonPersistent]
        IAttributeBase IAttributeTakeOverProduct.ProductAttribute
            => AttributeCopier.FindProductAttribute(AttributeDefinitionId, Session, RootLibraryId);

        #endregion

        #region Constructors

        internal AttributeTakeOverProduct([NotNull] Session e) : base(e) { }

        internal AttributeTakeOverProduct([NotNull] Session e, [NotNull] AttributeTakeOverProduct x,
            [NotNull] ITransferInfo y)
            : base(e, x, y) { }

        #endregion

        #region Methods

        protected internal override string ComputeTypeAsString()
        {
            // The catalog abbreviation comes first and is followed directly by the attribute's
            // display name, with no separator.
            return MessageCatalog.Lookup("AttributeType_ProductAbrv")
                 + ((IAttributeTakeOverProduct)this).DisplayForTakeoverAttributeName();
        }

        /// <summary>
        /// A non-blank base result is returned as is; a blank one passes when ReferenceType is a
        /// defined AttributeProductType and becomes an internal logic error otherwise.
        /// </summary>
        public override string GetValidationTextOnSave()
        {
            // A blank base text is returned unchanged. A non-blank base text is never returned as
            // it is: it becomes empty when ReferenceType is a defined AttributeProductType value,
            // and becomes the InternalLogicError message when it is not.
            string baseResult = base.GetValidationTextOnSave();
            if (StringChecks.IsBlank(baseResult)) { return baseResult; }

            if (Enum.IsDefined(typeof(AttributeProductType), ReferenceType)) { return string.Empty; }

            return MessageCatalog.Lookup("InternalLogicError");
        }

        [NotNull]
        public override ICopyable Copy()
        {
            return Copy(new AttributeTakeOverProduct(Session));
        }

        protected override void ResolveReferences([NotNull] IFentavexBase target, [NotNull] ITransferInfo info)
        {
            base.ResolveReferences(target, info);

            // Remapping only happens during a copy. The old id is swapped for the copied
            // attribute's id when the transfer map has one, and kept otherwise.
            if (!info.IsCopying) { return; }

            var x = info.LookUpItem<AttributeBase>(AttributeDefinitionId);
            if (x is not null) { AttributeDefinitionId = x.DefinitionId; }
        }

        internal void ApplyProductAttribute([CanBeNull] AttributeBase attribute)
        {
            // A null attribute or an unchanged id leaves the object as it is. Unlike the panel and
            // project kinds, no definition check is made before the id is taken.
            if (attribute is null) { return; }

            if (attribute.DefinitionId == AttributeDefinitionId) { return; }

            AttributeDefinitionId = attribute.DefinitionId;
        }

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            IProduct currentProduct = owner.FindProduct();

            // When the owner has no product, or the product gives no value, an empty string is
            // shown instead of null.
            return currentProduct?.DisplayForTakeoverAttributeValue(this)
                 ?? string.Empty;
        }

        #endregion
    }
}
