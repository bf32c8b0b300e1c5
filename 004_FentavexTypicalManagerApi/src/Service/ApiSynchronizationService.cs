/*
 * Imports AutoCAD data from a DataTable into a project. The import service does the work, and this
 * class relays its progress and validation callbacks to the caller's handlers. During the import,
 * the selected project is switched to the session's active project and switched back afterwards.
 * The same instance also stores two import-form settings and passes pause, continue and cancel on
 * to the import service. These settings and control methods use services stored by
 * SynchronizeToTypicalManager, so that method must have run on this instance first.
 */
using System.Data;
using DevExpress.Xpo;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.Imports;
using Fentavex.TypicalManager.BusinessLayer.Interfaces.Services;
using Fentavex.TypicalManager.BusinessLayer.Services.ImportService;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Utils.Extensions;
using Fentavex.TypicalManager.Utils.IoC;

namespace Fentavex.TypicalManager.Api.Service;

public class ApiSynchronizationService : ApplicationService.ApiBusinessServiceBase
{
    #region Properties

    /// <summary>
    /// The settings scope is the name of the SynchronizeToTypicalManager enum member.
    /// </summary>
    private static string FormName => Utils.ApiUtils.ApiFunctions.SynchronizeToTypicalManager.ToString();

    #endregion

    #region Fields

    private AfterValidationHandler fAfterValidationHandler;
    private SynchronizationProgressHandler fSynchronizationProgressHandler;
    private IImportService fImportService;
    private IUserSettingService fSettingService;

    #endregion

    public void SynchronizeToTypicalManager(DataTable autoCadData,
                                            bool importEmptyValues,
                                            AfterValidationHandler afterValidation,
                                            SynchronizationProgressHandler synchronizationProgress,
                                            ApplicationService.ApiProject project)
    {
        IProjectService projectService = ServiceLocator.Resolve<IProjectService>();
        fImportService = ServiceLocator.Resolve<IImportService>();
        fSettingService = ServiceLocator.Resolve<IUserSettingService>();
        fAfterValidationHandler = afterValidation;
        fSynchronizationProgressHandler = synchronizationProgress;
        // Progress events from the import service are forwarded through OnProgressUpdate to the
        // handler stored above.
        fImportService.ProcessingProgress.OnUpdate += OnProgressUpdate;
        // The caller's project is kept so that the finally block can select it again.
        Project appProject = project.GetTypicalManagerProject();

        try
        {
            using UnitOfWork uow = DataService.CreateUnitOfWork();
            // The project is loaded in this unit of work so that the import's changes are tracked
            // there and committed with it.
            Project typicalManagerProject = (Project)projectService.GetActiveProjectInSession(uow);
            projectService.SetSelectedProject(typicalManagerProject);
            // OnAfterValidation lets the caller's handler decide whether the import goes on.
            fImportService.ImportAutoCadDataByTypicalGuid(autoCadData, importEmptyValues, OnAfterValidation, typicalManagerProject);
            DataService.CommitAll(uow);
        }
        finally
        {
            // Restores the caller's selected project whether the import succeeded or threw.
            projectService.SetSelectedProject(appProject);
        }
    }

    public void OnProgressUpdate(object sender, GuiActionProgress e)
    {
        // When no handler is set, progress is dropped.
        fSynchronizationProgressHandler?.Invoke(new SynchronizationProgressEventArgs(e));
    }

    private bool OnAfterValidation(ImportMergeContainerDto container)
    {
        AfterValidationEventArgs e = new AfterValidationEventArgs(container);
        fAfterValidationHandler?.Invoke(e);
        // Returns true, meaning go on, unless a handler set Cancel; with no handler the result is
        // always true.
        return !e.Cancel;
    }

    public void SaveUserSettings(string activeFilter, string hideEmptyColumnsChecked)
    {
        // Both settings are stored under fixed keys in the FormName scope, and they are read back
        // by the two getters below.
        fSettingService.StoreTextSetting("ImportFormActiveFilter", activeFilter, null, FormName);
        fSettingService.StoreTextSetting("ImportFormHideEmptyColumnsSetting", hideEmptyColumnsChecked, null, FormName);
        // Commits every pending change in the data service.
        DataService.CommitAll();
    }

    public string GetUserSettingFilter()
    {
        UserSetting userSetting = fSettingService.GetUserSetting("ImportFormActiveFilter", null, null, FormName);
        // When the setting is missing, the result is an empty string.
        return userSetting?.Data.ToStringNullSafe() ?? string.Empty;
    }

    public bool GetUserSettingHideEmptyColumnsChecked()
    {
        UserSetting userSetting = fSettingService.GetUserSetting("ImportFormHideEmptyColumnsSetting", null, null, FormName);
        // Parses the setting's Data, as GetUserSettingFilter does; any unparsable text gives false.
        if (userSetting != null && bool.TryParse(userSetting.Data.ToStringNullSafe(), out bool hideEmptyColumnsChecked))
        {
            return hideEmptyColumnsChecked;
        }
        return false;
    }

    public void ContinueSynchronizing()
    {
        // Continue, pause and cancel act on the import service stored by the last synchronization.
        fImportService.ContinueImport();
    }

    public void PauseSynchronizing()
    {
        fImportService.PauseImport();
    }

    public void CancelSynchronizing()
    {
        fImportService.CancelImport();
    }
}
