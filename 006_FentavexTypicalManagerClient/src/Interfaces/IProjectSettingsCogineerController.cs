using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Interfaces
{
    /// <summary>
    /// Contract for a project system options controller
    /// </summary>
    internal interface IProjectSettingsCogineerController
    {
        /// <summary>
        /// Get a user control for the system options cogineer
        /// </summary>
        /// <param name="project">the project</param>
        /// <returns>the user control</returns>
        IProjectSettingsCogineerUC GetProjectSettingsCogineerUC( IProject project );
    }
}
