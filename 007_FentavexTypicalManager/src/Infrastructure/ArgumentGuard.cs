using System;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Argument checks that hand the argument back as the type the caller needs.
    /// </summary>
    public static class ArgumentGuard
    {
        public static T CastAs<T>(T value, string name) where T : class
            => value ?? throw new ArgumentNullException(name);

        public static T? CastAs<T>(T? value, string name) where T : struct
            => value ?? throw new ArgumentNullException(name);

        public static T CastAs<T>(object value, string name) where T : class
            => value as T ?? throw (value == null ? new ArgumentNullException(name) : new ArgumentException(typeof(T).Name, name));

        /// <summary>
        /// Without throwOnMismatch a value of another type gives null.
        /// </summary>
        public static T CastAs<T>(object value, bool throwOnMismatch) where T : class
            => value as T ?? (throwOnMismatch && value != null ? throw new InvalidCastException(value.GetType().Name + " / " + typeof(T).Name) : (T)null);

        /// <summary>
        /// A condition the argument must meet; false throws with the message.
        /// </summary>
        public static void CastAs(bool condition, string message)
        {
            if (!condition) throw new ArgumentException(message);
        }

        public static bool CastAs<T>(object value, out T result) where T : class
        {
            result = value as T;
            return result != null;
        }
    }
}
