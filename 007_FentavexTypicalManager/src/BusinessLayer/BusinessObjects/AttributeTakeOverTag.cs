/*
 * Defines a take-over attribute that shows a value from the owner's tag. ComputeTypeAsString
 * prefixes a catalog abbreviation to the lowercased attribute name. GetValidationTextOnSave checks
 * ReferenceType against AttributeTagType, and GetOriginalTakeOverValue falls back to an empty
 * string when there is no tag or no value.
 */
using System;

using DevExpress.Xpo;

using JetBrains.Annotations;

using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Utils.Enums;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    [MapInheritance(MapInheritanceType.ParentTable)]
    public class AttributeTakeOverTag : AttributeTakeOver, IAttributeTakeOverTag
    {
        private const string TYPE_DISPLAY_STRING = "Take over tag attribute";
        internal const string TYPE_ID_STRING = "ATTRIBTAG";

        #region Properties

        public override string TypeDisp
            => "Take over tag attribute";

        public override string TypeId => "ATTRIBTAG";

        #endregion

        #region Constructors

        internal AttributeTakeOverTag([NotNull] Session e) : base(e) { }

        internal AttributeTakeOverTag([NotNull] Session e, [NotNull] AttributeTakeOverTag x,
            [NotNull] ITransferInfo y)
            : base(e, x, y) { }

        #endregion

        #region Methods

        protected internal override string ComputeTypeAsString()
        {
            // Only this kind lowercases the name. ToLower uses the current culture, so the label
            // can differ between cultures.
            return MessageCatalog.Lookup("AttributeType_TagAbrv")
                 + ((IAttributeTakeOverTag)this).DisplayForTakeoverAttributeName().ToLower();
        }

        public override string GetValidationTextOnSave()
        {
            // A blank base text is returned unchanged. A non-blank one becomes empty when
            // ReferenceType is a defined AttributeTagType value, and becomes the
            // InternalLogicError message when it is not.
            string baseResult = base.GetValidationTextOnSave();
            if (StringChecks.IsBlank(baseResult)) { return baseResult; }

            if (Enum.IsDefined(typeof(AttributeTagType), ReferenceType)) { return string.Empty; }

            return MessageCatalog.Lookup("InternalLogicError");
        }

        [NotNull]
        public override ICopyable Copy()
        {
            return Copy(new AttributeTakeOverTag(Session));
        }

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            // The result is an empty string when the owner has no tag or the tag returns null for
            // this take-over.
            return ((owner.Tag())?.DisplayForTakeoverAttributeValue(this)) ?? string.Empty;
        }

        #endregion
    }
}
