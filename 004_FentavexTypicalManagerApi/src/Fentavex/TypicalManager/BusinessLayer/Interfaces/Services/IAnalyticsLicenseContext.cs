namespace Fentavex.TypicalManager.BusinessLayer.Interfaces.Services
{
    /// <summary>
    /// Reports the use of the licensed API to the analytics tracker.
    /// </summary>
    public interface IAnalyticsLicenseContext
    {
        void Track();
    }
}
