using System.Linq;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// The attribute value monitor's messages, as the client reads and clears them.
    /// </summary>
    public static class AttributeValueMonitorMessages
    {
        private static IAttributeValueNotifier Monitor => SharedProjectCache<AttributeValueMonitor, IAttributeValueNotifier>.Instance;

        public static bool HasMessages => Monitor.HasMonitorMessages;

        public static string[] Messages => Monitor.GetMonitorMessages().Select(m => m.Message).ToArray();

        public static void Clear() => Monitor.ClearMonitorMessages();
    }
}
