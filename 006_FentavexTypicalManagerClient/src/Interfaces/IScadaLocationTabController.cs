/*
 * Empty subtype of ISoftwareLocationTabController, so every member is inherited.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface IScadaLocationTabController : ISoftwareLocationTabController
    {
    }
}
