using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Edits of an attribute that the client's editors make.
    /// </summary>
    public static class AttributeEditExtensions
    {
        /// <summary>
        /// A user may change the attribute when it is editable and not read-only.
        /// </summary>
        public static bool IsUserEditable(this IAttributeBase attribute) => attribute.IsEditable && !attribute.ReadOnly;

        /// <summary>
        /// Sets the article of an article attribute; other attributes hold no article and stay unchanged.
        /// </summary>
        public static void SetArticle(this IAttributeBase attribute, IArticle article)
        {
            if (attribute is AttributeArticle attributeArticle)
            {
                attributeArticle.Article = (Article)article;
            }
        }
    }
}
