/*
 * Runs a modal project settings dialog: it builds a navigation control and one reused project
 * settings control, and answers that control's data requests from the held Project or from
 * business services. When OK is pressed, it copies the control's selections back onto the project,
 * relinks tag structure formats and saves. The constructor chosen fixes the setting type, and
 * SetSettings only opens the dialog for the project type. The project settings control must exist
 * and be initialised before the form is shown, and the form must exist before navigation changes
 * swap its content. After the dialog closes, all business data is committed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.ClientEntity;
using Fentavex.TypicalManager.Client.Events;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.Utils;
using static Fentavex.TypicalManager.Client.Utils.ApplicationSettingGroups;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Events;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.UserControls;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Translator = Fentavex.TypicalManager.Client.Properties.Resources;
using ILanguageService = Fentavex.TypicalManager.Services.ILanguageService;
using InjectionGuard = Fentavex.TypicalManager.Guard;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// Holds the state of one settings session (project, form, controls) between the event handlers
    /// that the dialog calls back into.
    /// </summary>
    internal class SettingsController : BaseController
    {
        #region Fields

        /// <summary>
        /// Raised only from the OK handler, when the language was changed for the project that is
        /// also the active project.
        /// </summary>
        internal NotifyChange LanguageChanged;
        /// <summary>
        /// Supplies the extra project-specific control embedded into the project settings control
        /// on its first creation.
        /// </summary>
        private readonly IProjectSettingsCogineerController fProjectSettingsCogineerController;
        /// <summary>
        /// Set once by the constructor and used by SetSettings to pick a branch; Project is set by
        /// the constructors taking a project, CompanyStandard by the others.
        /// </summary>
        private readonly SystemOptionFunctions fSettingType;
        /// <summary>
        /// Stays null when built without a project; such instances take no branch in SetSettings,
        /// so no handler that reads it gets wired.
        /// </summary>
        private readonly Project fProject;
        /// <summary>
        /// Assigned inside the using block of SetProjectSettings; DoManageProjectSettingChange uses
        /// it to swap the shown content.
        /// </summary>
        private SettingsForm fSettingsForm;
        /// <summary>
        /// Created once by GetProjectSettingsUC and reused for every navigation change and every
        /// reload, so its event handlers are wired only once.
        /// </summary>
        private ProjectSettingsUC fProjectSettingsUC;
        /// <summary>
        /// The control currently shown in the form; null until the first navigation change, which
        /// makes DataIsValid return true then.
        /// </summary>
        private IEditableBaseUC fContentUC;

        #endregion

        #region Constructors

        /// <summary>
        /// Project mode, with both services resolved from the ServiceLocator.
        /// </summary>
        internal SettingsController(Project project) : this(
            ServiceLocator.GetService<IProjectSettingsCogineerController>(),
            ServiceLocator.GetService<Lazy<IProjectService>>(),
            project)
        {
        }

        /// <summary>
        /// Only the two services go through NullGuard; the project is stored as passed.
        /// </summary>
        public SettingsController(
            IProjectSettingsCogineerController projectSettingsCogineerController,
            Lazy<IProjectService> projectService,
            Project project) : base(GuiView.Quentis)
        {
            fProjectSettingsCogineerController = InjectionGuard.NullGuard(
                projectSettingsCogineerController, nameof(IProjectSettingsCogineerController));
            ProjectService = InjectionGuard.NullGuard(projectService, nameof(IProjectService));
            fSettingType = SystemOptionFunctions.Project;
            fProject = project;
        }

        /// <summary>
        /// Company standard mode, with no project held.
        /// </summary>
        internal SettingsController() : this(ServiceLocator.GetService<IProjectSettingsCogineerController>(),
            ServiceLocator.GetService<Lazy<IProjectService>>())
        {
        }

        /// <summary>
        /// Same guarding as the project constructor, but with no project and CompanyStandard as the
        /// setting type.
        /// </summary>
        public SettingsController(
            IProjectSettingsCogineerController projectSettingsCogineerController,
            Lazy<IProjectService> projectService) : base(GuiView.Quentis)
        {
            fProjectSettingsCogineerController = InjectionGuard.NullGuard(
                projectSettingsCogineerController, nameof(IProjectSettingsCogineerController));
            ProjectService = InjectionGuard.NullGuard(projectService, nameof(IProjectService));
            fSettingType = SystemOptionFunctions.CompanyStandard;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Kept lazy so the project service is only resolved when the OK handler needs
        /// ActiveProject.
        /// </summary>
        private Lazy<IProjectService> ProjectService { get; }
        #endregion

        #region Methods

        /// <summary>
        /// Entry point, also called by ReloadData; any setting type other than Project falls
        /// through the switch and does nothing.
        /// </summary>
        public void SetSettings()
        {
            switch (fSettingType)
            {
                case SystemOptionFunctions.Project:
                    {
                        SetProjectSettings();
                        break;
                    }
            }
        }

        /// <summary>
        /// The order matters: the settings control is created, wired and given the project language
        /// before the form exists. The form is then assigned to fSettingsForm before the initial
        /// function is set, so DoManageProjectSettingChange has a form to target.
        /// </summary>
        private void SetProjectSettings()
        {
            ProjectSettingsNavigationUC projectSettingsNavUC = new ProjectSettingsNavigationUC();
            projectSettingsNavUC.OnProjectSettingFunctionChange += DoManageProjectSettingChange;
            ILanguage projectLanguage = GetSelectedProjectLanguage();
            fProjectSettingsUC = GetProjectSettingsUC();
            fProjectSettingsUC.InitData(projectLanguage);
            string title = Translator.GetString("Caption_ProjectSettingsForm");
            using (fSettingsForm = new SettingsForm(projectSettingsNavUC, title))
            {
                projectSettingsNavUC.SetInitialSetting(ProjectSettingFunctions.General);
                fSettingsForm.OkButtonPressed += SettingsForm_OkButtonPressed;
                fSettingsForm.ShowDialog();
                // Runs once ShowDialog returns, however the dialog was closed, and before the
                // using block disposes the form.
                BusinessServices.Data.CommitAll();
            }
        }

        /// <summary>
        /// Resolves the language service on each call and asks it for the language of the held
        /// project.
        /// </summary>
        private ILanguage GetSelectedProjectLanguage()
        {
            ILanguageService languageService = ServiceLocator.GetService<ILanguageService>();
            return languageService.GetProjectLanguage(fProject);
        }

        /// <summary>
        /// Navigation handler: when the shown content fails validation, it returns early and the
        /// form keeps its current content. For example, with invalid input on General, choosing
        /// Scada leaves General in place. Each listed function is shown by the same reused control,
        /// switched by SetFunction.
        /// </summary>
        private void DoManageProjectSettingChange(ProjectSettingFunctions function)
        {
            if (!DataIsValid())
            {
                return;
            }

            switch (function)
            {
                case ProjectSettingFunctions.General:
                case ProjectSettingFunctions.Electrical:
                case ProjectSettingFunctions.Electrical_EplanP8EecOne:
                case ProjectSettingFunctions.Electrical_AutoCAD:
                case ProjectSettingFunctions.Electrical_ElectricalDesigner:
                case ProjectSettingFunctions.Electrical_SeeElectrical:
                case ProjectSettingFunctions.Electrical_EplanCogineerEBuild:
                case ProjectSettingFunctions.Logical:
                case ProjectSettingFunctions.Scada:
                    {
                        fProjectSettingsUC = GetProjectSettingsUC();
                        fProjectSettingsUC.SetFunction(function);
                        fContentUC = fProjectSettingsUC;
                        break;
                    }
            }

            // For a function not listed, fContentUC keeps its previous value, so the same content,
            // or null before any listed choice, is passed again.
            fSettingsForm.SetContentPart(fContentUC);
        }

        /// <summary>
        /// Lazily creates the settings control. The null check ensures the cogineer control is
        /// added and the events are subscribed exactly once; subscribing again would make each data
        /// request run its handler several times.
        /// </summary>
        private ProjectSettingsUC GetProjectSettingsUC()
        {
            if (fProjectSettingsUC != null)
            {
                return fProjectSettingsUC;
            }

            fProjectSettingsUC = new ProjectSettingsUC();
            AddUserControls();
            SetEvents();

            return fProjectSettingsUC;
        }

        /// <summary>
        /// Subscribes the handlers that answer the control's data requests; the list-style ones
        /// fill event args, and the parameterless ones return the project's current stored values.
        /// </summary>
        private void SetEvents()
        {
            fProjectSettingsUC.OnGetAllProjectLanguages += GetProjectLanguages;
            fProjectSettingsUC.OnGetAutomaticallyGenerateTagId += GetAutomaticallyGenerateTagId;
            fProjectSettingsUC.OnGetAllTagCodeFormats += GetTagCodeFormats;
            fProjectSettingsUC.OnGetCurrentTagCodeFormat += GetCurrentTagCodeFormat;
            fProjectSettingsUC.OnGetTagStructureFormatsDataSource += GetTagStructureFormatDataSource;
            fProjectSettingsUC.OnGetAllElectricalLocationFormats += GetElectricalLocationFormats;
            fProjectSettingsUC.OnGetDefaultElectricalLocationFormat += GetProjectElectricalLocationFormat;
            fProjectSettingsUC.OnGetAllLogicalLocationFormats += GetLogicalLocationFormats;
            fProjectSettingsUC.OnGetDefaultLogicalLocationFormat += GetProjectLogicalLocationFormat;
            fProjectSettingsUC.OnGetAllScadaLocationFormats += GetScadaLocationFormats;
            fProjectSettingsUC.OnGetDefaultScadaLocationFormat += GetProjectScadaLocationFormat;

            fProjectSettingsUC.OnGetAutoCadProjectFile += GetAutoCadProjectFile;
            fProjectSettingsUC.OnGetAutoCadExcelTemplateFile += GetAutoCadExcelTemplateFile;
            fProjectSettingsUC.OnGetAutoCadProjectDirectory += GetAutoCadProjectDirectory;
            fProjectSettingsUC.OnGetAutoCadTemplateFile += GetAutoCadTemplateFile;
            fProjectSettingsUC.OnGetIsAutoCadElectrical += GetIsAutoCadElectrical;
            fProjectSettingsUC.OnGetAutoCadDescription1 += GetAutoCadDescription1;
            fProjectSettingsUC.OnGetAutoCadDescription2 += GetAutoCadDescription2;
            fProjectSettingsUC.OnGetAutoCadDescription3 += GetAutoCadDescription3;
            fProjectSettingsUC.OnGetAutoCadProjectCode += GetAutoCadProjectCode;
            fProjectSettingsUC.OnGetAutoCadInstallationCode += GetAutoCadInstallationCode;
            fProjectSettingsUC.OnGetAutoCadLocationCode += GetAutoCadLocationCode;
            fProjectSettingsUC.OnGetAutoCadSection += GetAutoCadSection;
            fProjectSettingsUC.OnGetAutoCadSubSection += GetAutoCadSubSection;

            fProjectSettingsUC.OnGetEPlanP8ExcelTemplateFile += GetEPlanExcelTemplateFile;

            fProjectSettingsUC.OnGetSeeElectricalV7ExcelTemplateFile += GetSeeElectricalExcelTemplateFile;
        }

        /// <summary>
        /// Embeds the cogineer control built for the held project.
        /// </summary>
        private void AddUserControls()
        {
            fProjectSettingsUC.AddCogineerControl(fProjectSettingsCogineerController.GetProjectSettingsCogineerUC(fProject));
        }

        /// <summary>
        /// Feeds the control the saved value so it shows the project's current state; the OK
        /// handler writes the edited value back to the same property.
        /// </summary>
        private string GetAutoCadDescription1()
        {
            return fProject.AutoCadDescription1;
        }

        private string GetAutoCadDescription2()
        {
            return fProject.AutoCadDescription2;
        }

        private string GetAutoCadDescription3()
        {
            return fProject.AutoCadDescription3;
        }

        private string GetAutoCadProjectCode()
        {
            return fProject.AutoCadProjectCode;
        }

        private string GetAutoCadInstallationCode()
        {
            return fProject.AutoCadInstallationCode;
        }

        private string GetAutoCadLocationCode()
        {
            return fProject.AutoCadLocationCode;
        }

        private string GetAutoCadSection()
        {
            return fProject.AutoCadSection;
        }

        private string GetAutoCadSubSection()
        {
            return fProject.AutoCadSubSection;
        }

        /// <summary>
        /// Static because it only needs the language service; it offers every language, not just
        /// the project's.
        /// </summary>
        private static void GetProjectLanguages(object sender, ItemsEventArgs<ILanguage> e)
        {
            ILanguageService languageService = ServiceLocator.GetService<ILanguageService>();
            e.SetItems(languageService.GetLanguageList().ToList());
        }

        /// <summary>
        /// Offers active tag code formats sorted by name, whereas the location format lists below
        /// are passed on in the order the services return them.
        /// </summary>
        private void GetTagCodeFormats(object sender, ItemsEventArgs<TagCodeFormat> e)
        {
            e.SetItems(BusinessServices.TagCodeFormat.GetActiveTagCodeFormats(true).OrderBy(x => x.Name).ToList());
        }

        private void GetCurrentTagCodeFormat(object sender, ItemEventArgs<TagCodeFormat> e)
        {
            // Supplies the project's current choice so the control can preselect it among the full
            // list.
            e.SetItem(fProject.SelectedTagCodeFormat);
        }

        /// <summary>
        /// Same pattern for the electrical, logical and SCADA location formats: a full list from
        /// the business service plus the project's current selection.
        /// </summary>
        private void GetElectricalLocationFormats(object sender, ItemsEventArgs<LocationFormatElectrical> e)
        {
            e.SetItems(BusinessServices.LocationFormatElectrical.GetAll(true));
        }

        private void GetProjectElectricalLocationFormat(object sender, ItemEventArgs<LocationFormatElectrical> e)
        {
            e.SetItem(fProject.SelectedElectricalLocationFormat);
        }

        private void GetLogicalLocationFormats(object sender, ItemsEventArgs<LocationFormatLogical> e)
        {
            e.SetItems(BusinessServices.LocationFormatLogical.GetAll(true));
        }

        private void GetProjectLogicalLocationFormat(object sender, ItemEventArgs<LocationFormatLogical> e)
        {
            e.SetItem(fProject.SelectedLogicalLocationFormat);
        }

        private void GetScadaLocationFormats(object sender, ItemsEventArgs<LocationFormatScada> e)
        {
            e.SetItems(BusinessServices.LocationFormatScada.GetAll(true));
        }

        private void GetProjectScadaLocationFormat(object sender, ItemEventArgs<LocationFormatScada> e)
        {
            e.SetItem(fProject.SelectedScadaLocationFormat);
        }

        /// <summary>
        /// Builds one row per known tag structure format, flagged as selected when the project
        /// already links it and as default when the business service says so. For example, with
        /// formats A, B and C and the project linked to A, only A's row has isSelected true.
        /// </summary>
        private void GetTagStructureFormatDataSource(object sender, ItemsEventArgs<TagStructureFormatProject> e)
        {
            var tagStructureFormats = BusinessServices.TagStructureFormat.GetAllTagStructureFormats();
            // Taken once as a list, so the per-format Contains check below does not re-read the
            // project's collection.
            IList<ITagStructureFormat> selectedFormats = ((IProject)fProject).TagStructureFormats.ToList();

            IList<TagStructureFormatProject> structureFormatEntities = new List<TagStructureFormatProject>();

            foreach (TagStructureFormat tagStructureFormat in tagStructureFormats)
            {
                bool isDefault = BusinessServices.TagStructureFormat.IsTagStructureFormatDefaultForProject(tagStructureFormat, fProject);
                bool isSelected = selectedFormats.Contains(tagStructureFormat);
                structureFormatEntities.Add(new TagStructureFormatProject(tagStructureFormat, isSelected, isDefault));
            }

            e.SetItems(structureFormatEntities);
        }

        /// <summary>
        /// Applies the edits. The language is written only when the control reports a change, and
        /// LanguageChanged fires only if the project is the active one. Every other property is
        /// then overwritten from the control unconditionally, and tag structure links are diffed
        /// before the final save.
        /// </summary>
        private void SettingsForm_OkButtonPressed(object sender, EventArgs e)
        {
            if (fProjectSettingsUC.IsLanguageChanged)
            {
                BusinessServices.Language.SetProjectLanguage(fProject, fProjectSettingsUC.SelectedProjectLanguage);
                if (fProject.Equals(ProjectService.Value.ActiveProject))
                {
                    LanguageChanged?.Invoke();
                }
            }

            // The as casts yield null if the control's selection is not of the concrete location
            // format type, and that null is stored on the project.
            fProject.SelectedElectricalLocationFormat =
                fProjectSettingsUC.SelectedLocationFormatElectrical as LocationFormatElectrical;
            fProject.SelectedLogicalLocationFormat =
                fProjectSettingsUC.SelectedLocationFormatLogical as LocationFormatLogical;
            fProject.SelectedScadaLocationFormat =
                fProjectSettingsUC.SelectedScadaLocationFormat as LocationFormatScada;
            fProject.AutoCadExcelTemplateFile = fProjectSettingsUC.SelectedAutoCadProjectExcelTemplate;
            fProject.AutoCadProjectDirectory = fProjectSettingsUC.SelectedAutoCadProjectDirectory;
            fProject.AutoCadProjectFile = fProjectSettingsUC.SelectedAutoCadProjectFile;
            fProject.AutoCadTemplateFile = fProjectSettingsUC.SelectedAutoCadTemplateFile;
            fProject.IsAutoCadElectrical = fProjectSettingsUC.SelectedIsAutoCadElectrical;
            fProject.AutoCadDescription1 = fProjectSettingsUC.AutoCadDescription1;
            fProject.AutoCadDescription2 = fProjectSettingsUC.AutoCadDescription2;
            fProject.AutoCadDescription3 = fProjectSettingsUC.AutoCadDescription3;
            fProject.AutoCadProjectCode = fProjectSettingsUC.AutoCadProjectCode;
            fProject.AutoCadInstallationCode = fProjectSettingsUC.AutoCadInstallationCode;
            fProject.AutoCadLocationCode = fProjectSettingsUC.AutoCadLocationCode;
            fProject.AutoCadSection = fProjectSettingsUC.AutoCadSection;
            fProject.AutoCadSubSection = fProjectSettingsUC.AutoCadSubSection;
            fProject.EPlanExcelTemplateFile = fProjectSettingsUC.SelectedEPlanP8ProjectExcelTemplate;
            fProject.SeeElectricalExcelTemplateFile = fProjectSettingsUC.SelectedSeeElectricalProjectExcelTemplate;
            fProject.AutomaticallyGenerateTagId = fProjectSettingsUC.AutomaticallyGenerateTagId;
            fProject.SelectedTagCodeFormat = fProjectSettingsUC.SelectedTagCodeFormat;

            IEnumerable<TagStructureFormat> selectedTagStructureFormats = fProjectSettingsUC.SelectedTagStructureFormats;
            SaveTagStructureFormats(selectedTagStructureFormats);

            DoSaveAll();
        }

        /// <summary>
        /// Links and unlinks only the difference between the project's current tag structure
        /// formats and the selection, leaving formats in both untouched. For example, linked {A, B}
        /// with selected {B, C} unlinks A and links C.
        /// </summary>
        private void SaveTagStructureFormats(
            IEnumerable<TagStructureFormat> selectedTagStructureFormats)
        {
            List<ILinked> toUnlink =
                fProject.TagStructureFormats
                    .Where(x => !selectedTagStructureFormats.Contains(x))
                    .ToList<ILinked>();

            // Both lists are built with ToList before either Linker call, so unlinking cannot
            // change which formats count as new.
            List<ILinked> toLink =
                selectedTagStructureFormats
                    .Where(x => !fProject.TagStructureFormats.Contains(x))
                    .ToList<ILinked>();

            // Empty differences skip the Linker calls entirely, so an unchanged selection makes no
            // link operation.
            if (toUnlink.Any())
            {
                BusinessServices.Linker.UnLink(fProject, toUnlink);
            }

            if (toLink.Any())
            {
                BusinessServices.Linker.Link(fProject, toLink);
            }
        }

        #region Autocad

        /// <summary>
        /// Used to prefill the AutoCAD section of the control; each value is written back by the OK
        /// handler.
        /// </summary>
        private string GetAutoCadTemplateFile()
        {
            return fProject.AutoCadTemplateFile;
        }

        private string GetAutoCadProjectDirectory()
        {
            return fProject.AutoCadProjectDirectory;
        }

        private string GetAutoCadExcelTemplateFile()
        {
            return fProject.AutoCadExcelTemplateFile;
        }

        private string GetAutoCadProjectFile()
        {
            return fProject.AutoCadProjectFile;
        }

        private bool GetIsAutoCadElectrical()
        {
            return fProject.IsAutoCadElectrical;
        }

        #endregion

        /// <summary>
        /// Prefills the EPLAN P8 Excel template field; the OK handler saves the edited value back
        /// to the project.
        /// </summary>
        private string GetEPlanExcelTemplateFile()
        {
            return fProject.EPlanExcelTemplateFile;
        }

        private string GetSeeElectricalExcelTemplateFile()
        {
            return fProject.SeeElectricalExcelTemplateFile;
        }

        /// <summary>
        /// Prefills the automatic tag id option from the project.
        /// </summary>
        private bool GetAutomaticallyGenerateTagId()
        {
            return fProject.AutomaticallyGenerateTagId;
        }

        /// <summary>
        /// Validates the currently shown content before navigation; with nothing shown yet, it
        /// treats the data as valid.
        /// </summary>
        private bool DataIsValid()
        {
            return fContentUC?.ValidData() ?? true;
        }

        /// <summary>
        /// Reloading reruns SetSettings. In project mode this opens a new dialog with a new
        /// navigation control but reuses the existing settings control, which gets InitData again
        /// without rewiring its events.
        /// </summary>
        protected internal override void ReloadData()
        {
            SetSettings();
        }

        #endregion
    }
}
