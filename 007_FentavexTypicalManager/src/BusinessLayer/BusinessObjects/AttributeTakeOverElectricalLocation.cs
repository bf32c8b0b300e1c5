/*
 * Defines the take-over attribute that draws its value from an electrical location. The referenced
 * location attribute is kept only as AttributeDefinitionId. The name shown to users is looked up
 * again on each read, and setting a name resolves it back to a definition id. The original value
 * comes from the owner's electrical template. When copying, ResolveReferences maps the stored id
 * onto the matching copied attribute.
 */
using DevExpress.Xpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    [MapInheritance(MapInheritanceType.OwnTable)]
    public class AttributeTakeOverElectricalLocation : AttributeTakeOver, IAttributeTakeOverElectricalLocation {

        #region Properties
        internal const string TYPE_ID_STRING = "ATTIBELLOC";

        private const string TYPE_DISPLAY_STRING = "Take over electrical location attribute";
        #endregion Properties

        #region Constructors
        internal AttributeTakeOverElectricalLocation(Session session) : base(session) { }

        internal AttributeTakeOverElectricalLocation(Session session, AttributeTakeOverElectricalLocation source, ITransferInfo transferInfo) : base(session, source, transferInfo) { }
        #endregion Constructors
        #region NotPersistantAttributes

        /// <summary>
        /// Name of the referenced electrical location attribute.
        /// </summary>
        [NonPersistent]
        public string NameElectricalLocationAttribute {
            // Looks up the attribute by definition id within this session and root library, and
            // gives an empty string when nothing matches, so a dangling id reads as blank.
            get => AttributeCopier.LookUpAttributeBase(AttributeDefinitionId, Session, RootLibraryId)?.Name ?? string.Empty;
            set => SetElectricalLocationAttribute(value);
        }
        #endregion NotPersistantAttributes

        public override string TypeDisp => "Take over electrical location attribute";

        public override string TypeId => "ATTIBELLOC";


        /// <summary>
        /// Gives, for example, "Electrical Location/" followed by the current electrical location
        /// text.
        /// </summary>
        protected internal override string ComputeTypeAsString() => $"Electrical Location/{((IAttributeTakeOverElectricalLocation)this).GetElectricalLocation()}";

        /// <summary>
        /// Only NameElectricalLocationAttribute gets its own validation; every other property falls
        /// through to the base.
        /// </summary>
        public override ValidationResultDto GetValidation(string propertyName) {
            if (propertyName == nameof(NameElectricalLocationAttribute)) {
                return ValidationResultDto.Create(this.ValidateElectricalLocationAttribute());
            }
            return base.GetValidation(propertyName);
        }

        /// <summary>
        /// When the owner has no electrical template, the result is an empty string rather than
        /// null.
        /// </summary>
        protected override object GetOriginalTakeOverValue(IAttributeContainer owner) => owner.GetTemplateElectrical()?.GetElectricalLocation(this) ?? string.Empty;

        /// <summary>
        /// The name itself is never stored. An unchanged name returns at once, and an unknown name
        /// leaves the current definition id as it is, with no error raised.
        /// </summary>
        private void SetElectricalLocationAttribute(string electricalLocationAttributeName) {
            if (NameElectricalLocationAttribute == electricalLocationAttributeName) {
                return;
            }

            var ownerElectricalLocationAttribute = AttributeCopier.LookUpAttributeBase(electricalLocationAttributeName);
            if (ownerElectricalLocationAttribute == null) {
                return;
            }

            AttributeDefinitionId = ownerElectricalLocationAttribute.DefinitionId;
        }

        public override ICopyable Copy() => Copy(new AttributeTakeOverElectricalLocation(Session));

        /// <summary>
        /// Runs only while copying. The stored id is looked up among the transferred items, and if
        /// a copied attribute is found, its definition id replaces the old one. Without a match the
        /// original id is kept.
        /// </summary>
        protected override void ResolveReferences(IFentavexBase source, ITransferInfo transferInfo) {
            base.ResolveReferences(source, transferInfo);
            if (!transferInfo.IsCopying) return;
            var attrib = transferInfo.LookUpItem<AttributeBase>(AttributeDefinitionId);
            if (attrib != null) AttributeDefinitionId = attrib.DefinitionId;
        }


    }
}
