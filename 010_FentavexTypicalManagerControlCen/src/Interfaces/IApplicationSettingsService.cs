namespace Fentavex.TypicalManager.ControlCenter.Client.Interfaces
{
    /// <summary>
    /// The application's state as the login form shows it.
    /// </summary>
    public interface IApplicationSettingsService
    {
        string GetPaletteButtonColors();
    }

    internal sealed class ApplicationSettingsService : IApplicationSettingsService
    {
        public string GetPaletteButtonColors() => string.Empty;
    }
}
