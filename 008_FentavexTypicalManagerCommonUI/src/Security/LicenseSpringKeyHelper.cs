namespace Fentavex.TypicalManager.Common.UI.Security
{
    /// <summary>
    /// The form in which a licence key is shown in a text box.
    /// </summary>
    public class LicenseSpringKeyHelper
    {
        public string GetKeyDisplay(string licenseKey) => licenseKey?.Trim() ?? string.Empty;
    }
}
