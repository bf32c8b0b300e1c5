/*
 * Runs the project maintenance screen. BuildForm fills the projects grid from the project service
 * and wires its handlers. It then places the specifications and manufacturer detail grids beside
 * it, and focusing a row makes that project the parent entity of both detail controllers.
 * Activating, copying, deleting and adding projects call the project service and save through the
 * base controller. A project passed to DoAddBase waits in NewProject until a later DoSaveAll finds
 * it has a real Oid. ProjectChanged and LanguageChanged tell listeners that the selected project
 * or a project's language changed.
 */
using System;
using System.Linq;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MoreLinq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Client.Controllers.MenuControl;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.Utils.Dto;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal class ProjectController : BaseController, IFormPresenter
    {
        /// <summary>
        /// Raised inside the wait action of SetSelectedProject, after the service has switched the
        /// selected project.
        /// </summary>
        public NotifyChange ProjectChanged;
        /// <summary>
        /// Relayed from the SettingsController opened by DoOnSetProjectSettings when it reports a
        /// language change.
        /// </summary>
        public NotifyChange LanguageChanged;

        /// <summary>
        /// Created in BuildForm; handlers that use it, such as DoCopyManual, assume BuildForm has
        /// already run.
        /// </summary>
        private ProjectsUC fProjectsUC;
        /// <summary>
        /// The active company's project definition, or null when the active company is not a
        /// CompanyStandard. ManageDeleteAttributeFromProject uses it as the parent when unlinking
        /// attributes.
        /// </summary>
        private ProjectDefinition fProjectDefinition;
        /// <summary>
        /// Set by DoAddBase for a new project and cleared by DoSaveAll once the team-work database
        /// objects exist for its Oid.
        /// </summary>
        private Project NewProject { get; set; }

        

        /// <summary>
        /// Each dependency goes through IsNotNull, labelled with its interface name, before it is
        /// stored. The base controller is bound to the main form view.
        /// </summary>
        public ProjectController(IProjectSpecificationsController projectSpecificationsController, IProjectManufacturerController projectManufacturerController, IProjectService projectService) : base(GuiView.MainForm)
        {
            // Constructor Injection
            ProjectSpecificationsController = IsNotNull(projectSpecificationsController, nameof(IProjectSpecificationsController));
            ProjectManufacturerController = IsNotNull(projectManufacturerController, nameof(IProjectManufacturerController));
            ProjectService = IsNotNull(projectService, nameof(IProjectService));
        }

        private IProjectSpecificationsController ProjectSpecificationsController { get; }
        private IProjectManufacturerController ProjectManufacturerController { get; }
        private IProjectService ProjectService { get; }

        private static string GetUIString(string name) => Client.Properties.Resources.GetString(name);

        /// <summary>
        /// The projects grid is configured and its delegates and events wired before DoViewChanged
        /// lays out the three views. FocusedRowChanged is attached before SetActiveRow, so a focus
        /// change caused by that call can already reach UpdateSelectedProjectData.
        /// </summary>
        public void BuildForm()
        {
            fProjectsUC = new ProjectsUC(GuiView.ProjectPopup);
            fProjectDefinition = (BusinessServices.CompanyStandard.ActiveCompany as BusinessLayer.BusinessObjects.CompanyStandard)?.ProjectDefinition;

            SetTags(fProjectsUC, Position.Left);

            fProjectsUC.GridController.Configure(ProjectService.GetAllProjects(), GetDisplayFieldsProjectProjectMaintenanceView());
            fProjectsUC.ShowExportExcelButton = false;
            // Several rows can be selected. The activate and settings handlers then reject a
            // selection of more than one project by throwing.
            fProjectsUC.MultiSelectMode = true;

            SetDelegates(fProjectsUC);

            SubscribeToEvents(fProjectsUC);

            // Reading this property also reloads the specifications grid with all project
            // specifications.
            IBaseGridUC attributeValueUc = ProjectSpecificationsController.BaseGridUC;
            attributeValueUc.Caption = GetUIString("ProjectSpecifications");
            SetTags(attributeValueUc);

            IBaseGridUC projectManufacturerUc = ProjectManufacturerController.BaseGridUC;
            projectManufacturerUc.Caption = GetUIString("CaptionManufacturers");
            SetTags(projectManufacturerUc);

            DoViewChanged(fProjectsUC, attributeValueUc, projectManufacturerUc);

            fProjectsUC.FocusedRowChanged += UpdateSelectedProjectData;
            fProjectsUC.SetActiveRow(ProjectService.ActiveProject);
            
        }
        

        /// <summary>
        /// The Active and InUse columns are unbound icon columns, filled by
        /// ManageCustomUnboundColumnData. Name is sorted ascending by default and editable but not
        /// filterable. Project ID, principal, principal ID and end user are read-only.
        /// </summary>
        private static System.Collections.Generic.List<GridField> GetDisplayFieldsProjectProjectMaintenanceView()
        {
            string projectNameString = GetUIString("Gridheader_ProjectName");
            string projectIdString = GetUIString("Gridheader_ProjectID");
            string projectPrincipalString = GetUIString("Gridheader_ProjectPrincipal");
            string projectPrincipalIdString = GetUIString("Gridheader_ProjectPrincipalID");
            string projectEndUserString = GetUIString("Gridheader_ProjectEndUser");
            string activeString = GetUIString("Gridheader_Active");
            string activeInUse = GetUIString("Gridheader_InUse");
            string description = GetUIString("Gridheader_Description");

            return new System.Collections.Generic.List<GridField>
                {
                    new GridField(typeof(UnboundColumnType), UnboundedColumnType.Active, activeString, true, ColumnSortOrder.None, GridFieldDisplayFieldType.Icon, true),
                    new GridField(typeof(string), nameof(Project.Name), projectNameString, unboundField: false, defaultSort: ColumnSortOrder.Ascending, allowEdit: true, allowFilter: false),
                    new GridField(typeof(string), nameof(Project.ProjectId), projectIdString, unboundField: false, allowEdit: false),
                    new GridField(typeof(string), nameof(Project.Description), description, unboundField: false, defaultSort: ColumnSortOrder.None, displayFieldType: GridFieldDisplayFieldType.Memo),
                    new GridField(typeof(string), nameof(Project.Principal), projectPrincipalString, unboundField: false, allowEdit: false),
                    new GridField(typeof(string), nameof(Project.PrincipalId), projectPrincipalIdString, unboundField: false, allowEdit: false),
                    new GridField(typeof(string), nameof(Project.EndUser), projectEndUserString, unboundField: false, allowEdit: false),
                    new GridField(typeof(UnboundColumnType), UnboundedColumnType.Used, activeInUse, true, ColumnSortOrder.None, GridFieldDisplayFieldType.Icon, true)
                };
        }

        /// <summary>
        /// Supplies values for the two unbound columns of the projects grid. Any other field name
        /// falls through the switch and is left alone.
        /// </summary>
        private void ManageCustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            switch (e.Column.FieldName)
            {
                case UnboundedColumnType.Active:
                    // Only reads matter here; a write to the Active column is ignored.
                    if (!e.IsGetData) break;
                    if (e.Row is IProject project)
                    {
                        IProject selectedProject = ProjectService.ActiveProject;
                        // Only the row equal to the service's active project gets the selection
                        // bitmap. Every other row, and every row when no project is active, keeps
                        // the default value.
                        if ((project != null) && (selectedProject != null) && (selectedProject.Equals(project)))
                        {
                            e.Value = GetSelectSignBitmap();
                        }
                    }

                    break;
                case UnboundedColumnType.Used:
                    // The row is cast directly to IProject, and GridHelper turns the flag into the
                    // in-use sign.
                    bool isProjectInUse = ((IProject)e.Row).IsProjectInUsedByUser;
                    GridHelper.SetInUseSign(e, UnboundedColumnType.Used, isProjectInUse);
                    break;
            }
        }

        /// <summary>
        /// Calls base.DoSaveAll rather than this class's override, so this save skips the
        /// NewProject handling and the single-project reselection.
        /// </summary>
        private void SetActiveProject(IProject project)
        {
            SetSelectedProject(project);
            base.DoSaveAll();
        }

        private void SetSelectedProject(IProject project)
        {
            // The service switch and the ProjectChanged notification run together inside
            // ExecuteWaitAction.
            ExecuteWaitAction(() =>
            {
                ProjectService.SetSelectedProject(project);

                ProjectChanged?.Invoke();
            });
        }

        private void SetDelegates(ProjectsUC projectUC)
        {
            base.SetDelegates(projectUC);
            projectUC.OnActivateProject += DoOnActivateProject;
            projectUC.OnSetProjectSettings += DoOnSetProjectSettings;
            projectUC.CopyManual += DoCopyManual;
            // Any cell edit in the projects grid refreshes the value-as-object cells of the
            // specifications grid.
            projectUC.GridView.CellValueChanged += ProjectUcCellValueChanged;
        }

        private void ProjectUcCellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            ProjectSpecificationsController.RefreshAllValueAsObjectCells();
        }
        internal void SubscribeToEvents(ProjectsUC projectUC)
        {
            projectUC.GridController.DoCustomUnboundColumnData += ManageCustomUnboundColumnData;
        }

        /// <summary>
        /// With exactly one selected project it is activated and the grid is refreshed, so the
        /// Active icon moves to that row. With two or more a FunctionalException is thrown. With
        /// none nothing happens.
        /// </summary>
        private void DoOnActivateProject(GridView sender, System.Collections.Generic.List<Project> selectedObjects)
        {
            if (selectedObjects.Count == 1)
            {
                SetActiveProject(selectedObjects[0]);
                sender.RefreshData();
            }
            else if (selectedObjects.Count > 1)
            {
                throw new Fentavex.TypicalManager.Utils.Exceptions.FunctionalException(GetUIString("Error_CannotActivateMultipleProjects"));
            }
        }

        /// <summary>
        /// A focused object that is null or not a Project is passed on as a null parent to both
        /// detail controllers.
        /// </summary>
        public void UpdateSelectedProjectData(GridView gridView, IFentavexBase fentavexObject)
        {
            Project project = fentavexObject as Project;
            ProjectSpecificationsController.ChangeParentEntity(project);
            ProjectManufacturerController.ChangeParentEntity(project);
        }

        /// <summary>
        /// Uses the same count rule as activation. A single project opens its SettingsController,
        /// with language changes forwarded to ManageProjectLanguageChange.
        /// </summary>
        private void DoOnSetProjectSettings(GridView sender, System.Collections.Generic.List<Project> selectedObjects)
        {
            if (selectedObjects.Count == 1)
            {
                SettingsController settingsController = new SettingsController(selectedObjects[0]);
                settingsController.LanguageChanged += ManageProjectLanguageChange;
                settingsController.SetSettings();
            }
            else if (selectedObjects.Count > 1)
            {
                throw new Fentavex.TypicalManager.Utils.Exceptions.FunctionalException(GetUIString("Error_CannotSetSettingsMultipleProjects"));
            }
        }
        
        public override void DoSaveAll()
        {
            base.DoSaveAll();
            // While the Oid is still -1, NewProject stays set and the check is repeated on the
            // next save.
            if (NewProject != null && NewProject.Oid != -1) // If the project has just been added, need to save its Oid to ensure the server context has the same ProjectOid as the client, because it comes from the app / web configuration
            {
                ProjectService.EnsureTeamWorkDatabaseObjects(NewProject.Oid);
                NewProject = null; // this is to avoid calling EnsureTeamWorkDatabaseObjects each time we save a project next time
            }

            // Single cannot fail on a one-element list. With zero projects, or with two or more,
            // the current selection is left unchanged.
            System.Collections.Generic.List< IProject> allProjects = ProjectService.GetAllProjects().ToList();
            if (allProjects.Count == 1) // when we add new project it becomes active automatically
            {
                SetSelectedProject(allProjects.Single());
			}
        }

        private void ManageProjectLanguageChange()
        {
           LanguageChanged?.Invoke();
        }

        /// <summary>
        /// Each Project among the entities is checked by the manufacturer group service in turn.
        /// The first non-null result shows a cancelable warning, and no later project is checked.
        /// OK allows the delete without the standard question; any other answer refuses it. A null
        /// list, or a list with no validation result, allows the delete with the standard question.
        /// </summary>
        public override bool DoAllowDelete(System.Collections.Generic.List<IFentavexBase> entities, out bool showDeleteQuestion)
        {
            if (entities != null)
            {
                var manufacturerGroupService = ServiceLocator.Get<IManufacturerGroupService>();
                foreach (Project projectToDelete in entities.OfType<Project>())
                {
                    ValidationResultDto validationResult = manufacturerGroupService.ValidateProjectBeforeDeleting(projectToDelete);
                    if (validationResult != null)
                    {
                        if (FormDialog.ShowWarningCancelableDialog(validationResult.Message) != System.Windows.Forms.DialogResult.OK)
                        {
                            showDeleteQuestion = false;
                            return false;
                        }
                        showDeleteQuestion = false;
                        return true;
                    }
                }
            }
            showDeleteQuestion = true;
            return true;
        }

        /// <summary>
        /// Always replaces the standard delete. If the first object is an attribute, the attributes
        /// are unlinked from the project definition. Otherwise pending data is committed, each
        /// Project is deleted in turn and the application reloads its data.
        /// </summary>
        public override void DoDelete(object sender, DoDeleteEventArgs e)
        {
            e.StandardDeleteAction = false;
            if (e.FentavexObjects[0] is AttributeBase)
            {
                ManageDeleteAttributeFromProject(e.FentavexObjects);
                return;
            }
            // Pending changes are committed before any project is deleted.
            BusinessServices.Data.CommitAll();
            foreach (Project projectToDelete in e.FentavexObjects.OfType<Project>())
            {
                DeleteProject(projectToDelete);
            }
            TmClientApplication.ApplicationReloadData();
        }

        private void ManageDeleteAttributeFromProject(System.Collections.Generic.List<IFentavexBase> fentavexObjects)
        {
            // An empty list, or one whose first object is not an attribute, leaves everything
            // unchanged. Otherwise every object is cast to ILinked and unlinked from
            // fProjectDefinition, and the change is saved through this class's DoSaveAll.
            if (fentavexObjects.Count <= 0)
            {
                return;
            }
            if (!(fentavexObjects[0] is Interface.BusinessLayer.Attribute.IAttributeBase))
            {
                return;
            }
            BusinessServices.Linker.UnLink(fProjectDefinition, fentavexObjects.Cast<Interface.BusinessLayer.Basic.ILinked>().ToList());
            DoSaveAll();
        }

        private void DeleteProject(Project project)
        {
            ExecuteWaitAction(() =>
            {
                // The progress handler is attached before Delete starts, so progress reported
                // during the deletion reaches OnProgressUpdate.
                ProjectService.ProcessingProgress.OnUpdate += OnProgressUpdate;
                ProjectService.Delete(project);
            });
        }

        /// <summary>
        /// The copy dialog is prefilled with the source's name and ID. On OK the wait cursor and
        /// progress dialog are shown, the service copies the project and the grid reloads from the
        /// database. The finally block closes the progress dialog and restores the saved cursor on
        /// cancel, on success and on an exception.
        /// </summary>
        private void DoCopyManual(IFentavexBase source)
        {
            var cursor = System.Windows.Forms.Cursor.Current;
            try
            {
                Project project = (Project) source;
                var projectName = project.Name;
                var projectId = project.ProjectId;

                if (GetCopyProjectName(ref projectName, ref projectId))
                {
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
                    DialogProgress.ShowForm(WaitAction.Copying);
                    ProjectService.CopyProject(project, projectName, projectId);
                    fProjectsUC.ReloadDataDb();
                }
            }
            finally
            {
                DialogProgress.CloseForm();
                System.Windows.Forms.Cursor.Current = cursor;
            }
        }

        /// <summary>
        /// Returns false for any result other than OK and leaves the ref values untouched. On OK it
        /// writes back the values entered in the form. The using block disposes the form either
        /// way.
        /// </summary>
        private bool GetCopyProjectName(ref string projectName, ref string projectId)
        {
            using (CopyProjectForm copyProjectForm = new CopyProjectForm(projectName, projectId))
            {
                // The form's name and ID checks are delegated to the project service through these
                // handlers.
                copyProjectForm.OnValidateProjectName += OnValidateProjectName;
                copyProjectForm.OnValidateProjectId += OnValidateProjectId;

                if (copyProjectForm.ShowDialog() != System.Windows.Forms.DialogResult.OK)
                {
                    return false;
                }

                projectName = copyProjectForm.ProjectName;
                projectId = copyProjectForm.ProjectId;
            }

            return true;
        }

        private void OnValidateProjectId(object sender, ValidateEventArgs e)
        {
            // The form receives the service's message for the entered value through the event
            // args.
            e.Message = ProjectService.ValidateNewProjectId(e.Value);
        }

        private void OnValidateProjectName(object sender, ValidateEventArgs e)
        {
            e.Message = ProjectService.ValidateNewProjectName(e.Value);
        }

        /// <summary>
        /// Only Project instances are handled: the service initializes the project, and it is kept
        /// for the EnsureTeamWorkDatabaseObjects call in DoSaveAll. Any other type is ignored.
        /// </summary>
        public override void DoAddBase(IFentavexBase fentavexObject)
        {
            if (fentavexObject is Project project)
            {
                ProjectService.InitializeCreatedProject(project);
                NewProject = project;
            }
        }
    }
}
