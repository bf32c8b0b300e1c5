/*
 * Declares how an attribute count becomes a raw object value or display text, and how count main
 * types, value types and scopes get display names.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Services;

public interface IAttributeCountFormatter
{
    object GetCount(IAttributeCount count);
    string FormatCount(IAttributeCount count);
    string GetDisplayName(AttributeCountMainType mainType);
    string GetDisplayName(AttributeCountValueType valueType);
    /// <summary>
    /// The scope name also receives the main type, so it can vary per main type.
    /// </summary>
    string GetDisplayName(AttributeCountScope scope, AttributeCountMainType mainType);
}
