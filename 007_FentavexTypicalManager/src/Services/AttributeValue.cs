/*
 * Minimal IAttributeValue2 implementation carrying one attribute value as text.
 */
namespace Fentavex.TypicalManager.Services
{
    public class AttributeValue : IAttributeValue2
    {
        public string Value { get; set; }
    }
}
