/*
 * Holds the dashboard given to the constructor in a read-only field that is set once.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;

namespace Fentavex.TypicalManager.Services
{
    internal partial class DashboardHolder
    {
        private readonly IDashboard mDashboard;

        public DashboardHolder(IDashboard dashboard)
        {
            mDashboard = dashboard;
        }

    }
}
