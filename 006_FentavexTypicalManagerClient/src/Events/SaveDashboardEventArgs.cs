/*
 * Carries a dashboard and its layout as a string; both are read-only, and only this assembly can
 * use the type.
 */
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using System;

namespace Fentavex.TypicalManager.Client.Events
{
    internal class SaveDashboardEventArgs : EventArgs
    {
        internal SaveDashboardEventArgs(Dashboard dashboard, string dashboardLayout)
        {
            DashboardLayout = dashboardLayout;
            Dashboard = dashboard;
        }

        public string DashboardLayout { get; }

        public Dashboard Dashboard { get; }
    }
}
