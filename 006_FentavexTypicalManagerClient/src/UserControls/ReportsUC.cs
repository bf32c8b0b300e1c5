/*
 * Registers one Generate command button on the report grid through the button helper obtained from
 * the service locator. Clicking it raises OnReportSelect with the focused ReportInfo.
 */
using System;
using Fentavex.TypicalManager.Client.UserControls.Base;
using Fentavex.TypicalManager.Client.Utils;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// A project's list of reports; its Generate button hands the focused report to OnReportSelect.
    /// </summary>
    public class ReportsUC : BaseGridUC
    {
        public event Action<ReportHelper.ReportInfo> OnReportSelect;

        public ReportsUC(GuiView viewMode)
            : base(viewMode)
        {
            // GetFocusedRecord is handed over as a method, so the helper reads the focused row
            // when it needs it. The click lambda reads OnReportSelect at click time, so
            // subscribers added after construction still receive the report.
            ServiceLocator.Get<IButtonExtenderHelper>().AddCommandButton<ReportHelper.ReportInfo>(this, Resources.Caption_Generate,
                report => OnReportSelect?.Invoke(report), report => report != null, report => true,
                GetFocusedRecord<ReportHelper.ReportInfo>, 0);
        }
    }
}
