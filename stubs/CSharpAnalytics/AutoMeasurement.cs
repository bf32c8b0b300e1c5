// Stand-in for the CSharpAnalytics tracking library (namespaces CSharpAnalytics, CSharpAnalytics.Sessions): records the
// tracked hits in memory and sends nothing.
using System;
using System.Collections.Generic;
using CSharpAnalytics.Sessions;

namespace CSharpAnalytics
{
	public abstract class BaseAutoMeasurement
	{
	}

	public class WinFormAutoMeasurement : BaseAutoMeasurement
	{
	}

	public class MeasurementAnalyticsClient
	{
		private readonly List<string> fHits = new List<string>();

		/// <summary>
		/// The hits recorded so far, oldest first; nothing is recorded while the visitor is opted out.
		/// </summary>
		public IReadOnlyList<string> Hits => fHits;

		public void TrackEvent(string action, string category, string label = null, long? value = null) =>
			Record($"event\t{category}\t{action}\t{label}\t{value}");

		public void TrackAppView(string screenName) => Record($"appview\t{screenName}");

		private void Record(string hit)
		{
			if (AutoMeasurement.VisitorStatus == VisitorStatus.OptedOut)
				return;
			fHits.Add(hit);
			AutoMeasurement.DebugWriter?.Invoke(hit);
		}
	}

	public static class AutoMeasurement
	{
		public static BaseAutoMeasurement Instance { get; set; }
		public static Action<string> DebugWriter { get; set; }
		public static VisitorStatus VisitorStatus { get; private set; }
		public static MeasurementAnalyticsClient Client { get; } = new MeasurementAnalyticsClient();

		public static void SetOptOut(bool optOut) => VisitorStatus = optOut ? VisitorStatus.OptedOut : VisitorStatus.Active;
	}
}

namespace CSharpAnalytics.Sessions
{
	public enum VisitorStatus
	{
		Active,
		OptedOut
	}
}
