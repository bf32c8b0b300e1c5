/*
 * Logs in with a standard and a project, clicks Project › Dashboards on the ribbon, and checks
 * that a dashboard control opens.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Fentavex.TypicalManager.Client.UserControls;
using Xunit;

namespace TypicalManager.UnitTesting.Client
{
    public class ProjectOutputScreenTests
    {
        /// <summary>
        /// Project › Dashboards opens the dashboards of the active project.
        /// </summary>
        [Fact]
        public void TheDashboardsItemOpensTheProjectsDashboards()
        {
            using (ClientKernel.Load())
            {
                Assert.True(ClientKernel.Login(ClientKernel.NewStore("anna", "secret")));
                ClientKernel.ActivateNewCompanyStandard("Acme");
                ClientKernel.ActivateNewProject("P1");
                var main = ClientKernel.Application.FormController.MainForm;
                main.Show();

                // Several ribbon items may carry the caption "Dashboards"; Last takes the final
                // enabled one.
                main.Ribbon.Items.Last(i => i.Caption == "Dashboards" && i.Enabled).PerformClick();
                // The first recorded message is allowed, and any further message fails the test.
                Assert.Empty(ClientKernel.Messages.Skip(1));
                Assert.Contains(ClientKernel.Descendants(main), c => c is DashboardUC);
                main.Close();
            }
        }
    }
}
