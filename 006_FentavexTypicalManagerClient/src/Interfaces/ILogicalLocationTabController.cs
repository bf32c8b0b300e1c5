/*
 * Empty subtype of ISoftwareLocationTabController, so all of its members are inherited.
 */
namespace Fentavex.TypicalManager.Client.Interfaces
{
    public interface ILogicalLocationTabController : ISoftwareLocationTabController
    {
    }
}
