/*
 * Wraps any sequence in an EntityCollection, either with the constructor's default settings or
 * with a given property nesting depth.
 */
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Client.Utils
{
    public static class EntityCollectionExtensions
    {
        public static EntityCollection<T> ToEntityCollection<T>(this IEnumerable<T> items) => new EntityCollection<T>(items);

        public static EntityCollection<T> ToEntityCollection<T>(this IEnumerable<T> items, int propertyNestingDepth) => new EntityCollection<T>(items, propertyNestingDepth);
    }
}
