/*
 * Attribute value that also carries an integer Count, which is zero until set.
 */
namespace Fentavex.TypicalManager.Services
{
    internal class CountAttributeValue : AttributeValue, IArticleAttributeValue, IAttributeValue2
    {
        public int Count { get; set; }
    }
}
