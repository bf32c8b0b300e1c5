/*
 * Adds two entries to the project grid's popup menu, each raising its own event with the grid view
 * and the currently selected Project records.
 */
namespace Fentavex.TypicalManager.Client.UserControls
{
    using DevExpress.XtraBars;
    using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
    using Fentavex.TypicalManager.Client.UserControls.Base;
    using Fentavex.TypicalManager.Common.UI.Events;
    using static Fentavex.TypicalManager.Common.UI.GuiSupport;

    /// <summary>
    /// The grid of projects; its context menu activates the selected project or opens its settings.
    /// </summary>
    public class ProjectsUC : BaseGridUC
    {
        public ProjectsUC(GuiView viewMode)
            : base(viewMode)
        {
            AddMenuEntry("Caption_ActivateProject", () => OnActivateProject);
            AddMenuEntry("Caption_ProjectSettings", () => OnSetProjectSettings);
        }

        internal event Select<Project> OnActivateProject;

        internal event Select<Project> OnSetProjectSettings;

        /// <summary>
        /// The handler comes in as a function that reads the event on each click, not as the
        /// event's value. Both events are still empty while the constructor runs, and a delegate
        /// captured then would never see subscribers added afterwards.
        /// </summary>
        private void AddMenuEntry(string caption, System.Func<Select<Project>> handler)
        {
            // The resource key doubles as the item's Name.
            var item = new BarButtonItem { Caption = Client.Properties.Resources.GetString(caption), Name = caption };
            item.ItemClick += (sender, e) => handler()?.Invoke(GridView, GetSelectedRecords<Project>());
            AddMenuEntryToPopup(item);
        }
    }
}
