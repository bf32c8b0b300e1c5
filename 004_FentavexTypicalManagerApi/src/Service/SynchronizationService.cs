/*
 * Pushes an AutoCAD data table into the active Typical Manager project through the import service.
 * It relays validation and progress callbacks to the caller and lets the caller pause, continue or
 * cancel the run. SynchronizeToTypicalManager resolves the import and setting services and stores
 * the handlers, so the settings and control methods depend on it having run. Import-form user
 * settings are kept under the SynchronizeToTypicalManager function name.
 */
using System.Data;
using System.Linq;
using DevExpress.Xpo;
using Fentavex.TypicalManager.Api.ApplicationService;
using Fentavex.TypicalManager.Api.Service.Dto;
using Fentavex.TypicalManager.Api.Utils;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Common.UI.Controllers;
using Fentavex.TypicalManager.Connector.BeeFinity;
using Fentavex.TypicalManager.Container;
using Fentavex.TypicalManager.DataLayerXpo;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;

namespace Fentavex.TypicalManager.Api.Service;

public partial class SynchronizationService
{
    private AfterValidationHandler fAfterValidationHandler;
    private SynchronizationProgressHandler fSynchronizationProgressHandler;

    public SynchronizationService()
    {
    }

    public void SynchronizeToTypicalManager(DataTable autoCadData, bool importEmptyValues,
        AfterValidationHandler afterValidation, SynchronizationProgressHandler synchronizationProgress,
        Fentavex.TypicalManager.Api.ApplicationService.Project project)
    {
        var projectService = ServiceLocator.Resolve<IProjectService>();
        fImportService = ServiceLocator.Resolve<ImportService>();
        fSettingService = ServiceLocator.Resolve<SettingService>();
        fAfterValidationHandler = afterValidation;
        fSynchronizationProgressHandler = synchronizationProgress;
        // Progress events from the import reach the caller's handler through OnProgressUpdate.
        fImportService.fGuiProgressController.OnUpdate += OnProgressUpdate;
        // Keeps the caller's project so the finally block can reselect it.
        var activeProject = project.GetTypicalManagerProject();
        try
        {
            using var unitOfWork = ServiceLocator.Get<IDataService>().CreateUnitOfWork();
            // The import targets the active project as loaded in this unit of work, not the
            // caller's object. Its changes are then committed together by CommitAll on that unit.
            var typicalProject = (Fentavex.TypicalManager.BusinessLayer.BusinessObjects.Project)projectService.GetActiveProjectInSession(unitOfWork);
            projectService.SetSelectedProject(typicalProject);
            fImportService.ImportAutoCadData(autoCadData, importEmptyValues, OnAfterValidation, typicalProject);
            ServiceLocator.Get<IDataService>().CommitAll(unitOfWork);
        }
        finally
        {
            // Runs even when the import throws, so the caller's project is selected again.
            projectService.SetSelectedProject(activeProject);
        }
    }

    public void OnProgressUpdate(object sender, GuiActionProgress e)
    {
        fSynchronizationProgressHandler?.Invoke(new SynchronizationProgressEventArgs(e));
    }

    /// <summary>
    /// Passed to the import as its continue check. A handler that sets Cancel stops the import.
    /// </summary>
    private bool OnAfterValidation(ContainerAutoCad container)
    {
        var eventArgs = new AfterValidationEventArgs(container);
        fAfterValidationHandler?.Invoke(eventArgs);
        return !eventArgs.Cancel;
    }

    /// <summary>
    /// The second value is stored as text, and LoadUserSettings reads it with bool.TryParse. It
    /// round-trips only as text such as "true" or "False"; any other text loads as false.
    /// </summary>
    public void SaveUserSettings(string activeFilter, string hideEmptyColumnsChecked)
    {
        var functionName = ApiUtils.ApiFunctions.SynchronizeToTypicalManager.ToString();
        fSettingService.SetUserSetting("ImportFormActiveFilter", activeFilter, null, functionName);
        fSettingService.SetUserSetting("ImportFormHideEmptyColumnsSetting", hideEmptyColumnsChecked, null, functionName);
        ServiceLocator.Get<IDataService>().CommitAll();
    }

    public void LoadUserSettings(out string filterString, out bool hideEmptyColumnsChecked)
    {
        var functionName = ApiUtils.ApiFunctions.SynchronizeToTypicalManager.ToString();
        var activeFilterSettings = fSettingService.GetUserSettings("ImportFormActiveFilter", null, null, functionName).ToList();
        filterString = string.Empty;
        // Only the first matching setting is used. When there is none, the filter stays empty.
        if (activeFilterSettings.Count > 0)
        {
            filterString = (string)activeFilterSettings[0].Value;
        }

        var hideEmptyColumnsSettings = fSettingService.GetUserSettings("ImportFormHideEmptyColumnsSetting", null, null, functionName)
            .ToList();
        // A missing or unparsable value, for example "yes", gives false.
        if (hideEmptyColumnsSettings.Count > 0
            && bool.TryParse((string)hideEmptyColumnsSettings[0].Value, out var resultBool))
        {
            hideEmptyColumnsChecked = resultBool;
        }
        else
        {
            hideEmptyColumnsChecked = false;
        }
    }

    /// <summary>
    /// This and the pause and cancel methods forward to the import service that
    /// SynchronizeToTypicalManager resolved.
    /// </summary>
    public void ContinueSynchronizing()
    {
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
