namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a software location tab manufacturer builder
    /// </summary>
    public interface ISoftwareLocationTabManufacturerBuilder
    {
        /// <summary>
        /// Create the manufacturer tab controller
        /// </summary>
        /// <param name="manufacturer">the manufacturer the tab should belong to</param>
        /// <returns>the manufacturer controller</returns>
        ISoftwareLocationTabManufacturerController CreateController( string manufacturer );
    }
}
