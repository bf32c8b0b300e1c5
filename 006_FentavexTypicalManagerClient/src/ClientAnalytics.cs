using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// Usage events under the names the screens send them by, handed to the analytics manager.
	/// </summary>
	internal sealed class ClientAnalytics
	{
		private static IAnalyticsManager Manager => ServiceLocator.Get<IAnalyticsManager>();

		internal void SendEvent(string category, string action) => Manager.TrackEvent(category, action);

		internal void SendEvent(string category, string action, int value) => Manager.SendUsageEvent(category, action, value);

		internal void SendTrackingEvent(string category, string action, string label, int value) => Manager.SendUsageEvent(category, action, label, value);
	}

	internal static class AnalyticsFactory
	{
		internal static ClientAnalytics ClientAnalytics { get; } = new ClientAnalytics();
	}
}
