/*
 * Removes white space from strings by filtering each character through a cached predicate, and
 * also holds two decoded separator strings.
 */
using System;
using System.Linq;

namespace App
{
    public static class StringHelpers
    {
        private static readonly string[] separators = new string[2]
        {
            ResourceDecoder.btu(80646),
            ResourceDecoder.btu(80649)
        };

        [Serializable]
        private sealed class WhitespaceFilter
        {
            public static readonly WhitespaceFilter instance = new WhitespaceFilter();
            /// <summary>
            /// RemoveWhiteSpaces fills this on its first call and reuses it afterwards; a null text
            /// makes Where throw ArgumentNullException.
            /// </summary>
            public static Func<char, bool> predicate;
            internal bool IsNotWhitespace(char character) {
                // char.IsWhiteSpace covers tabs, line breaks and Unicode spaces as well as ' ', so
                // "a b\tc" becomes "abc".
                return !char.IsWhiteSpace(character);
            }
        }

        /// <summary>
        /// The text without any white-space character.
        /// </summary>
        public static string RemoveWhiteSpaces(string text)
            => new string(text.Where(WhitespaceFilter.predicate ?? (WhitespaceFilter.predicate = WhitespaceFilter.instance.IsNotWhitespace)).ToArray());
    }
}
