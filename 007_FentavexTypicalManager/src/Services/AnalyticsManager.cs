/*
 * Forwards the client's usage calls to one tracker created together with the manager. The manager
 * is bound as a singleton, so the whole client shares that tracker. StartNewAnalyticsEvent behaves
 * exactly like TrackEvent, and TrackTmPageView passes on only the page.
 */
namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The client's usage events, handed to the application's analytics tracker.
    /// </summary>
    internal sealed class AnalyticsManager : IAnalyticsManager
    {
        private readonly App.IAnalyticsTracker fTracker = new App.AnalyticsTracking();

        public void TrackEvent(string category, string action) => fTracker.TrackEvent(category, action);

        public void StartNewAnalyticsEvent(string category, string action) => fTracker.TrackEvent(category, action);

        /// <summary>
        /// The two SendUsageEvent overloads reach different tracker calls: without a label the
        /// value travels alone, with a label all four details are sent.
        /// </summary>
        public void SendUsageEvent(string category, string action, int value) => fTracker.TrackEventWithValue(category, action, value);

        public void SendUsageEvent(string category, string action, string label, int value) => fTracker.TrackEventWithDetails(category, action, label, value);

        public void TrackTmPageView(string page, string action) => fTracker.TrackPage(page);

        public void AddEvent(string category, string action, string label) => fTracker.TrackEventWithLabel(category, action, label);
    }
}
