/*
 * Declares validation methods, each returning a string, for an EPLAN installation location and for
 * target, macro and configurator names taken from a project.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces.Utils
{
    public interface ICogineerSettingsValidator
    {
        string ValidateEplanInstallationLocation(string eplanInstallationLocation);

        string ValidateTargetProjectName(IProject project);

        string ValidateMacroProjectName(IProject project);

        string ValidateConfiguratorName(IProject project);
    }
}
