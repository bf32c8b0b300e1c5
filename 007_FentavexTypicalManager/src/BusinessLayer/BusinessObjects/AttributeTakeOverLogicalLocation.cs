/*
 * Defines the take-over attribute that draws its value from the owner's software location as a
 * logical location. Its type text is prefixed with "Logical Location/". The original value is
 * empty when the owner has no software location. When copying, the stored definition id is moved
 * to the matching copied attribute, in the same way as the other location-based take-overs.
 */
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    [MapInheritance(MapInheritanceType.OwnTable)]
    public class AttributeTakeOverLogicalLocation : AttributeTakeOver, IAttributeTakeOverLogicalLocation {
        #region Properties

        private const string TYPE_DISPLAY_STRING = "Take over logical location attribute";

        internal const string TYPE_ID_STRING = "ATTTOLOGLO";

        #endregion Properties

        #region Constructors
        internal AttributeTakeOverLogicalLocation(Session session) : base(session) { }

        internal AttributeTakeOverLogicalLocation(Session session, AttributeTakeOverLogicalLocation source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }

        #endregion Constructors

        #region NotPersistantAttributes
        #endregion NotPersistantAttributes

        public override string TypeDisp => "Take over logical location attribute";

        public override string TypeId => "ATTTOLOGLO";

        /// <summary>
        /// The cast goes through IAttributeTakeOverSoftwareLocation to reach GetLogicalLocation for
        /// the type text.
        /// </summary>
        protected internal override string ComputeTypeAsString() => $"Logical Location/{((IAttributeTakeOverSoftwareLocation)this).GetLogicalLocation()}";

        /// <summary>
        /// Passes this attribute to the owner's software location, and gives an empty string
        /// instead of null when there is no location.
        /// </summary>
        protected override object GetOriginalTakeOverValue(IAttributeContainer owner) => owner.GetSoftwareLocation()?.GetLogicalLocation(this) ?? string.Empty;

        public override ICopyable Copy() => Copy(new AttributeTakeOverLogicalLocation(Session));

        /// <summary>
        /// Runs only while copying. An id that is not found among the transferred items is left
        /// unchanged.
        /// </summary>
        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo) {
            base.ResolveReferences(source, transferInfo);
            if (!transferInfo.IsCopying) return;
            var attrib = transferInfo.LookUpItem<AttributeBase>(AttributeDefinitionId);
            if (attrib != null) AttributeDefinitionId = attrib.DefinitionId;
        }


    }
}
