using System;

namespace Fentavex.TypicalManager.Client.Events
{
    /// <summary>
    /// Carries a value to validate; a handler sets Message when the value is not accepted.
    /// </summary>
    public class ValidateEventArgs : EventArgs
    {
        public ValidateEventArgs(string value)
        {
            Value = value;
        }

        public string Value { get; }
        public string Message { get; set; }
    }
}
