/*
 * Lists the current user's dashboards and opens the selected one in a modal viewer. Opening
 * records the dashboard as active and asks the process controller whether viewing may continue,
 * given the only-active-project and ignore-project-view flags. If allowed, it tells the team-work
 * service whether to use the configuration result, shows progress and opens the viewer. The
 * viewer's data requests are then answered by OnDataLoading through DashboardService.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Forms;
using Fentavex.TypicalManager.Client.UserControls;
using Fentavex.TypicalManager.Client.Utils;
using Fentavex.TypicalManager.Common.UI;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.PresentationLayer.Controllers;
using Fentavex.TypicalManager.Utils.Exceptions;

namespace Fentavex.TypicalManager.Client.Controllers
{
    internal sealed class DashboardProjectController : DashboardControllerBase<DashboardUC>, MenuControl.IFormPresenter
    {
        public DashboardProjectController()
        {
        }

        protected override DevExpress.Xpo.XPCollection<Dashboard> GetDataSource()
        {
            return DashboardService.GetUserDashboards();
        }

        protected override List<GridField> GetDisplayFields()
        {
            return DisplayFieldsBuilder.GetProjectDashboardDisplayFields();
        }

        protected override void SetDelegates(DashboardUC control)
        {
            control.OnOpenDashboard += OnOpenDashboard;
        }

        private void OnOpenDashboard(Dashboard dashboard)
        {
            ActiveDashboard = dashboard;

            // IsAllowedToContinue reads ActiveDashboard, so the assignment above must come first.
            if (!IsAllowedToContinue())
            {
                return;
            }
            // An unset OnlyActiveProjectData counts as false here.
            ServiceLocator.Resolve<IGuiTeamWorkService>().SetUseConfigurationResultForIsSelected(dashboard.OnlyActiveProjectData.GetValueOrDefault());

            DialogProgress.ShowForm(WaitAction.PrepareQuery);

            using (DashBoardViewerForm form = new DashBoardViewerForm(dashboard))
            {
                form.Load += Form_Load;
                form.Activated += Form_Activated;
                form.OnDataLoading += OnDataLoading;

                form.RestoreLayoutSettings();
                form.ShowDialog();
            }
        }

        private bool IsAllowedToContinue()
        {
            // A null flag is treated as false before being passed with IgnoreProjectView to the
            // print-dashboard condition.
            bool isOnlyActiveProject = ActiveDashboard.OnlyActiveProjectData.GetValueOrDefault();

            IProcessController processController = ServiceLocator.Resolve<IProcessController>();
            processController.SetConditionPrintDashBoard(isOnlyActiveProject, ActiveDashboard.IgnoreProjectView);
            return processController.IsAllowedToContinue(Processes.DashbordViewer);
        }

        private void Form_Load(object sender, EventArgs e)
        {
            if (!(sender is DashBoardViewerForm form))
            {
                return;
            }

            // BeginInvoke queues the monitor form on the message loop, so ShowDashboard below runs
            // first and the monitor opens afterwards.
            form.BeginInvoke(new MethodInvoker(AttributeMonitorPresenter.ShowForm));

            form.ShowDashboard();
        }

        private void OnDataLoading(object sender, DevExpress.DashboardCommon.DataLoadingEventArgs e)
        {
            // Each viewer data request is answered by source name using the OnlyActiveProjectData
            // value.
            e.Data = DashboardService.GetDashboardDataSource(e.DataSourceName, OnlyActiveProjectData);
        }
    }
}
