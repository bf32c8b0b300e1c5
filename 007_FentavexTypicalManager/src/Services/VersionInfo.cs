/*
 * Reports module version data by mapping values read from assembly info onto IVersionedModule
 * members.
 */
#region

using System;

#endregion
namespace Fentavex.TypicalManager.Services;

internal partial class VersionInfo : IVersionedModule
{
    private readonly AssemblyInfoReader assemblyInfo;

    private readonly ServiceContainer serviceContainer;

    public VersionInfo()
    {
        assemblyInfo = new AssemblyInfoReader();
        serviceContainer = new ServiceContainer();
    }

    Version IVersionedModule.MinimumVersion
    {
        get { return ApplicationVersion; }
    }

    /// <summary>
    /// Each read parses the string anew with new Version, which throws when the text is not a valid
    /// version.
    /// </summary>
    private Version ApplicationVersion => new Version(assemblyInfo.ApplicationVersion);

    Version IVersionedModule.MaximumVersion => new Version(assemblyInfo.LatestVersion);

    string IVersionedModule.DisplayName => assemblyInfo.CompanyName;

    string IVersionedModule.Description => assemblyInfo.ProductName;

    string IVersionedModule.Vendor => assemblyInfo.CopyrightNotice;
}
