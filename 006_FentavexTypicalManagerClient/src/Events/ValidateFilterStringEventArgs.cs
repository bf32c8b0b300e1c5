using System;

namespace Fentavex.TypicalManager.Client.Events
{
    /// <summary>
    /// Checks a filter string typed in the filter editor.
    /// </summary>
    public delegate void ValidateFilterString(object sender, ValidateFilterStringEventArgs e);

    /// <summary>
    /// The filter string to check; the handler sets Message when it is not accepted.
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
