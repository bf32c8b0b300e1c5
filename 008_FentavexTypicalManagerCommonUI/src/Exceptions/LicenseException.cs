using System;

namespace Fentavex.TypicalManager.Common.UI.Exceptions
{
    /// <summary>
    /// A licence refuses what the user asked for; the handler shows it as a licence error.
    /// </summary>
    public class LicenseException : Exception
    {
        public LicenseException(string message) : base(message)
        {
        }
    }
}
