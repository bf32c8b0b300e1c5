/*
 * Contract for reporting events, pages and numbers to a tracker that is set up with one
 * FentavexApplication value.
 */
using Fentavex.TypicalManager.Utils.Analytics;

namespace App
{
	public interface IAnalyticsTracker
	{
		bool IsEnabled { get; }

		/// <summary>
		/// Unlike IsEnabled, IsActive has a setter, so callers can switch it at run time.
		/// </summary>
		bool IsActive { get; set; }

		void Initialize(FentavexApplication application);

		void TrackEvent(string category, string action);

		void TrackEventWithValue(string category, string action, int value);

		void TrackEventWithDetails(string category, string action, string label, int value);

		void TrackEventWithLabel(string category, string action, string label);

		void TrackPage(string page);

		void TrackNumber(int value);

		void TrackCount(int count);
	}
}
