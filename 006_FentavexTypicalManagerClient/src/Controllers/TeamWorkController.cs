/*
 * Reports whether a team activity is currently running. If one is, it first tells the user who
 * holds it and since when. The result is false, with no dialog, when there is no active and valid
 * activity or when its status is Idle.
 */
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;
using Fentavex.TypicalManager.Utils;
using Translator = Fentavex.TypicalManager.Client.Properties.Resources;
using DateTime = Fentavex.TypicalManager.Common.UI.DateTimeProvider;

namespace Fentavex.TypicalManager.Client.Controllers
{
    /// <summary>
    /// controls the team work
    /// </summary>
    internal class TeamWorkController : ClientControllerContext, ITeamWorkController
    {
        public bool IsActivityClaimed()
        {
            var activity = ServiceLocator.Get<IGuiTeamWorkService>().GetActiveAndValidActivity();
            if(activity == null || activity.TeamActivityStatus == TeamActivityStatus.Idle)
            {
                return false;
            }
            // The dialog is a side effect of the check, so every call that returns true also shows
            // it.
            ShowActivityClaimedForm(activity);
            return true;
        }
        private void ShowActivityClaimedForm(Interface.DataLayer.TeamActivityDto activity)
        {
            var imageService = ServiceLocator.Get<IImageService>();
            var userName = activity.ActionByUser;
            // DateTime is aliased to DateTimeProvider in this file, so Current here is that
            // provider, which formats the activity's ModifiedOn.
            var userTime = DateTime.Current.ToDateTimeString(activity.ModifiedOn);
            var message = Translator.GetString("FormMessageProjectViewBusyCalculating", userName, userTime);
            FormDialog.ShowInformationDialog(message, imageService.GetProjectViewBusyCalculatingImage());
        }
    }
}
