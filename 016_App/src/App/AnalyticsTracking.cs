/*
 * Sets up the analytics tracker. The constructor builds a one-time-cached initializer and passes
 * it to StartupStep.Run; that initializer installs a WinForm auto-measurement instance and a debug
 * writer into AutoMeasurement. The interface members read an app setting to decide whether
 * analytics are enabled, and read or change the AutoMeasurement opt-out status, tracking an event
 * each time it is set.
 */
using System;
using System.Configuration;
using CSharpAnalytics;
using CSharpAnalytics.Sessions;

namespace App
{
    public sealed partial class AnalyticsTracking : IAnalyticsTracker
    {
        private const string PrimaryTrackingId = "UA-000000000-1";
        private const string SecondaryTrackingId = "UA-000000000-6";
        private const string EnableAnalyticsKey = "EnableAnalytics";

        /// <summary>
        /// Builds the initializer delegate once, caches it in a static field, then hands it to
        /// StartupStep.Run.
        /// </summary>
        public AnalyticsTracking()
        {
            // The delegate lives in a static field, so later instances reuse the same Action and
            // only the first construction allocates it.
            Action initialize = AnalyticsInitializer.initializer;
            if (initialize == null) {
                initialize = new Action(AnalyticsInitializer.instance.Initialize);
                AnalyticsInitializer.initializer = initialize;
            }

            StartupStep.Run(initialize);
        }

        public static IAnalyticsTracker AnalyticsService
        {
            get {
                return ApplicationHost.Resolve<IAnalyticsTracker>();
            }
        }

        bool IAnalyticsTracker.IsEnabled
        {
            get {
                // This is plain string equality, so case and surrounding spaces must match
                // exactly; a missing key makes the AppSettings indexer return null.
                return ConfigurationManager.AppSettings[ResourceDecoder.btu(81271)] == ResourceDecoder.btu(81302);
            }
        }

        bool IAnalyticsTracker.IsActive
        {
            get {
                // Reads true when the visitor is opted out, and the setter treats true as opting
                // out, so getter and setter agree.
                return AutoMeasurement.VisitorStatus == VisitorStatus.OptedOut;
            }
            set {
                // The order differs by branch: clearing the opt-out tracks the event before the
                // status changes, while setting it changes the status first and then tracks the
                // event.
                if (!value) {
                    TrackEvent(ResourceDecoder.btu(81311), ResourceDecoder.btu(81326));
                    AutoMeasurement.SetOptOut(false);
                    return;
                }

                AutoMeasurement.SetOptOut(true);
                TrackEvent(ResourceDecoder.btu(81311), ResourceDecoder.btu(81339));
            }
        }

        [Serializable]
        private sealed class AnalyticsInitializer
        {
            public static readonly AnalyticsInitializer instance = new AnalyticsInitializer();
            public static Action initializer;
            public static Action<string> debugWriter;
            internal void Initialize() {
                // The measurement implementation is installed before the debug writer is attached.
                AutoMeasurement.Instance = (BaseAutoMeasurement)new WinFormAutoMeasurement();
                Action<string> writer = debugWriter;
                if (writer == null) {
                    // Uses the same cache-on-first-use pattern as the outer initializer; the
                    // target is the string overload below, whose shape matches the Action<string>
                    // that DebugWriter takes.
                    writer = new Action<string>(instance.Initialize);
                    debugWriter = writer;
                }

                AutoMeasurement.DebugWriter = writer;
            }
            internal void Initialize(string message) {
            }
        }
    }
}
