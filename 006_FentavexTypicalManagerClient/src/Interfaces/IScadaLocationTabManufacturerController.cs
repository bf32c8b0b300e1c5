/*
 * ISoftwareLocationTabManufacturerController under a separate name; no members are added here.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IScadaLocationTabManufacturerController : ISoftwareLocationTabManufacturerController
    {
    }
}
