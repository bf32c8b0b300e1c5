using System.Globalization;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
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
        /// <summary>
        /// Why the text cannot be the attribute's value (a numeric attribute takes only a number); empty when it can.
        /// </summary>
        public static string GetReasonInvalidValue(this IAttributeBase attribute, string value)
            => attribute is IAttributeNumeric && !double.TryParse(value, NumberStyles.Float, CultureInfo.CurrentCulture, out _)
                ? MessageCatalog.Lookup(App.ResourceKeys.ValueIsNotOfTypeNumeric) : string.Empty;

        /// <summary>
        /// The row's attribute of that name, of the manufacturer group of that name when one is given.
        /// </summary>
        public static IAttributeBase GetAttributeBase(this IValueSetAttribute row, string name, string manufacturerName = null)
            => row.Attributes.OfType<AttributeBase>().FirstOrDefault(a => a.Name == name && (string.IsNullOrEmpty(manufacturerName) || a.ManufacturerGroup?.Name == manufacturerName));

        public static bool IsImplicit(this IAttributeBase attribute, ModuleBase module) => module != null && module.DerivedFromTypical && attribute.Module == module;

        /// <summary>
        /// The attribute is enabled; a disabled one is shown greyed and locked.
        /// </summary>
        public static bool IsDisplayable(this IAttributeBase attribute) => attribute.Enabled;

        /// <summary>
        /// The attribute has a role in a value set and its module has that value set.
        /// </summary>
        public static bool IsValueSetAttributeWithValueSet(this IAttributeBase attribute) => attribute.IsAttributeTypeValueSet() && attribute.HasValueSet();

        public static bool AttributeIsDerived(this IAttributeBase attribute) => attribute is AttributeBase a && a.IsDerived;

        /// <summary>
        /// A derived attribute whose relation carries its value on to other attributes.
        /// </summary>
        public static bool IsDerivedAttributeWithPropagation(this IAttributeBase attribute) => attribute.AttributeIsDerived() && attribute.IsRelationOrigin();
    }
}
