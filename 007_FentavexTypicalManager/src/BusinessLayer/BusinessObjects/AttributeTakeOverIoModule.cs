/*
 * Defines the take-over attribute that links a channel number to a product attribute from an IO
 * module. The channel number is stored in AdditionalType, and the product attribute is referenced
 * only by AttributeDefinitionId. That attribute is looked up again on each access from this
 * session and root library. Its original take-over value is always an empty string, whatever the
 * owner.
 */
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    [MapInheritance(MapInheritanceType.OwnTable)]
    public class AttributeTakeOverIoModule : AttributeTakeOver, IProductChannelAttribute {
        #region Properties
        private const string TYPE_DISPLAY_STRING = "Take over IO module attribute";

        internal const string TYPE_ID_STRING = "ATTTOIOMOD";

        #endregion Properties

        #region Constructors
        public AttributeTakeOverIoModule(Session session) : base(session) { }

        public AttributeTakeOverIoModule(Session session, AttributeTakeOver source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        #endregion Constructors

        #region NotPersistantAttributes
        [NonPersistent]
        public int? ChannelNumber { get => AdditionalType; set => AdditionalType = value; }

        [NonPersistent]
        IAttributeBase IProductChannelAttribute.ProductAttribute => ProductAttribute;

        /// <summary>
        /// Not cached, so each read repeats the lookup, and it yields null when the id matches
        /// nothing.
        /// </summary>
        protected IAttributeBase ProductAttribute => AttributeCopier.LookUpAttributeBase(AttributeDefinitionId, Session, RootLibraryId);

        /// <summary>
        /// A null input or an already-linked definition id leaves the attribute untouched, which
        /// avoids writing the same value twice.
        /// </summary>
        internal void SetProductAttribute(IAttributeBase productAttributeIn) {
            if (productAttributeIn == null || productAttributeIn.DefinitionId == AttributeDefinitionId) {
                return;
            }
            AttributeDefinitionId = productAttributeIn.DefinitionId;
        }

        #endregion NotPersistantAttributes

        public override string TypeDisp => "Take over IO module attribute";

        public override string TypeId => "ATTTOIOMOD";

        /// <summary>
        /// Runs only while copying, and moves the stored definition id to the copied attribute
        /// found in the transfer, if there is one.
        /// </summary>
        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo) {
            base.ResolveReferences(source, transferInfo);
            if (!transferInfo.IsCopying) return;
            var attrib = transferInfo.LookUpItem<AttributeBase>(AttributeDefinitionId);
            if (attrib != null) AttributeDefinitionId = attrib.DefinitionId;
        }

        /// <summary>
        /// With channel 2 and a product attribute named "X" this gives "ChannelNumber 2/X". With
        /// neither set it gives "ChannelNumber /".
        /// </summary>
        protected internal override string ComputeTypeAsString() =>
            $"{nameof(ChannelNumber)} {ChannelNumber}/{GetProductAttributeText()}";

        private string GetProductAttributeText() {
            return ProductAttribute?.Name ?? string.Empty;
        }

        /// <summary>
        /// No root assertion is made before copying into a fresh instance.
        /// </summary>
        public override ICopyable Copy() {
            return Copy(new AttributeTakeOverIoModule(Session));
        }

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner) => string.Empty;
    }
}
