/*
 * ProjectService forwards its two dependencies to ProjectIoService, swapping their order to fit
 * the base constructor. The base chain runs first, so the node resolver goes through
 * ArgumentGuard.CastAs before the project service does.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
    internal sealed class ProjectService : ProjectIoService, IProjectOperations, IAttributeCountFormatter
    {
        public ProjectService(IProjectService projectService, INodeResolver nodeResolver) : base(nodeResolver, projectService)
        {
        }
    }

    internal partial class ProjectIoService : ServiceContextBase, IProjectIoOperations, IAttributeCountFormatter
    {
        private readonly IProjectService _projectService;

        public ProjectIoService(INodeResolver nodeResolver, IProjectService projectService) : base(nodeResolver)
        {
            ArgumentGuard.CastAs<IProjectService>(projectService, ResourceStrings.GetMessage(13271));
            _projectService = projectService;
        }
    }
}
