/*
 * Two guard helpers: a null check that returns its argument so it can be used inline in an
 * assignment, and a test for blank strings.
 */
using System;

namespace Fentavex.TypicalManager.ControlCenter.Client.Utils.Extensions
{
    internal static class ClientExtensions
    {
        public static T ArgumentNotNull<T>(this T value, string name) where T : class => value ?? throw new ArgumentNullException(name);

        public static bool IsNullOrEmptyOrWhiteSpace(this string value) => string.IsNullOrWhiteSpace(value);
    }
}
