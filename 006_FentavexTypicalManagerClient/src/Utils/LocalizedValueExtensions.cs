using System;
using Fentavex.TypicalManager.Client.Properties;

namespace Fentavex.TypicalManager.Client.Utils
{
    internal static class LocalizedValueExtensions
    {
        /// <summary>
        /// A boolean reads as the localized Yes or No; any other value as its own text.
        /// </summary>
        internal static string GetLocalizedBooleanYesNo(this object value)
            => value is bool flag ? (flag ? Resources.Button_Yes : Resources.Button_No) : Convert.ToString(value);
    }
}
