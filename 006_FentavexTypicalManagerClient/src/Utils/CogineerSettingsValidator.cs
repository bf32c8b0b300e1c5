/*
 * Validates the Eplan settings entered in the settings dialog. The installation path and the
 * target and macro project paths must each be non-empty, end with the expected extension and exist
 * on disk; the configurator name only has to be non-empty. Each method returns the localized
 * message for the first failed check, or an empty string when all checks pass.
 */
using System.IO;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Interfaces.Utils;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Utils
{
    /// <summary>
    /// Validation logic for eplan settings tab in <see cref="Fentavex.TypicalManager.Client.Dialogs.CogineerSettingsDialog"/>.
    /// </summary>
    /// <seealso cref="Fentavex.TypicalManager.Client.Interfaces.Utils.ICogineerSettingsValidator" />
    public class CogineerSettingsValidator : ICogineerSettingsValidator
    {
        /// <summary>
        /// Explicit interface implementation, so these methods can be called only through
        /// ICogineerSettingsValidator.
        /// </summary>
        string ICogineerSettingsValidator.ValidateEplanInstallationLocation(string eplanInstallationLocation)
        {
            if (string.IsNullOrEmpty(eplanInstallationLocation))
                return Properties.Resources.GetString("Warning_EplanInstallationLocationIsEmpty");
            // The extension check is case-sensitive, so a path ending in ".EXE" yields the
            // wrong-type warning.
            if (!eplanInstallationLocation.EndsWith(".exe"))
                return Properties.Resources.GetString("Warning_EplanWrongType");
            // File.Exists also returns false when the file cannot be accessed, so that case
            // reports file-not-found with the path filled in.
            if (!File.Exists(eplanInstallationLocation))
                return Properties.Resources.GetString("Error_File_Not_Found", eplanInstallationLocation);
            return string.Empty;
        }
        string ICogineerSettingsValidator.ValidateTargetProjectName(IProject project)
        {
            // Reads the project setting keyed "TARGET_PROJECT_NAME". The same empty, extension and
            // existence sequence is applied, with ".elk" as the required extension.
            string value = project.GetProjectSetting<string>("TARGET_PROJECT_NAME");
            if (string.IsNullOrEmpty(value))
                return Properties.Resources.GetString("Warning_EplanTargetProjectNameIsEmpty");
            if (!value.EndsWith(".elk"))
                return Properties.Resources.GetString("Warning_EplanTargetProjectWrongType");
            if (!File.Exists(value))
                return Properties.Resources.GetString("Error_File_Not_Found", value);
            return string.Empty;
        }
        string ICogineerSettingsValidator.ValidateMacroProjectName(IProject project)
        {
            string value = project.GetProjectSetting<string>("MACRO_PROJECT_NAME");
            if (string.IsNullOrEmpty(value))
                return Properties.Resources.GetString("Warning_EplanMacroProjectNameIsEmpty");
            if (!value.EndsWith(".elk"))
                return Properties.Resources.GetString("Warning_EplanMacroProjectWrongType");
            if (!File.Exists(value))
                return Properties.Resources.GetString("Error_File_Not_Found", value);
            return string.Empty;
        }
        string ICogineerSettingsValidator.ValidateConfiguratorName(IProject project)
        {
            // Only emptiness is checked; no extension or file existence applies to the
            // configurator name.
            string value = project.GetProjectSetting<string>("CONFIGURATION_NAME");
            if (string.IsNullOrEmpty(value))
                return Properties.Resources.GetString("Warning_EplanConfiguratorNameIsEmpty");
            return string.Empty;
        }
    }
}
