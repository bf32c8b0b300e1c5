using System.Runtime.CompilerServices;
using System;

#region Version and Distribution Statements

namespace AppBootstrap
{
    /// <summary>
    /// Number of the next release, kept beside the current one and built the same way.
    /// </summary>
    internal static class NextReleaseVersion
    {
        // Version and Distribution Statement
        private const string Major   = "5.1";   // Major Version
        private const string Minor  = "24";  // Minor Version (YY)
        private const string MaintenanceLevel   = "07";  // Maintainance Level
        private const string Patch = "0";  // Patch Level
        /// <summary>
        /// Joins parts as "5.1.2407.0"; maintenance level needs two digits to keep the third field
        /// aligned.
        /// </summary>
        internal const  string Version = Major + "." + Minor + MaintenanceLevel + "." + Patch;
    }
}

#endregion
