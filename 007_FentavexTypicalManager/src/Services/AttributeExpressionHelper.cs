using System;
using System.Linq;
using Fentavex.TypicalManager.Interface.BusinessLayer.Attribute;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Looks for an attribute's name in the expressions of the active company standard's other attributes, written
    /// as GetSameNameAttributes finds it among a module's attributes: "[" and the name without spaces.
    /// </summary>
    internal sealed class AttributeExpressionHelper : IAttributeExpressionHelper
    {
        private readonly IAttributeRepository fRepository;

        public AttributeExpressionHelper(IAttributeRepository repository)
        {
            fRepository = repository;
        }

        public bool IsAttributeInAnyExpression(IAttributeBase attribute)
        {
            var searchValue = $"[{attribute.Name.Replace(" ", string.Empty)}";
            return fRepository.GetAllAttributes().Any(other => other != attribute && other.Expression != null
                && other.Expression.IndexOf(searchValue, StringComparison.CurrentCultureIgnoreCase) > -1);
        }
    }
}
