using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// What the attribute grids read of an attribute to show it editable, greyed or in italics.
    /// </summary>
    public static class AttributeExtensionsGrid
    {
        /// <summary>
        /// The grid lets the user change the attribute's value (it is neither read-only nor a formula).
        /// </summary>
        public static bool HasReadAccess(this IAttributeBase attribute) => attribute.IsEditable;

        /// <summary>
        /// The attribute has a role in its module's value set.
        /// </summary>
        public static bool IsAttributeTypeValueSet(this IAttributeBase attribute)
            => attribute.ValueSetType != AttributeValueSetType.None && attribute.ValueSetType != AttributeValueSetType.Unknown;

        /// <summary>
        /// The attribute is the source its relation carries the value from.
        /// </summary>
        public static bool IsRelationOrigin(this IAttributeBase attribute) => attribute.AttributeRelation?.SourceAttribute == attribute;

        /// <summary>
        /// The attribute is one of the module's and the module was derived from a typical.
        /// </summary>
        public static bool IsImplicit(this IAttributeBase attribute, ModuleBase module) => module != null && module.DerivedFromTypical && attribute.Module == module;
    }
}
