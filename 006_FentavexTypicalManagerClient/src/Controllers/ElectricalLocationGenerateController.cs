/*
 * Runs the electrical location generation dialog. DoGenerate returns at once when the process
 * controller refuses generation. Otherwise it reads the last selection and generation mode from
 * user settings, builds the form, and shows it modally. While the dialog is open, a wait cursor is
 * shown and a team activity is claimed. Approval raises OnGenerationApproved with the form as
 * sender, and the form's settings and validation button events are passed on unchanged through
 * this controller's own events. Both interface entry points share one path; the plain DoGenerate
 * passes false for multiple typical groups.
 */
using System;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;
using Fentavex.TypicalManager.Client.Utils;
using ValidateOkButtonClickEvent = Fentavex.TypicalManager.Client.Events.ValidateOkButtonClick;
using OkButtonClickEventArgs = Fentavex.TypicalManager.Client.Events.ValidateEventArgs;

namespace Fentavex.TypicalManager.Client.Controllers
{
    public sealed class ElectricalLocationGenerateController : BaseController, IElectricalLocationGenerateController
    {
        public ElectricalLocationGenerateController() : base(GuiView.Normal)
        {
        }

        public event EventHandler OnGenerationApproved;
        public event EventHandler OnButtonUserSettingsClick;
        public event EventHandler OnButtonProjectSettingsClick;
        public event ValidateOkButtonClickEvent OnValidateOkButtonClick;

        /// <summary>
        /// Passes the caller's multiple-typical-groups flag through to the form builder.
        /// </summary>
        void IElectricalLocationGenerateController.DoGenerateCogineer(string manufacturer, string outputPath, bool hasMultipleTypicalGroups)
        {
            DoGenerate(manufacturer, outputPath, hasMultipleTypicalGroups);
        }

        void IElectricalLocationGenerateController.DoGenerate(string manufacturer, string outputPath)
        {
            DoGenerate(manufacturer, outputPath, false);
        }

        private void DoGenerate(string manufacturer, string outputPath, bool hasMultipleTypicalGroups)
        {
            if (!ServiceLocator.Resolve<IProcessController>().IsAllowedToContinue(Processes.GenerateElectricalLocations))
            {
                return;
            }

            string defaultSelection = BusinessServices.UserSetting.GetUserSetting("SelectedGenerateElectricalLocationsGenerateSelection");
            string defaultGenerationMode = BusinessServices.UserSetting.GetUserSetting("SelectedGenerateElectricalLocationsGenerationMode");

            // The using block disposes the form once the dialog and any approval handlers are
            // done. A missing FormController gives a null owner form.
            using (IGenerateElectricalLocationForm generateForm = FormBuilder.BuildGenerateElectricalLocationForm(TmClientApplication.FormController?.MainForm, manufacturer, defaultSelection, defaultGenerationMode, hasMultipleTypicalGroups))
            {
                DoGenerate(generateForm, outputPath);
            }
        }

        /// <summary>
        /// The output path and the event forwarding are set before the dialog is shown, so the form
        /// starts with the caller's path.
        /// </summary>
        private void DoGenerate(IGenerateElectricalLocationForm generateForm, string outputPath)
        {
            generateForm.SelectedGenerateOutputPath = outputPath;
            SetDelegates(generateForm);

            IGuiTeamWorkService teamWorkService = ServiceLocator.Resolve<IGuiTeamWorkService>();

            // Keeps the caller's cursor so that the finally block can restore it.
            Cursor currentCursor = Cursor.Current;
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // The claim is released in finally, whether the dialog is cancelled, approved or
                // throws.
                teamWorkService.ClaimActivity(TeamActivityStatus.GE_ExecutingGeneration);

                if (generateForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // Handlers run before this method returns and before the form is disposed, so they
                // can read the form's selections through sender.
                OnGenerationApproved?.Invoke(generateForm, EventArgs.Empty);
            }
            catch (Exception exception)
            {
                // Prefers the inner exception's message, falling back to the outer one when there
                // is no inner exception.
                string errorMessage = exception.InnerException?.Message ?? exception.Message;
                FormDialog.ShowErrorDialog(null, errorMessage);
            }
            finally
            {
                teamWorkService.ReleaseClaimedActivity();
                Cursor.Current = currentCursor;
            }
        }

        /// <summary>
        /// Subscribes to a freshly built form on each run, so handlers do not pile up across runs.
        /// </summary>
        private void SetDelegates(IGenerateElectricalLocationForm generateForm)
        {
            generateForm.OnButtonUserSettingsClick += ButtonUserSettingsClick;
            generateForm.OnButtonProjectSettingsClick += ButtonProjectSettingsClick;
            generateForm.OnValidateOkButtonClick += ValidateOkButtonClick;
        }

        private void ButtonUserSettingsClick(object sender, EventArgs e)
        {
            OnButtonUserSettingsClick?.Invoke(sender, e);
        }

        private void ButtonProjectSettingsClick(object sender, EventArgs e)
        {
            OnButtonProjectSettingsClick?.Invoke(sender, e);
        }

        private void ValidateOkButtonClick(object sender, OkButtonClickEventArgs e)
        {
            OnValidateOkButtonClick?.Invoke(sender, e);
        }
    }
}
