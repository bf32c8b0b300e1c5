using System;
using System.Diagnostics;
using Fentavex.TypicalManager.Common.UI;

namespace Fentavex.TypicalManager.Client
{
    /// <summary>
    /// The buttons of a screen's button bar whose use is traced.
    /// </summary>
    internal enum ButtonBarButtonCalls
    {
        Open
    }

    /// <summary>
    /// The buttons of a project typicals list whose use is traced.
    /// </summary>
    internal enum UsageTrackerButtonCallTypicals
    {
        DivideProjectTypicals
    }

    /// <summary>
    /// Traces that a screen's button was used, and whether the action it started came through.
    /// </summary>
    internal sealed class UsageTrackerLogTrace
    {
        private readonly GuiSupport.GuiView fView;
        private readonly Enum fButtonCall;

        public UsageTrackerLogTrace(GuiSupport.GuiView view, Enum buttonCall)
        {
            fView = view;
            fButtonCall = buttonCall;
        }

        public void Log() => Trace.TraceInformation($"Usage {fView} {fButtonCall}");

        public void LogActionSuccessful() => Trace.TraceInformation($"Usage {fView} {fButtonCall} done");
    }
}
