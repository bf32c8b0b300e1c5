using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager.Client
{
    /// <summary>
    /// Whether a level's attribute is generic, that is, its value may be typed in.
    /// </summary>
    internal static class AttributeExtensions
    {
        internal static bool IsGeneric(IAttributeBase attribute) => attribute?.IsEditable == true;
    }
}
