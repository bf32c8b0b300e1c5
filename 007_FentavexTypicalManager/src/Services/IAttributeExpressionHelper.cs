using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Answers whether the expressions of the company standard's attributes name an attribute.
    /// </summary>
    public interface IAttributeExpressionHelper
    {
        bool IsAttributeInAnyExpression(IAttributeBase attribute);
    }
}
