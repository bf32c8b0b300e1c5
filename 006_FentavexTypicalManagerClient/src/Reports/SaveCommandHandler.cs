/*
 * Intercepts the report designer's save, save-as and closing commands to store a changed report in
 * the database. Reports that are not changed are left alone. When the license manager reports a
 * license exception the report is saved at once; otherwise the user is asked Yes/No/Cancel. Yes
 * saves, Cancel marks any CancelEventArgs among the command arguments as cancelled, and No lets
 * the command go on without saving.
 */
using System.Windows.Forms;
using DevExpress.XtraReports.UserDesigner;
using DevExpress.XtraReports.UserDesigner.Native;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.Interfaces;
using Fentavex.TypicalManager.Common.UI.Interfaces;
using Localizer = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.Reports
{
    public class SaveCommandHandler : ICommandHandler
    {
        private readonly XRDesignPanel fPanel;

        public SaveCommandHandler(XRDesignPanel panel)
        {
            fPanel = panel;
        }

        public virtual void HandleCommand(ReportCommand command, object[] args)
        {
            bool useNextHandler = false;
            if (CanHandleCommand(command, ref useNextHandler))
            {
                // Only a report in the Changed state needs saving, so every other state returns
                // without prompting.
                if (fPanel.ReportState != ReportState.Changed)
                {
                    return;
                }

                if (TmClientApplicationController.Instance.LicenseManager.HasLicenseException)
                {
                    SaveReport(fPanel);
                }
                else
                {
                    DialogResult dialogResult = FormDialogController.Instance.ShowQuestionYesNoCancelDialog(Localizer.GetString("Warning_ReportDataHasChanged"));
                    HandleDialogResult(args, dialogResult);
                }
            }
        }

        private void HandleDialogResult(object[] args, DialogResult dialogResult)
        {
            switch (dialogResult)
            {
                case DialogResult.Yes:
                    SaveReport(fPanel);
                    break;
                case DialogResult.Cancel:
                    // Setting Cancel on the event arguments is how a Closing command is stopped; a
                    // No answer matches no case and does nothing.
                    foreach (object obj in args)
                    {
                        if (obj is System.ComponentModel.CancelEventArgs e)
                        {
                            e.Cancel = true;
                        }
                    }

                    break;
            }
        }

        public bool CanHandleCommand(ReportCommand command, ref bool useNextHandler)
        {
            // Only SaveFile, SaveFileAs and Closing are claimed; for every other command
            // useNextHandler is true and this method returns false.
            useNextHandler = command != ReportCommand.SaveFile &&
                             command != ReportCommand.SaveFileAs &&
                             command != ReportCommand.Closing;

            return !useNextHandler;
        }

        /// <summary>
        /// Walks up the control tree: the panel's parent must be an XRDesignPanelForm whose
        /// grandparent is a ReportDesignerForm, otherwise the casts throw.
        /// </summary>
        private void SaveReport(XRDesignPanel xrDesignPanel)
        {
            ((ReportDesignerForm)((XRDesignPanelForm)xrDesignPanel.Parent).Parent.Parent).SaveReportToDataBase();
        }
    }
}
