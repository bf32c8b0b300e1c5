using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    public sealed partial class ApplicationContext
    {
        /// <summary>
        /// Makes the given project (or none) the active one of this context.
        /// </summary>
        internal void SetProject(IProject project) => Project = project;
    }
}
