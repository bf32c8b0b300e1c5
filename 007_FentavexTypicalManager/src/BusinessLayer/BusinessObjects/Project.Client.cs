using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.BusinessLayer.BusinessObjects
{
    public partial class Project
    {
        /// <summary>
        /// The project the client has open: the project service's active project, or null.
        /// </summary>
        public static Project GetInstance() => ServiceLocator.Get<IProjectService>().ActiveProject as Project;

        /// <summary>
        /// The project as the client's tree views see it.
        /// </summary>
        public Project Client => this;

        /// <summary>
        /// A project product tree applies this project's rules only to products of this project.
        /// </summary>
        public bool IsTreeViewProjectProductUseRule(ProjectProduct projectProduct) => projectProduct.Project == this;

        /// <summary>
        /// Sets a new panel up at the end of this project's panels (see IPanelService.Setup).
        /// </summary>
        public void AddPanel(Interface.BusinessLayer.BusinessObject.IPanel panel) => ServiceLocator.Get<IPanelService>().Setup(this, panel, Panels.Count);
    }
}
