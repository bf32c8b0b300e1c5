/*
 * Declares a module that reports its version both as a Version and as separate major, minor and
 * revision numbers, and has minimum and maximum versions. It can be activated, deactivated,
 * enabled or given a version, validates to a ValidationResultDto, and describes itself by display
 * name, description and vendor.
 */
using System;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Services
{
    public interface IVersionedModule
    {
        bool IsCompatible();

        int GetMajorVersion();

        int GetMinorVersion();

        int GetRevisionNumber();

        Version GetVersion();

        void Activate();

        void Deactivate();

        void SetVersion(Version version);

        void SetEnabled(bool enabled);

        ValidationResultDto Validate();

        Version MinimumVersion { get; }

        Version MaximumVersion { get; }

        string DisplayName { get; }

        string Description { get; }

        string Vendor { get; }
    }
}
