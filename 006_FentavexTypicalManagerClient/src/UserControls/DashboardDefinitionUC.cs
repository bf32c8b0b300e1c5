/*
 * Adds three command buttons to the shared dashboard grid through the IButtonExtenderHelper
 * service. Design and Export read the selected records when the button is used, are tied to the
 * list not being empty, and raise their event with GridView as the sender. Import has no records
 * to work on, so it passes the control itself and its two conditions always hold.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls.Base;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// Every dashboard, to add, copy and delete with the grid's own buttons; Design and Export hand the selected
    /// dashboards on, Import asks the host to import one.
    /// </summary>
    public class DashboardDefinitionUC : BaseGridUC
    {
        public event Common.UI.Events.Select<Dashboard> OnEdit;

        public event Common.UI.Events.Select<Dashboard> OnExport;

        public event Action OnImportDashboard;

        public DashboardDefinitionUC()
            : base(GuiView.Full)
        {
            // The helper comes from the ServiceLocator, so one must be registered before this
            // control is constructed.
            var buttons = ServiceLocator.Get<IButtonExtenderHelper>();
            buttons.AddCommandButton<List<Dashboard>>(this, Resources.Button_Design, dashboards => OnEdit?.Invoke(GridView, dashboards),
                dashboards => dashboards.Count > 0, dashboards => true, GetSelectedRecords<Dashboard>, 0);
            buttons.AddCommandButton<DashboardDefinitionUC>(this, Resources.Caption_Import, uc => OnImportDashboard?.Invoke(),
                uc => true, uc => true, () => this, 1);
            buttons.AddCommandButton<List<Dashboard>>(this, Resources.Caption_Export, dashboards => OnExport?.Invoke(GridView, dashboards),
                dashboards => dashboards.Count > 0, dashboards => true, GetSelectedRecords<Dashboard>, 2);
        }
    }
}
