/*
 * Checks that the dashboard service resolves a source name to the matching objects of the active
 * project only, and returns an empty collection for a name it does not know.
 */
using System.Collections;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Services;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class DashboardDataSourceTests
    {
        [Fact]
        public void ADashboardDataSourceHoldsTheObjectsItsScopeNamesOfTheActiveProject()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var project = new Project(uow);
                new ProjectProduct(uow) { Project = project };
                new ProjectProduct(uow) { Project = project };
                // This product belongs to a second project, so the expected count of two shows
                // that the scope leaves it out.
                new ProjectProduct(uow) { Project = new Project(uow) };
                ReportKernel.ActiveProject = project;
                var service = ServiceLocator.Resolve<IDashboardService>();

                Assert.Equal(2, ((ICollection)service.GetDashboardDataSource("Project_ProjectProduct", true)).Count);
                Assert.Empty((ICollection)service.GetDashboardDataSource("No such source", true));
            }
        }
    }
}
