using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Client.Controllers {
    // The state ProjectSettingsCogineerController keeps: the settings service, the project last shown and its control.
    partial class ProjectSettingsCogineerController {
        private readonly IProjectSettingService fProjectSettingService;
        private IProject fProject;
        private IProjectSettingsCogineerUC fProjectSettingsCogineerUC;
    }
}
