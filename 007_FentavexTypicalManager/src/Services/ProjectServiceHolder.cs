/*
 * Resolves the project service through ServiceLocator at construction and keeps it in a read-only
 * field.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
    /// <summary />
    internal partial class ProjectServiceHolder
    {
        private readonly IProjectService mProjectService;

        /// <summary />
        public ProjectServiceHolder()
        {
            mProjectService = ServiceLocator.Get<IProjectService>();
        }

    }
}
