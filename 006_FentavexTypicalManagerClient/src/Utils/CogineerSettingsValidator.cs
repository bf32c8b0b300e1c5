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
        /// An empty string means valid; otherwise a localized message is returned. The checks run
        /// in order: empty, extension, existence. EndsWith is case-sensitive, so a path ending in
        /// ".EXE" is rejected.
        /// </summary>
        string ICogineerSettingsValidator.ValidateEplanInstallationLocation(string eplanInstallationLocation)
        {
            if (string.IsNullOrEmpty(eplanInstallationLocation))
                return LanguageConversion.GetMessage("Warning_EplanInstallationLocationIsEmpty");
            if (!eplanInstallationLocation.EndsWith(".exe"))
                return LanguageConversion.GetMessage("Warning_EplanWrongType");
            if (!File.Exists(eplanInstallationLocation))
                return LanguageConversion.GetMessage("Error_File_Not_Found", eplanInstallationLocation);
            return string.Empty;
        }
        string ICogineerSettingsValidator.ValidateTargetProjectName(IProject project)
        {
            // The value comes from the project settings. File.Exists also returns false for
            // directories and for paths the process cannot access.
            string value = project.GetSetValue<string>("TARGET_PROJECT_NAME");
            if (string.IsNullOrEmpty(value))
                return LanguageConversion.GetMessage("Warning_EplanTargetProjectNameIsEmpty");
            if (!value.EndsWith(".elk"))
                return LanguageConversion.GetMessage("Warning_EplanTargetProjectWrongType");
            if (!File.Exists(value))
                return LanguageConversion.GetMessage("Error_File_Not_Found", value);
            return string.Empty;
        }
        string ICogineerSettingsValidator.ValidateMacroProjectName(IProject project)
        {
            string value = project.GetSetValue<string>("MACRO_PROJECT_NAME");
            if (string.IsNullOrEmpty(value))
                return LanguageConversion.GetMessage("Warning_EplanMacroProjectNameIsEmpty");
            if (!value.EndsWith(".elk"))
                return LanguageConversion.GetMessage("Warning_EplanMacroProjectWrongType");
            if (!File.Exists(value))
                return LanguageConversion.GetMessage("Error_File_Not_Found", value);
            return string.Empty;
        }
        string ICogineerSettingsValidator.ValidateConfiguratorName(IProject project)
        {
            // Only presence is checked here, because this name is not a file path.
            string value = project.GetSetValue<string>("CONFIGURATION_NAME");
            if (string.IsNullOrEmpty(value))
                return LanguageConversion.GetMessage("Warning_EplanConfiguratorNameIsEmpty");
            return string.Empty;
        }
    }
}
