using Ninject;
using System;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Common.UI.Enums;
using Fentavex.TypicalManager.Common.UI.Events;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Dto;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;
using Language = Fentavex.TypicalManager.Client.Properties.Resources;


namespace Fentavex.TypicalManager.Client.Controllers
{
  class ProjectViewController : ClientControllerContext, IProjectViewController
  {
    public ProjectViewController()
    {
      ProjectService = ServiceLocator.Get<IProjectService>();
    }

    private IProjectService ProjectService { get; }

    /// <summary>
    /// The fingerprint of the retrieved form configuration or guid.empty if not available.
    /// </summary>
    public Guid RetrievedFingerPrint { get; private set; }

    /// <summary>
    /// Occurs with successfull calculation.
    /// </summary>
    public EventHandler OnCalculation { get; set; }

    /// <summary>
    /// Gets a value indicating whether calculating was called now with success, or not.
    /// </summary>
    public bool IsNowCalculated { get; private set; }

    #region public methods
    /// <summary>
    /// Determines whether the data from the configuration tables are available.
    /// </summary>
    /// <returns><c>true</c> if current form data available; otherwise, <c>false</c>.</returns>
    public bool IsDataAvailable()
    {
      var teamWorkService = ServiceLocator.Get<IGuiTeamWorkService>();
      // Taken before any calculation is offered, so it reflects the configuration as it was when
      // the check began.
      RetrievedFingerPrint = teamWorkService.ProjectConfigurationFingerprint;

      if (!teamWorkService.HasUsableConfiguration)
      {
        AskCalculate(Default.GetMessageFormDialogController());
      }

      // HasUsableConfiguration is read again here, so a calculation started by AskCalculate is
      // seen. IsNowCalculated covers a successful run in this session.
      return teamWorkService.HasUsableConfiguration || IsNowCalculated;
    }

    public void AskCalculate(IFormDialogController dialog)
    {
      var message = Language.GetString("Information_AskConfigurationCalculate");
      if (dialog.ShowMessageFormInformation(message, FormDialogButton.YesNo) == FormDialogSelection.Yes)
      {
        TryCalculate(dialog);
      }
    }

    /// <summary>
    /// Returns true whenever the calculation was allowed to start and threw nothing, even if the
    /// calculation itself failed. Read IsNowCalculated for the outcome.
    /// </summary>
    public bool TryCalculate(IFormDialogController dialog)
    {
      var teamWorkService = ServiceLocator.Get<IGuiTeamWorkService>();

      // The finally block releases the activity claim on every path, including the early return
      // when another calculation blocks this one and any exception.
      try
      {
        // Activitylock
        teamWorkService.ClaimActivity(TeamActivityStatus.CalculatingClient);

        // Calculation is a long running process, we have to check if CORE calculation is already in progress.
        var processController = ServiceLocator.Get<IProcessController>();
        if (!processController.IsAllowedToContinue(Processes.ExecuteProjectConfigurationCalculationMain))
        {
          return false;
        }

        StartFormCalculationProcess();
      }
      catch (Exception e)
      {
        // Exceptions are swallowed after logging only the message, and the caller just gets false.
        TmLogManager.Instance.Error(e.Message);
        return false;
      }
      finally
      {
        // Activitylock
        teamWorkService.ReleaseClaimedActivity();
      }

      return true;
    }

    /// <summary>
    /// Determines whether there is a valid ProjectView configuration.
    /// Show a dialog with possible options in case of an invalid/
    /// missing configuration.
    /// The result is either Valid or Ignored, which can be used in
    /// saving routines that are dependant on the presence of calculated
    /// configuration. 
    /// </summary>
    /// <param name="options">The options set that allows the derived forms
    /// to specify their Calculate/Load routines</param>
    /// <returns>Valid if the current configuration is valid or user has
    /// chosen to ignore it.</returns>
    public HasValidProjectViewResult HasValidProjectView(ProjectViewDialogFormOptions options)
    {
      var teamWorkService = ServiceLocator.Get<IGuiTeamWorkService>();

      // A valid configuration returns at once, without any dialog.
      if (teamWorkService.HasValidConfiguration)
      {
        return HasValidProjectViewResult.Valid;
      }

      using (var form = Default.CreateProjectViewDialogForm())
      {
        form.Initialize(options);
        form.ShowDialog();

        switch (form.DialogResult)
        {
          case DialogResult.OK: // Valid
            {
              return HasValidProjectViewResult.Valid;
            }
          case DialogResult.Ignore: // Ignored
            {
              return HasValidProjectViewResult.Ignored;
            }
          // Cancel, None and any other result fall through to Invalid.
          default: // Cases: DialogResult.Cancel, DialogResult.None
            break;
        }
      }

      return HasValidProjectViewResult.Invalid;
    }
    #endregion


    #region private methods

    /// <summary>
    /// Order matters: calculate first, then consult the attribute monitor. The event fires only
    /// when the calculation succeeded and the monitor reports nothing.
    /// </summary>
    private void StartFormCalculationProcess()
    {
      // check before calculating if something is wrong
      if (!CalculateConfiguration())
      {
        // it was not possible to calculate, so we must break 
        IsNowCalculated = false;
        return;
      }

      var monitorForm = ServiceLocator.Get<IAttributeMonitorPresenter>();
      // When the monitor has messages, the monitor is shown instead and no OnCalculation event is
      // raised.
      if (monitorForm.HasMessage)
      {
        // something was going wrong: we SHOW the attributemonitor
        monitorForm.ShowForm();
        return;
      }

      // everything is all right, we can close this form and show new data
      IsNowCalculated = true;
      InvokeCalculated();
    }

    private bool CalculateConfiguration()
    {
      Logger.TotalMemoryUsage("Before calculate configuration");

      // init progress controller and create progress events
      IGuiProgressController guiProgressController = ProjectService.ProcessingProgress;
      guiProgressController.OnUpdate += OnProgressUpdate;

      Analytics.Trace(TraceCategories.Project, TraceActions.Calculate);

      try
      {
        // The dialog is shown before the blocking call so the user can cancel through
        // CancelCalculate while it runs.
        DialogProgress.ShowFormWithCancel(WaitAction.Calculating, CancelCalculate);

        using (new TmLogDebugTimeMeasure(Logger, "ProjectStructureController.CalculateConfiguration"))
        {
          bool calculationResults = ProjectService.CalculateAndSaveProjectProductConfiguration();

          return calculationResults;
        }
      }
      finally
      {
        // Closed in finally, so the progress dialog goes away even when the calculation throws.
        DialogProgress.CloseForm();

        Logger.TotalMemoryUsage("After calculate configuration");
      }
    }

    private void InvokeCalculated()
    {
      if (IsNowCalculated)
      {
        OnCalculation?.Invoke(this, EventArgs.Empty);
      }
    }

    /// <summary>
    /// If a progressevent arrives, this event is called
    /// </summary>
    protected void OnProgressUpdate(object sender, GuiActionProgress e)
    {
      DialogProgress.SetText(e.RunningActionTitle);
    }

    private void CancelCalculate(object sender, EventArgs e)
    {
      DialogProgress.SetText(WaitAction.Cancelling);
      // Canceling is switched off before the request, so CancelCalculation is asked for once per
      // dialog.
      DialogProgress.AllowCanceling(false);

      ProjectService.CancelCalculation();

      // Only CancelStatusEventArgs carry a status. Other event args are left as they are.
      if (e is CancelStatusEventArgs canceled)
      {
        canceled.Status = CancelStatus.Proceed;
      }
    }
    #endregion
  }
}
