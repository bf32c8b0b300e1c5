using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// Argument checks.
    /// </summary>
    public static class Argument
    {
        public static void CheckNotNull(object value, string name)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }

        /// <summary>
        /// The value itself; null is refused.
        /// </summary>
        public static T RequireNotNull<T>(this T value, string name) where T : class
        {
            CheckNotNull(value, name);
            return value;
        }

        public static T ThrowIfNull<T>(this T value, string name) where T : class
        {
            CheckNotNull(value, name);
            return value;
        }

        /// <summary>
        /// Only the sequence is checked, not its items.
        /// </summary>
        public static void ThrowIfNull<T>(this IEnumerable<T> values, string name) where T : class
        {
            CheckNotNull(values, name);
        }

        /// <summary>
        /// Hands the value on as a T, or throws when it is none.
        /// </summary>
        public static void ThrowIfWrongType<T>(this object value, out T result)
        {
            if (!(value is T typed))
                throw new ArgumentException(value?.GetType().Name, typeof(T).Name);
            result = typed;
        }
    }
}
