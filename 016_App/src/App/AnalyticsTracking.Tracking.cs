/*
 * Forwards tracking calls to the CSharpAnalytics AutoMeasurement client. The start of the
 * application and pages are recorded as app views. Every event variant passes category, action and
 * the optional label and value through to TrackEvent.
 */
using CSharpAnalytics;
using Fentavex.TypicalManager.Utils.Analytics;

namespace App
{
    public sealed partial class AnalyticsTracking
    {
        /// <summary>
        /// Records the start of the application as a view of its name.
        /// </summary>
        public void Initialize(FentavexApplication application)
        {
            TrackPage(application.ToString());
        }

        public void TrackEvent(string category, string action)
        {
            // The client takes action before category, so the arguments are passed in that order.
            AutoMeasurement.Client.TrackEvent(action, category);
        }

        public void TrackEventWithValue(string category, string action, int value)
        {
            AutoMeasurement.Client.TrackEvent(action, category, null, value);
        }

        public void TrackEventWithDetails(string category, string action, string label, int value)
        {
            AutoMeasurement.Client.TrackEvent(action, category, label, value);
        }

        public void TrackEventWithLabel(string category, string action, string label)
        {
            AutoMeasurement.Client.TrackEvent(action, category, label);
        }

        public void TrackPage(string page)
        {
            AutoMeasurement.Client.TrackAppView(page);
        }

        public void TrackNumber(int value)
        {
            // Logged with category AnalyticsTracking and the method name as action, so numbers and
            // counts differ only by action.
            TrackEventWithValue(nameof(AnalyticsTracking), nameof(TrackNumber), value);
        }

        public void TrackCount(int count)
        {
            TrackEventWithValue(nameof(AnalyticsTracking), nameof(TrackCount), count);
        }
    }
}
