using System;
using System.Linq;

namespace AppBootstrap
{
    internal static class StringHelper
    {
        /// <summary>
        /// True when the current company standard already has a report of this name.
        /// </summary>
        public static bool HasCompanyStandardAnyReport(string reportName)
        {
            return AppSettings<LinkingModule>.Current.LoginCache.CompanyStandard?.Reports.Any(x => x.Name == reportName) == true;
        }
    }

    internal sealed class DateTimeService
    {
        public static DateTimeService Current { get; } = new DateTimeService();

        public DateTime Now => DateTime.Now;
    }
}
