using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Utils;

namespace Fentavex.TypicalManager.Client.Controllers {
    // ProjectSettingsCogineerController provides an accessor for ProjectSettingsCogineerUC, the UI that sets project settings related to Cogineer
    partial class ProjectSettingsCogineerController : BaseController, IProjectSettingsCogineerController {
        public ProjectSettingsCogineerController(IProjectSettingService projectSettingService) : base(GuiView.ProjectSettings) {
            fProjectSettingService = Guard.ArgumentNotNull(projectSettingService, "IProjectSettingService");
        }

        // GetProjectSettingsCogineerUC provides an accessor for ProjectSettingsCogineerUC.
        // Please refer to the design details in UserControlBuilder.BuildProjectSettingsCogineerUC.
        IProjectSettingsCogineerUC IProjectSettingsCogineerController.GetProjectSettingsCogineerUC(IProject project) {
            // Handlers read fProject when an event fires, not when they subscribe, so changes save
            // to whichever project this method was last called with.
            fProject = project;
            fProjectSettingsCogineerUC = UserControlBuilder.BuildProjectSettingsCogineerUC(project);

            // Must run after the build, since it subscribes to the control just stored in
            // fProjectSettingsCogineerUC. Each call builds and subscribes to a new control.
            SetDelegates();

            return fProjectSettingsCogineerUC;
        }

        // SetDelegates implements functions to be performed when a callback is received from the UC.
        private void SetDelegates() {
            fProjectSettingsCogineerUC.OnStringSettingChanged += OnStringSettingChanged;
            fProjectSettingsCogineerUC.OnBoolSettingChanged += OnBoolSettingChanged;
        }

        // OnStringSettingChanged sets a string project setting based on a callback from the UC.
        private void OnStringSettingChanged(object sender, StringSettingChangedEventArgs e) {
            // Each change is saved at once, one call per edited setting, under the name the
            // control supplies.
            fProjectSettingService.SetSetting<string>(fProject, e.SettingName, e.Value);
        }

        // OnBoolSettingChanged sets a bool project setting based on a callback from the UC.
        private void OnBoolSettingChanged(object sender, BoolSettingChangedEventArgs e) {
            fProjectSettingService.SetSetting<bool>(fProject, e.SettingName, e.Value);
        }
    }
}
