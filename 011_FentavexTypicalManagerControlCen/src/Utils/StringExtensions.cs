using System;

namespace Fentavex.TypicalManager.Utils.Extensions
{
    internal static class StringExtensions
    {
        public static bool IsNullOrWhiteSpace(this string value) => string.IsNullOrWhiteSpace(value);

        public static bool IsNotNullOrWhiteSpace(this string value) => !string.IsNullOrWhiteSpace(value);

        public static T ThrowIfNull<T>(this T value, string name) where T : class => value ?? throw new ArgumentNullException(name);
    }
}

namespace Fentavex.TypicalManager.Utils.Helpers
{
    internal static class StringHelperExtensions
    {
        public static bool IsNullOrWhiteSpace(this string value) => string.IsNullOrWhiteSpace(value);
    }
}

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer.Helpers
{
    internal static class StringHelpers
    {
        public static bool IsNullOrWhiteSpaceOrEmpty(this string value) => string.IsNullOrWhiteSpace(value);
    }
}
