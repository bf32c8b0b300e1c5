/*
 * Each read of ProjectService asks ServiceLocator again, and the result is not cached.
 */
namespace Fentavex.TypicalManager.Services
{
    using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

    internal static partial class ProjectServiceLocator
    {
        private static IProjectService ProjectService => ServiceLocator.GetService<IProjectService>();
    }
}
