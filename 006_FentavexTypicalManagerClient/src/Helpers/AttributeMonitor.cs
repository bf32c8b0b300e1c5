using System;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.Client.Helpers
{
    /// <summary>
    /// The attribute value monitor around the build of a screen: Start forgets the messages of
    /// earlier builds, Stop keeps those of this one for the reader.
    /// </summary>
    internal class AttributeMonitor : IAttributeMonitor, IAttributeMonitorReader
    {
        private string[] fMessages = new string[0];

        public void Start() => AttributeValueMonitorMessages.Clear();

        public void Stop() => fMessages = AttributeValueMonitorMessages.Messages;

        public bool HasMessage => fMessages.Length > 0;

        public string GetMessage() => string.Join(Environment.NewLine, fMessages);
    }
}
