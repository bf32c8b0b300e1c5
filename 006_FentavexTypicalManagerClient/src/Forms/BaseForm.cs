using System;
using System.Globalization;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// Texts that the forms and menus show the same way.
    /// </summary>
    public static class BaseForm
    {
        /// <summary>
        /// The date and time in the user's culture, short form (date and hours:minutes).
        /// </summary>
        public static string GetDateTimeAsText(DateTime value) => value.ToString("g", CultureInfo.CurrentCulture);
    }
}
