/*
 * Static helpers that write "key: value" lines to the trace listeners and throw when a required
 * value is absent. Register, OutputTextAppend and AssertObjectIsBusy all format through Trace. The
 * not-null checks all funnel into ValidateNotNull, which throws TechnicalException. CheckRequired
 * rejects only null and throws ArgumentNullException instead.
 */
using System;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Checks that a value is set, and trace output of values.
    /// </summary>
    internal static class PredicateCaches
    {
        public static void Trace(string format, params object[] args)
        {
            // string.Format throws FormatException when the format refers to an argument index
            // that args does not supply.
            System.Diagnostics.Trace.WriteLine(string.Format(format, args));
        }

        public static void Register(object key, object value) => Trace("{0}: {1}", key, value);

        public static void OutputTextAppend(object key, object value) => Trace("{0}: {1}", key, value);

        public static void AssertObjectIsBusy(object key, object value) => Trace("{0}: {1}", key, value);

        /// <summary>
        /// A missing value (null or its type's default) throws a TechnicalException with the message.
        /// </summary>
        public static void ValidateNotNull(string message, object value)
        {
            // A boxed value type is compared with a fresh default instance of its own type, so an
            // int 0 or a false also counts as missing and throws.
            if (value == null || (value.GetType().IsValueType && value.Equals(Activator.CreateInstance(value.GetType()))))
                throw new TechnicalException(message);
        }

        public static void EnsureAssigned(string message, object value) => ValidateNotNull(message, value);

        public static void AssertNotNull<T>(string message, T value) where T : class => ValidateNotNull(message, value);

        public static void CheckNotNull<T>(string message, T value) where T : class => ValidateNotNull(message, value);

        /// <summary>
        /// Unlike the checks above, a value type's default passes here; only a null reference
        /// throws.
        /// </summary>
        public static void CheckRequired(string name, object value)
        {
            if (value == null)
                throw new ArgumentNullException(name);
        }
    }
}
