namespace Fentavex.TypicalManager.Client.Events
{
    using System;

    /// <summary>
    /// Raised to check one input value; the handler puts an error text into Message, empty when the value is valid.
    /// </summary>
    public delegate void YValidateDataEventHandler(object sender, YValidateDataEventArgs e);

    /// <summary>
    /// Raised when the login form closes, with the values of its fields.
    /// </summary>
    public delegate void LoginFormClosed(LoginInfo info);

    public class YValidateDataEventArgs : EventArgs
    {
        public YValidateDataEventArgs(string value)
        {
            Value = value;
        }

        public string Value { get; }

        public string Message { get; set; }
    }
}
