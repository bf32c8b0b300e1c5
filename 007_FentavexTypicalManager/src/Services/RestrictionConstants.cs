/*
 * Declares compile-time constants for restriction handling: a default margin of 0.15, the
 * restriction name and the name-part separator.
 */
namespace Fentavex.TypicalManager.Services
{
    internal partial class RestrictionConstants : ILicenseManager2
    {
        internal const double DefaultMargin = 0.15;

        internal const string DomainRestrictionName = "DomainRestriction";

        /// <summary>
        /// The separator for the name parts.
        /// </summary>
        internal const string Separator = "-";
    }
}
