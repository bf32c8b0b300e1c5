using System;

namespace Fentavex.TypicalManager.Client.Events
{
    /// <summary>
    /// A string value handed on with an event, such as a path a control saves.
    /// </summary>
    public class StringEventArgs : EventArgs
    {
        public StringEventArgs(string value)
        {
            Value = value;
        }

        public string Value { get; }
    }
}
