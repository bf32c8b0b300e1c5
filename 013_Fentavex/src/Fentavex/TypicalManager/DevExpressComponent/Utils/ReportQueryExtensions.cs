using System.Collections.Generic;
using System.Linq;

namespace Fentavex.TypicalManager.DevExpressComponent.Utils
{
    internal static class ReportQueryExtensions
    {
        public static IQueryable<T> ToQueryable<T>(this IEnumerable<T> source)
        {
            return source.AsQueryable();
        }

        public static void AddIfNotExists<T>(this IList<T> list, T item)
        {
            if (!list.Contains(item))
                list.Add(item);
        }
    }
}
