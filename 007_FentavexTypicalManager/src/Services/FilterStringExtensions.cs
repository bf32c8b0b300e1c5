using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Filters objects by a criteria string (as a user's filter stores it); an empty string keeps all.
    /// </summary>
    internal static class FilterStringExtensions
    {
        public static IEnumerable<T> ByFilterString<T>(this IEnumerable<T> items, string filterString)
        {
            var evaluator = new ExpressionEvaluator(new EvaluatorContextDescriptorDefault(typeof(T)), CriteriaOperator.Parse(filterString));
            return items.Where(item => evaluator.Fit(item));
        }
    }
}
