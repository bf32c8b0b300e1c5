namespace Fentavex.TypicalManager.Client.UserControls
{
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Common.UI.Events;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;

    /// <summary>
    /// The grid of projects.
    /// </summary>
    public class ProjectsUC : BaseGridUC
    {
        public ProjectsUC(GuiView viewMode)
            : base(viewMode)
        {
        }

        internal event Select<Project> OnActivateProject;

        internal event Select<Project> OnSetProjectSettings;
    }
}
