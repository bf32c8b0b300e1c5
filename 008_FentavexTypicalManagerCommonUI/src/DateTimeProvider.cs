using System;

namespace Fentavex.TypicalManager.Common.UI
{
    /// <summary>
    /// The clock the UI reads.
    /// </summary>
    public class DateTimeProvider
    {
        public static DateTimeProvider Current { get; } = new DateTimeProvider();

        public DateTime Now => DateTime.Now;

        /// <summary>
        /// A date and time as the UI shows it: the user's culture, short form.
        /// </summary>
        public string ToDateTimeString(DateTime value) => value.ToString("g");
    }
}
