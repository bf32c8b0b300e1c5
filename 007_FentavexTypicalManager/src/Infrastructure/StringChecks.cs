using System;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Text checks. A checked text is true when it holds a non-white character and, as a string, is the text
    /// itself ("" for none).
    /// </summary>
    public static class StringChecks
    {
        public static CheckedText IsBlank(object value) => new CheckedText(value?.ToString() ?? string.Empty);

        public static bool IsBlank(string text, string other) => string.Equals(text, other, StringComparison.Ordinal);

        public static bool IsNullOrEmptyText(string text) => string.IsNullOrEmpty(text);

        public static bool IsSameText(string text, string other) => string.Equals(text, other, StringComparison.OrdinalIgnoreCase);

        public readonly struct CheckedText
        {
            private readonly string fText;

            public CheckedText(string text)
            {
                fText = text;
            }

            public static implicit operator bool(CheckedText value) => !string.IsNullOrWhiteSpace(value.fText);

            public static implicit operator string(CheckedText value) => value.fText ?? string.Empty;

            public override string ToString() => fText ?? string.Empty;
        }
    }
}
