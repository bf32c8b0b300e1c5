/*
 * Provides a reflection filter over PropertyInfo objects as a singleton, plus a static Func field
 * that stays null until something assigns it.
 */
using System.Reflection;

namespace App
{
    public static partial class PropertyHelpers
    {
        [System.Serializable]
        private sealed class PropertyTypeFilter
        {
            public static readonly PropertyTypeFilter instance = new PropertyTypeFilter();
            public static System.Func<PropertyInfo, bool> predicate;
            /// <summary>
            /// Keeps properties whose type passes IsSimpleType.
            /// </summary>
            internal bool Matches(PropertyInfo property) {
                // A null PropertyInfo throws NullReferenceException here.
                return IsSimpleType(property.PropertyType);
            }
        }
    }
}
