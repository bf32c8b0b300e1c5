/*
 * Handles the project-level menu entries, mapping fifteen permissions to their form controllers.
 * Each handled case sets its function id, display name and creator, plus the data it needs. Every
 * case except Project sets RequiresProjectData; a subset also needs project view data, and some of
 * those recommend valid project view data. After the switch, each handled permission also gets
 * company standard data, language data and the attribute value cache on build. The creators either
 * resolve a controller from the ServiceLocator or construct one directly, sometimes wiring events
 * or a configuration flag.
 */
using System;
using Fentavex.TypicalManager.Client.Controllers.ModulesIO;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Interface.Enum;

namespace Fentavex.TypicalManager.Client.Controllers.MenuControl
{
    internal class ProjectMenuItemExecutor : MenuItemExecutor
    {
        public ProjectMenuItemExecutor()
        {
        }

        public override Interface.BusinessLayer.Enum.ApplicationLevel ApplicationLevel =>
            Interface.BusinessLayer.Enum.ApplicationLevel.Project;

        /// <summary>
        /// RequiresProjectViewData is set for Logical Location, Scada Location, Engineering, I/O
        /// Panel, I/O Position, Electrical Panel, Electrical Location and Document. The base class
        /// uses it for the team-work flag in Create, for ProjectView and for ProjectViewConsumer.
        /// IsValidProjectViewDataRecommended is set only for Logical Location, Scada Location,
        /// Electrical Panel, Electrical Location and Document.
        /// </summary>
        protected override bool IsHandled()
        {
            switch (Permission)
            {
                // The only case that does not set RequiresProjectData.
                case UserPermission.Project:
                {
                    Function = TmFunctions.Project_Maintenance_Projects;
                    Name = "Project";
                    FormControllerCreator = CreateProject;
                }
                    break;
                case UserPermission.ProjectStructure:
                {
                    RequiresProjectData = true;
                    Function = TmFunctions.Project_Maintenance_ProjectStructure;
                    Name = "Project Structure";
                    FormControllerCreator = CreateProjectStructure;
                }
                    break;
                case UserPermission.HardwareStructure:
                {
                    RequiresProjectData = true;
                    Function = TmFunctions.Project_Maintenance_HardwareStructure;
                    Name = "Hardware Structure";
                    FormControllerCreator = CreateProjectHardwareStructure;
                }
                    break;
                case UserPermission.LogicalLocation:
                {
                    RequiresProjectData = true;
                    RequiresProjectViewData = true;
                    IsValidProjectViewDataRecommended = true;
                    Function = TmFunctions.Project_Maintenance_LogicalLocations;
                    Name = "Logical Location";
                    FormControllerCreator = CreateLogicalLocation;
                }
                    break;
                case UserPermission.ScadaLocation:
                {
                    RequiresProjectData = true;
                    RequiresProjectViewData = true;
                    IsValidProjectViewDataRecommended = true;
                    Function = TmFunctions.Project_Maintenance_ScadaLocations;
                    Name = "Scada Location";
                    FormControllerCreator = CreateScadaLocation;
                }
                    break;
                case UserPermission.Engineering:
                {
                    RequiresProjectData = true;
                    RequiresProjectViewData = true;
                    Function = TmFunctions.Project_Maintenance_Engineering;
                    Name = "Engineering";
                    FormControllerCreator = CreateEngineering;
                }
                    break;
                case UserPermission.Panel:
                {
                    RequiresProjectData = true;
                    Function = TmFunctions.Project_Maintenance_Panel;
                    Name = "Panel";
                    FormControllerCreator = CreatePanel;
                }
                    break;
                case UserPermission.IoPanel:
                {
                    RequiresProjectData = true;
                    RequiresProjectViewData = true;
                    Function = TmFunctions.Project_Maintenance_IoPanel;
                    Name = "I/O Panel";
                    FormControllerCreator = CreateIoPanel;
                }
                    break;
                case UserPermission.HardwareConfiguration:
                {
                    RequiresProjectData = true;
                    Function = TmFunctions.Project_Maintenance_HardwareConfiguration;
                    Name = "Hardware Configuration";
                    FormControllerCreator = CreateHardwareConfiguration;
                }
                    break;
                case UserPermission.IoPosition:
                {
                    RequiresProjectData = true;
                    RequiresProjectViewData = true;
                    Function = TmFunctions.Project_Maintenance_IoPosition;
                    Name = "I/O Position";
                    FormControllerCreator = CreateIoPosition;
                }
                    break;
                case UserPermission.ElectricalPanel:
                {
                    RequiresProjectData = true;
                    RequiresProjectViewData = true;
                    IsValidProjectViewDataRecommended = true;
                    Function = TmFunctions.Project_Maintenance_ElectricalPanel;
                    Name = "Electrical Panel";
                    FormControllerCreator = CreateElectricalPanel;
                }
                    break;
                case UserPermission.ElectricalLocation:
                {
                    RequiresProjectData = true;
                    RequiresProjectViewData = true;
                    IsValidProjectViewDataRecommended = true;
                    Function = TmFunctions.Project_Maintenance_ElectricalLocation;
                    Name = "Electrical Location";
                    FormControllerCreator = CreateElectricalLocation;
                }
                    break;
                case UserPermission.Document:
                {
                    RequiresProjectData = true;
                    RequiresProjectViewData = true;
                    IsValidProjectViewDataRecommended = true;
                    // Unlike the other cases, this uses a plugin module documentation function id
                    // rather than a maintenance one.
                    Function = TmFunctions.Project_PluginModule_Documentation_Document;
                    Name = "Document Location";
                    FormControllerCreator = CreateDocument;
                }
                    break;
                case UserPermission.Report:
                {
                    RequiresProjectData = true;
                    Function = TmFunctions.Project_Reports;
                    Name = "Report";
                    FormControllerCreator = CreateReport;
                }
                    break;
                case UserPermission.Dashboard:
                {
                    RequiresProjectData = true;
                    Function = TmFunctions.Project_Dashboard;
                    Name = "Dashboard";
                    FormControllerCreator = CreateDashboard;
                }
                    break;
                default:
                    // Unhandled permissions return here, before the shared flags below are set.
                    return false;
            }

            // Reached only by handled permissions, so all fifteen entries share these three
            // settings.
            UseAttributeValueCacheOnBuild = true;
            RequiresCompanyStandardData = true;
            RequiresLanguageData = true;
            return true;
        }

