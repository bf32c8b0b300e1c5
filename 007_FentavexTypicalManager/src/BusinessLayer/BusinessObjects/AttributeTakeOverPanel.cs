/*
 * Defines a take-over attribute whose source is a panel-setting attribute, identified by the
 * inherited AttributeDefinitionId and looked up again on each read within the session and root
 * library. ApplyPanelAttribute sets that id from a chosen attribute, ResolveReferences remaps it
 * during a copy, and GetOriginalTakeOverValue asks the owner's panel for the value to show. XPO
 * stores this class in its parent class's table.
 */
using DevExpress.Xpo;

using JetBrains.Annotations;

using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Utils.Exceptions;
using Fentavex.TypicalManager.Services;

using Ninject;

using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    [MapInheritance(MapInheritanceType.ParentTable)]
    public sealed class AttributeTakeOverPanel : AttributeTakeOver, IAttributeTakeOverPanel
    {
        internal const string TYPE_ID_STRING = "ATTIBPANEL";
        private const string TYPE_DISPLAY_STRING = "Take over panel setting attribute";

        #region Properties

        public override string TypeDisp => "Take over panel setting attribute";

        public override string TypeId => "ATTIBPANEL";

        /// <summary>
        /// Resolved anew on every read from AttributeDefinitionId, the session and RootLibraryId,
        /// and never persisted. It is null when no panel attribute matches the id.
        /// </summary>
        [NonPersistent]
        [CanBeNull]
        public AttributeBase PanelAttribute
            => AttributeCopier.FindPanelAttribute(AttributeDefinitionId, Session, RootLibraryId);

        [NonPersistent]
        [CanBeNull]
        IAttributeBase IAttributeTakeOverPanel.PanelAttribute => PanelAttribute;

        #endregion

        #region Constructors

        internal AttributeTakeOverPanel([NotNull] Session e) : base(e) { }

        internal AttributeTakeOverPanel([NotNull] Session e, [NotNull] AttributeTakeOverPanel x,
            [NotNull] ITransferInfo y)
            : base(e, x, y) { }

        #endregion

        #region Methods

        protected internal override string ComputeTypeAsString()
        {
            // Builds the label from the referenced attribute's display name followed directly by
            // the take-over suffix. No separator is added here, so a name "Voltage" and a suffix
            // "(P)" would give "Voltage(P)".
            return ((IAttributeTakeOverPanel)this).DisplayForTakeoverAttributeName() + this.DisplayForTakeoverAttributeSuffix();
        }

        public override ValidationResultDto GetValidation(string propertyName)
        {
            // Only TakeOverName gets the take-over-specific name check. Every other property falls
            // through to the base rules.
            if (propertyName == "TakeOverName") { return ValidationResultDto.Create(this.GetTakeOverNameValidationText()); }

            return base.GetValidation(propertyName);
        }

        /// <summary>
        /// A null attribute, or one whose id is already referenced, leaves the object unchanged.
        /// The panel-definition check runs only when the id would change, so an attribute without
        /// one throws before AttributeDefinitionId is overwritten.
        /// </summary>
        internal void ApplyPanelAttribute([CanBeNull] AttributeBase attribute)
        {
            if (attribute is null) { return; }

            if (attribute.DefinitionId == AttributeDefinitionId) { return; }

            if (attribute.PanelDefinition is null)
            {
                throw new TechnicalException(
                    MessageCatalog.Lookup("OnPropertyMustNotBeNull", "Panel definition"));
            }

            AttributeDefinitionId = attribute.DefinitionId;
        }

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            // The panel that GetPanel finds for the owner supplies the display value for this
            // take-over.
            return AttributeExtensionsTakeOverValuePanel.GetPanel((IAttributeTakeOverPanel)this, owner)
                   .DisplayForTakeoverAttributeValue(this);
        }

        [NotNull]
        public override ICopyable Copy()
        {
            return Copy(new AttributeTakeOverPanel(Session));
        }

        protected override void ResolveReferences([NotNull] IFentavexBase target, [NotNull] ITransferInfo info)
        {
            base.ResolveReferences(target, info);

            // Remapping only happens during a copy. The old definition id is looked up in the
            // transfer's item map; when a copied attribute is found, its id replaces the old one,
            // and otherwise the id is kept.
            if (!info.IsCopying) { return; }

            var x = info.LookUpItem<AttributeBase>(AttributeDefinitionId);
            if (x is not null) { AttributeDefinitionId = x.DefinitionId; }
        }

        #endregion
    }
}
