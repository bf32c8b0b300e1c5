/*
 * Reads version and vendor details from the attributes of the assembly that contains this class. A
 * missing attribute yields empty text, and a missing version attribute falls back to the assembly
 * version.
 */
using System.Reflection;

namespace Fentavex.TypicalManager.Services;

/// <summary>
/// Version and vendor details from the attributes of this assembly.
/// </summary>
internal class AssemblyInfoReader
{
    private readonly Assembly assembly = typeof(AssemblyInfoReader).Assembly;

    /// <summary>
    /// Prefers the informational version string; without it the numeric assembly version is used,
    /// e.g. 1.2.0.0.
    /// </summary>
    public string ApplicationVersion
        => assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion ?? assembly.GetName().Version.ToString();

    /// <summary>
    /// Taken from ReleaseVersion2407, not from this assembly's attributes.
    /// </summary>
    public string LatestVersion => ReleaseVersion2407.FullVersion;

    public string CompanyName => assembly.GetCustomAttribute<AssemblyCompanyAttribute>()?.Company ?? string.Empty;

    public string ProductName => assembly.GetCustomAttribute<AssemblyProductAttribute>()?.Product ?? string.Empty;

    public string CopyrightNotice => assembly.GetCustomAttribute<AssemblyCopyrightAttribute>()?.Copyright ?? string.Empty;
}
