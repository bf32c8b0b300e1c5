/*
 * Defines a take-over attribute that reads its value from the owner's current product structure.
 * ComputeTypeAsString prefixes a catalog abbreviation to the attribute's name.
 * GetValidationTextOnSave checks ReferenceType against AttributeProductStructureType, and Copy
 * hands a new instance in the same session to the base copy logic.
 */
using DevExpress.Xpo;

using JetBrains.Annotations;

using System;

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
    public class AttributeTakeOverProductStructure : AttributeTakeOver, IAttributeTakeOverProductStructure
    {
        private const string TYPE_DISPLAY_STRING = "Take over project structure attribute";
        internal const string TYPE_ID_STRING = "ATTTOPRST";

        #region Properties

        public override string TypeDisp
            => "Take over project structure attribute";

        public override string TypeId => "ATTTOPRST";

        #endregion

        #region Constructors

        internal AttributeTakeOverProductStructure([NotNull] Session e) : base(e) { }

        internal AttributeTakeOverProductStructure([NotNull] Session e, [NotNull] AttributeTakeOverProductStructure x,
            [NotNull] ITransferInfo y)
            : base(e, x, y) { }

        #endregion

        #region Methods

        protected internal override string ComputeTypeAsString()
        {
            // The catalog abbreviation is followed directly by the attribute's display name, with
            // no separator.
            return MessageCatalog.Lookup("AttributeType_ProductStructureAbrv")
                 + ((IAttributeTakeOverProductStructure)this).DisplayForTakeoverAttributeName();
        }

        public override string GetValidationTextOnSave()
        {
            // A blank base text is returned unchanged. A non-blank one becomes empty when
            // ReferenceType is a defined AttributeProductStructureType value, and becomes the
            // InternalLogicError message when it is not.
            string baseResult = base.GetValidationTextOnSave();
            if (StringChecks.IsBlank(baseResult)) { return baseResult; }

            if (Enum.IsDefined(typeof(AttributeProductStructureType), ReferenceType)) { return string.Empty; }

            return MessageCatalog.Lookup("InternalLogicError");
        }

        [NotNull]
        public override ICopyable Copy()
        {
            return Copy(new AttributeTakeOverProductStructure(Session));
        }

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            // The owner's current product structure, cast to IProductStructureBase, supplies the
            // value. Unlike the product and tag kinds, there is no empty-string fallback here.
            return ((IProductStructureBase)owner.CurrentProductStructure())
                   .DisplayForTakeoverAttributeValue(this);
        }

        #endregion
    }
}
