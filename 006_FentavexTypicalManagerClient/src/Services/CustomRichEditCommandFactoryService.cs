/*
 * Wraps the rich edit control's command factory so that Print and QuickPrint are replaced with
 * versions that check the application's process state and register a team activity while printing.
 * Every other command id is passed to the wrapped factory. Both custom commands follow the same
 * steps: stop if the process controller does not allow continuing past the designer wait, claim
 * the Report activity, run the standard print, then release the claim.
 */
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.Commands;
using DevExpress.XtraRichEdit.Services;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;
using Fentavex.TypicalManager.Utils;

namespace Fentavex.TypicalManager.Client.Services
{
    public class CustomRichEditCommandFactoryService : IRichEditCommandFactoryService
    {
        private readonly IRichEditCommandFactoryService fService;
        private readonly RichEditControl               fControl;

        public CustomRichEditCommandFactoryService(RichEditControl control, IRichEditCommandFactoryService service)
        {
            // Both arguments are checked at construction, so CreateCommand can use them without
            // null checks.
            fControl = control.CannotBeNull("RichEditControl cannot be null");
            fService = service.CannotBeNull("IRichEditCommandFactoryService cannot be null");
        }

        public RichEditCommand CreateCommand(RichEditCommandId id)
        {
            if (id == RichEditCommandId.Print)
            {
                return new CustomPrintCommand(fControl);
            }

            if (id == RichEditCommandId.QuickPrint)
            {
                return new CustomQuickPrintCommand(fControl);
            }

            // Any id other than Print and QuickPrint goes to the original service unchanged.
            return fService.CreateCommand(id);
        }
    }

    public class CustomPrintCommand : PrintCommand
    {
        public CustomPrintCommand(
            DevExpress.XtraRichEdit.IRichEditControl richEdit)
            : base(richEdit)
        {
        }

        protected override void ExecuteCore()
        {
            // When the process controller refuses, the print command returns without printing and
            // without claiming an activity.
            if (!ServiceLocator.Resolve<IProcessController>().IsAllowedToContinue(Processes.WaitForDesignerOff))
            {
                return;
            }

            IGuiTeamWorkService guiTeamWorkService = ServiceLocator.Resolve<IGuiTeamWorkService>();
            try
            {
                guiTeamWorkService.ClaimActivity(TeamActivityStatus.Report);
                base.ExecuteCore();
            }
            finally
            {
                // Releasing in finally frees the claimed activity even if printing throws.
                guiTeamWorkService.ReleaseClaimedActivity();
            }
        }
    }

    public class CustomQuickPrintCommand : QuickPrintCommand
    {
        public CustomQuickPrintCommand(
            DevExpress.XtraRichEdit.IRichEditControl richEdit)
            : base(richEdit)
        {
        }

        protected override void ExecuteCore()
        {
            // Same gate as in CustomPrintCommand: a refusal ends the quick print before any
            // activity is claimed.
            if (!ServiceLocator.Resolve<IProcessController>().IsAllowedToContinue(Processes.WaitForDesignerOff))
            {
                return;
            }

            IGuiTeamWorkService guiTeamWorkService = ServiceLocator.Resolve<IGuiTeamWorkService>();
            try
            {
                guiTeamWorkService.ClaimActivity(TeamActivityStatus.Report);
                base.ExecuteCore();
            }
            finally
            {
                // Same release-in-finally as in CustomPrintCommand, so a failed quick print still
                // frees the claim.
                guiTeamWorkService.ReleaseClaimedActivity();
            }
        }
    }
}
