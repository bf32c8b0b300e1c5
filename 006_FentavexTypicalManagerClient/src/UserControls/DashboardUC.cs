using System;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.UserControls.Base;
using static Fentavex.TypicalManager.Common.UI.GuiSupport;
using Fentavex.TypicalManager.Common.UI.Interfaces.Helpers;
using Resources = Fentavex.TypicalManager.Client.Properties.Resources;

namespace Fentavex.TypicalManager.Client.UserControls
{
    /// <summary>
    /// The user's dashboards, read-only; its Open button hands the focused dashboard to OnOpenDashboard. The single-edit
    /// view shows the button panel with none of the grid's own buttons.
    /// </summary>
    public class DashboardUC : BaseGridUC
    {
        public event Action<Dashboard> OnOpenDashboard;

        public DashboardUC()
            : base(GuiView.SingleEdit)
        {
            ServiceLocator.Get<IButtonExtenderHelper>().AddCommandButton<Dashboard>(this, Resources.GetString("Button_Open"),
                dashboard => OnOpenDashboard?.Invoke(dashboard), dashboard => dashboard != null, dashboard => true,
                GetFocusedRecord<Dashboard>, 0);
        }
    }
}
