/*
 * Holds one release's upgrade steps: data member renames, actions run on a loaded report, and
 * rewrites of the report definition's text.
 */
using System;
using System.Collections.Generic;

namespace Fentavex.TypicalManager.DevExpressComponent.Support
{
    internal partial class ReportUpgrader
    {
        private partial class ReleaseUpgradeSteps
        {
            internal Dictionary<string, string> DataMemberReplace { get; }

            internal List<Action<TypicalManagerReport>> ReportUpdates { get; }

            internal List<Func<string, string>> ReportDefinitionUpdates { get; }
        }
    }
}
