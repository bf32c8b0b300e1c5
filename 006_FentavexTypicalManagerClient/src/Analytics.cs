using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client
{
	/// <summary>
	/// Usage events of the client, handed to the analytics manager.
	/// </summary>
	internal static class Analytics
	{
		internal static void Trace(TraceCategories category, TraceActions action) => ServiceLocator.Get<IAnalyticsManager>().TrackEvent(category.ToString(), action.ToString());
	}
}
