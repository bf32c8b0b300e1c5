/*
 * LINQ-style helpers for report data: filtering in-memory sequences with DevExpress criteria
 * strings or operators, exposing sequences as queryables, and adding list items without
 * duplicates.
 */
using System.Collections.Generic;
using System.Linq;
using DevExpress.Data.Filtering;
using DevExpress.Data.Filtering.Helpers;

namespace Fentavex.TypicalManager.DevExpressComponent.Utils
{
    internal static class ReportQueryExtensions
    {
        public static IQueryable<T> ToQueryable<T>(this IEnumerable<T> source)
        {
            return source.AsQueryable();
        }

        /// <summary>
        /// Keeps the items that fit the report's filter string (criteria syntax, as the report's filters are written).
        /// </summary>
        public static IEnumerable<T> Where<T>(this IEnumerable<T> source, string filterString)
        {
            return source.Where(CriteriaOperator.Parse(filterString));
        }

        public static IEnumerable<T> Where<T>(this IEnumerable<T> source, CriteriaOperator criteria)
        {
            // The evaluator is built once and reused for every item; ToList runs the filter now
            // rather than on enumeration, so later changes to the source are not reflected.
            var evaluator = new ExpressionEvaluator(null, criteria);
            return source.Where(item => evaluator.Fit(item)).ToList();
        }

        public static void AddIfNotExists<T>(this IList<T> list, T item)
        {
            // Contains uses the list's own equality, so an item equal to one already present is
            // skipped.
            if (!list.Contains(item))
                list.Add(item);
        }
    }
}