        private IFormPresenter CreateProject()
        {
            var controller = ServiceLocator.Resolve<ProjectController>();
            // Changing the project refreshes the caption and changing the language refreshes the
            // status bar. Both handlers rely on Initialize having run.
            controller.ProjectChanged += RefreshApplicationCaption;
            controller.LanguageChanged += UpdateStatusBar;
            return controller;
        }

        private IFormPresenter CreateProjectStructure()
        {
            return new ProjectStructureController();
        }
        private IFormPresenter CreatePanel()
        {
            var controller = new PanelController();
            // Built directly and configured with true before being returned, the same pattern as
            // CreateReport.
            controller.SetConfiguration(true);
            return controller;
        }
        private IFormPresenter CreateProjectHardwareStructure()
        {
            return new HardwareStructureController();
        }

        private IFormPresenter CreateLogicalLocation()
        {
            // Controllers resolved from the ServiceLocator get their dependencies from there; the
            // directly constructed ones below do not.
            return ServiceLocator.Resolve<ILogicalLocationController>();
        }

        private IFormPresenter CreateScadaLocation()
        {
            return ServiceLocator.Resolve<IScadaLocationController>();
        }

        private IFormPresenter CreateIoPanel()
        {
            return ServiceLocator.Resolve<IIoPanelController>();
        }
        private IFormPresenter CreateHardwareConfiguration()
        {
            // Its four collaborators are resolved from the ServiceLocator on each call and handed
            // in through the constructor.
            return new HardwareConfigurationController(
                ServiceLocator.Resolve<IImportExportHardwareConfigurationController>(),
                ServiceLocator.Resolve<IModuleIoDisplayFieldsBuilder>(),
                ServiceLocator.Resolve<IHardwareConfigurationContextMenuExtender>(),
                ServiceLocator.Resolve<IProjectConfigurationHelper>());
        }
        private IFormPresenter CreateIoPosition()
        {
            return ServiceLocator.Resolve<IIoPositionController>();
        }

        private IFormPresenter CreateEngineering()
        {
            return ServiceLocator.Resolve<IEngineeringProjectController>();
        }
        private IFormPresenter CreateElectricalPanel()
        {
            return ServiceLocator.Resolve<IElectricalPanelController>();
        }

        private IFormPresenter CreateElectricalLocation()
        {
            return ServiceLocator.Resolve<IElectricalLocationController>();
        }

        private IFormPresenter CreateDocument()
        {
            return new DocumentController();
        }

        private IFormPresenter CreateReport()
        {
            // Configured with true before use, like the Panel controller.
            var controller = new ReportController();
            controller.SetConfiguration(true);
            return controller;
        }

        private IFormPresenter CreateDashboard()
        {
            return new DashboardProjectController();
        }
    }
}
