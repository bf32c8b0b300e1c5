/*
 * Static shortcut that resolves the project service from the service locator on each access.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
    public static class ProjectServiceAccessor
    {
        static IProjectService ProjectService => ServiceLocator.Get<IProjectService>();
    }
}
