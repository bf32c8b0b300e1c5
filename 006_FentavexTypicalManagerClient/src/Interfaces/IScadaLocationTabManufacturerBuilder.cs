/*
 * Inherits ISoftwareLocationTabManufacturerBuilder unchanged and declares nothing of its own.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IScadaLocationTabManufacturerBuilder : ISoftwareLocationTabManufacturerBuilder
    {
    }
}
