using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Utils.Enums;

namespace Fentavex.TypicalManager.Services;

/// <summary>
/// The parts of an attribute count's type text, each through the formatter's display names.
/// </summary>
public static class AttributeCountFormatterExtensions
{
    public static string MainTypeToString(this IAttributeCountFormatter formatter, AttributeCountMainType mainType) => formatter.GetDisplayName(mainType);

    public static string ReferenceTypeToString(this IAttributeCountFormatter formatter, AttributeCountScope scope, AttributeCountMainType mainType) => formatter.GetDisplayName(scope, mainType);

    public static string ValueTypeToString(this IAttributeCountFormatter formatter, AttributeCountValueType valueType) => formatter.GetDisplayName(valueType);
}
