/*
 * No new members: ISoftwareLocationTabManufacturerController under a separate type name.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface ILogicalLocationTabManufacturerController : ISoftwareLocationTabManufacturerController
    {
    }
}
