using System;

namespace Fentavex.TypicalManager.Client.Events
{
    /// <summary>
    /// A value typed into a form, handed to the handler that checks it; the handler sets Message when the value is
    /// not accepted (null or empty means accepted).
    /// </summary>
    public class ValidateEventArgs : EventArgs
    {
        public ValidateEventArgs()
        {
        }

        public ValidateEventArgs(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public string Message { get; set; }
    }
}
