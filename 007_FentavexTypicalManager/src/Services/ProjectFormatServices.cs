namespace Fentavex.TypicalManager.Services
{
    public static class ProjectFormatServices
    {
        /// <summary>
        /// Each access resolves the service again through ServiceLocator, so nothing is cached
        /// here.
        /// </summary>
        private static FormatService FormatService => ServiceLocator.Get<FormatService>();

        private static LocationService LocationService => ServiceLocator.Get<LocationService>();
    }
}
