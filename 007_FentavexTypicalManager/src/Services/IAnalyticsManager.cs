/*
 * Declares the usage-tracking calls: events by category and action, optionally with a label or an
 * integer value, and page views by page and action.
 */
namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Usage events sent to the analytics tracker.
    /// </summary>
    public interface IAnalyticsManager
    {
        void TrackEvent(string category, string action);

        void StartNewAnalyticsEvent(string category, string action);

        void SendUsageEvent(string category, string action, int value);

        void SendUsageEvent(string category, string action, string label, int value);

        void TrackTmPageView(string page, string action);

        void AddEvent(string category, string action, string label);
    }
}
