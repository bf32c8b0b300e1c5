/*
 * Holds underscore and space constants, plus a singleton whose method trims white space at both
 * ends; a null text makes Trim throw NullReferenceException.
 */
using System;

namespace App
{
    public static class NameFormatting
    {
        private const char Underscore = '_';
        private const char Space = ' ';

        [Serializable]
        private sealed class TrimFunctionHolder<T> where T : struct
        {
            public static readonly TrimFunctionHolder<T> instance = new TrimFunctionHolder<T>();
            public static Func<string, string> trimmer;
            internal string Trim(string text) {
                return text.Trim();
            }
        }
    }
}
