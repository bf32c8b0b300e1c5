/*
 * Defines a take-over attribute that shows a value from the owner's scada location.
 * ComputeTypeAsString prefixes a catalog abbreviation to the attribute's name, and
 * ResolveReferences remaps the definition id during a copy. XPO stores this class in its parent
 * class's table.
 */
using DevExpress.Xpo;

using JetBrains.Annotations;

using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.Utils.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    [MapInheritance(MapInheritanceType.ParentTable)]
    public class AttributeTakeOverScadaLocation : AttributeTakeOver, IAttributeTakeOverScadaLocation
    {
        private const string TYPE_DISPLAY_STRING = "Take over scada location attribute";
        internal const string TYPE_ID_STRING = "ATTTOSCALO";

        #region Properties

        public override string TypeDisp
            => "Take over scada location attribute";

        public override string TypeId => "ATTTOSCALO";

        #endregion

        #region Constructors

        internal AttributeTakeOverScadaLocation([NotNull] Session e) : base(e) { }

        internal AttributeTakeOverScadaLocation([NotNull] Session e, [NotNull] AttributeTakeOverScadaLocation x,
            [NotNull] ITransferInfo y)
            : base(e, x, y) { }

        #endregion

        #region Methods

        protected internal override string ComputeTypeAsString()
        {
            // The abbreviation is followed directly by the attribute's name, which is read through
            // the IAttributeTakeOverSoftwareLocation interface.
            return MessageCatalog.Lookup("AttributeType_ScadaLocationAbrv")
                 + ((IAttributeTakeOverSoftwareLocation)this).DisplayForTakeoverAttributeName();
        }

        protected override object GetOriginalTakeOverValue(IAttributeContainer owner)
        {
            // The result is an empty string either when the owner has no scada location or when
            // that location returns null for this take-over.
            return (owner.ScadaLocation()?.DisplayForTakeoverAttributeValue(this)) ?? string.Empty;
        }

        [NotNull]
        public override ICopyable Copy()
        {
            // Passes a new instance in the same session to the base Copy, which fills it.
            return Copy(new AttributeTakeOverScadaLocation(Session));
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

        #endregion
    }
}
