using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    /// <summary>
    /// Checks and edits of an attribute that the client's editors make.
    /// </summary>
    public static class AttributeEditExtensions
    {
        /// <summary>
        /// A user may change the attribute when it is editable and not read-only.
        /// </summary>
        public static bool IsUserEditable(this IAttributeBase attribute) => attribute.IsEditable && !attribute.ReadOnly;

        /// <summary>
        /// True when the attribute is selected on its owner.
        /// </summary>
        public static bool IsSelectable(this IAttributeBase attribute) => attribute.Selected;

        /// <summary>
        /// True when the attribute's relation gives it a value; a constraint relation only limits the values allowed.
        /// </summary>
        public static bool IsValueRelationType(this IAttributeBase attribute)
            => attribute.AttributeRelationValue != null && attribute.AttributeRelationValue.Type != AttributeRelationType.Constraint;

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
