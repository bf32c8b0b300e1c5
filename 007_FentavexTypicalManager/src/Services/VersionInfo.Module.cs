using System;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services;

/// <summary>
/// The version and on/off state of the module; the version is the running application's unless one is set.
/// </summary>
internal partial class VersionInfo
{
    private Version version;
    private bool enabled = true;

    public bool IsCompatible()
    {
        var current = GetVersion();
        return current >= ApplicationVersion && current <= new Version(assemblyInfo.LatestVersion);
    }

    public int GetMajorVersion() => GetVersion().Major;

    public int GetMinorVersion() => GetVersion().Minor;

    public int GetRevisionNumber() => GetVersion().Revision;

    public Version GetVersion() => version ?? ApplicationVersion;

    public void Activate() => enabled = true;

    public void Deactivate() => enabled = false;

    public void SetVersion(Version version) => this.version = version;

    public void SetEnabled(bool enabled) => this.enabled = enabled;

    /// <summary>
    /// Null when the module is switched off or its version lies within the limits.
    /// </summary>
    public ValidationResultDto Validate()
    {
        if (!enabled || IsCompatible())
            return null;
        return new ValidationResultDto(MessageCatalog.Lookup("STRING_SYS_CORE_WRNG_VERSION_NOT_COMPATIBLE"));
    }
}
