using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Utils.BusinessObject;
using Fentavex.TypicalManager.Utils.Extensions;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    [MapInheritance(MapInheritanceType.OwnTable)]
    public class AttributeTakeOverLogicalLocation : AttributeTakeOver, IAttributeTakeOverLogicalLocation {
        #region Properties

        private const string TYPE_DISPLAY_STRING = "Take over logical location attribute";

        internal const string TYPE_ID_STRING = "ATTTOLOGLO";

        #endregion Properties

        #region Constructors
        internal AttributeTakeOverLogicalLocation(Session e) : base(e) { }

        internal AttributeTakeOverLogicalLocation(Session e, AttributeTakeOverLogicalLocation x, ITransferInfo y) : base(e, x, y) { }

        #endregion Constructors

        #region NotPersistantAttributes
        #endregion NotPersistantAttributes

        public override string TypeDisp => "Take over logical location attribute";

        public override string TypeId => "ATTTOLOGLO";

        /// <summary>
        /// The description is built from the software-location view of this attribute.
        /// </summary>
        protected internal override string ComputeTypeAsString() => $"Logical Location/{((IAttributeTakeOverSoftwareLocation)this).GetLogicalLocation()}";

        /// <summary>
        /// Empty when the owner has no software location, so a string is always returned.
        /// </summary>
        protected override object GetOriginalTakeOverValue(IAttributeContainer owner) => owner.GetSoftwareLocation()?.GetLogicalLocation(this) ?? string.Empty;

        public override ICopyable Copy() => Copy(new AttributeTakeOverLogicalLocation(Session));

        protected override void ResolveReferences(IFentavexBase e, ITransferInfo x) {
            base.ResolveReferences(e, x);
            // Only copying remaps the reference; other transfers keep the id as is.
            if (!x.IsCopying) return;
            // If the referenced attribute was copied too, point at the copy's definition id;
            // otherwise keep the original.
            var attrib = x.LookUpItem<AttributeBase>(AttributeDefinitionId);
            if (attrib != null) AttributeDefinitionId = attrib.DefinitionId;
        }


    }
}
