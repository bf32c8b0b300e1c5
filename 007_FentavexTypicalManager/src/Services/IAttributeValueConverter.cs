/*
 * Declares how attribute values are turned into object, string, display-text, key-text and
 * nullable numeric forms. These are overloaded for three sources: attributes, attribute relations
 * and product interface selection attributes.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
  /// <summary>
  /// Provides a contract to convert attribute values.
  /// </summary>
  internal interface IAttributeValueConverter
  {
    object ToObjectValue(IAttributeBase attribute);

    object ToObjectValue2(IAttributeBase attribute);

    string ToStringValue(IAttributeBase attribute);

    string ToDisplayText(IAttributeBase attribute);

    string ToKeyText(IAttributeBase attribute);

    /// <summary>
    /// Nullable result lets a conversion give no number instead of a value.
    /// </summary>
    double? ToNumericValue(IAttributeBase attribute);

    object ToObjectValue(IAttributeRelation relation);

    string ToStringValue(IAttributeRelation relation);

    string ToDisplayText(IAttributeRelation relation);

    double? ToNumericValue(IAttributeRelation relation);

    /// <summary>
    /// Only relations offer an int conversion, and it is not nullable.
    /// </summary>
    int ToIntValue(IAttributeRelation relation);

    object ToObjectValue(ISelectionProductInterfaceAttribute attribute);

    string ToStringValue(ISelectionProductInterfaceAttribute attribute);

    double? ToNumericValue(ISelectionProductInterfaceAttribute attribute);
  }
}
