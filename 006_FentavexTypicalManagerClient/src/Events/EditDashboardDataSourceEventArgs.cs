/*
 * Passes a dashboard designer form to handlers; both the type and its constructor are internal to
 * this assembly.
 */
using Fentavex.TypicalManager.Client.Forms;
using System;

namespace Fentavex.TypicalManager.Client.Events
{
    internal class EditDashboardDataSourceEventArgs : EventArgs
    {
        internal EditDashboardDataSourceEventArgs(DashboardDesignerForm form)
        {
            DashboardDesignerForm = form;
        }

        public DashboardDesignerForm DashboardDesignerForm { get; }
    }
}
