using System;

namespace Fentavex.TypicalManager.ControlCenter.BusinessLayer
{
    /// <summary>
    /// The connected database's application settings that an update reads and writes: its version, the
    /// update-required flag and the configurable flags of the attribute columns.
    /// </summary>
    public interface IApplicationService
    {
        string VersionFileName { get; }

        void SetCurrentVersion(Version version);

        void RefreshUpdateRequiredFlag();

        void CreateConfigurableColumnForCompoundAttributes();

        void SetFlagColumnsConfigurableAccordingToSKB(bool configurable);
    }
}
