using System;

namespace Fentavex.TypicalManager.Client.Forms
{
    /// <summary>
    /// The filter string to check; a subscriber that sets a message rejects it.
    /// </summary>
    public class ValidateFilterStringEventArgs : EventArgs
    {
        public ValidateFilterStringEventArgs(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public string Message { get; set; }

        public bool IsValid => string.IsNullOrEmpty(Message);
    }
}
