using System.Runtime.CompilerServices;
using System;

#region Version and Distribution Statements


namespace AppBootstrap
{
    /// <summary>
    /// Current release number, built only from string constants so Version is itself a compile-time
    /// constant usable in attributes.
    /// </summary>
    internal static class ReleaseVersion
    {
        // Version and Distribution Statement
        private const string Major   = "5.1";   // Major Version
        private const string Minor  = "24";  // Minor Version (YY)
        private const string MaintenanceLevel   = "02";  // Maintainance Level
        private const string Patch = "1";  // Patch Level
        /// <summary>
        /// Minor and maintenance level join with no dot: "5.1" + "24" + "02" + "1" gives
        /// "5.1.2402.1".
        /// </summary>
        internal const  string Version = Major + "." + Minor + MaintenanceLevel + "." + Patch;
    }
}


#endregion
