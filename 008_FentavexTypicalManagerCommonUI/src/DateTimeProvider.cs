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
    }
}
