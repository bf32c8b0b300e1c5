using System.Data;
using System.Linq;
using DevExpress.XtraReports.UI;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.DevExpressComponent.Support;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Reports
{
    public class TmReportServiceTests
    {
        [Fact]
        public void AReportMadeFromADefinitionFillsItsDataSetWithTheProjectsSpecifications()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var companyStandard = new CompanyStandard(uow);
                var project = new Project(uow) { Name = "P1" };
                companyStandard.Projects.Add(project);
                var voltage = new AttributeNumeric(uow);
                // The name setter writes through a hidden member name; the stored field is set directly.
                voltage.ClassInfo.GetMember("fName").SetValue(voltage, "Voltage");
                project.Attributes.Add(voltage);
                ReportKernel.ActiveProject = project;
                var service = ServiceLocator.Resolve<IReportService>();

                var layout = service.CreateDefault<TypicalManagerReport>();
                var label = new XRLabel();
                label.DataBindings.Add(new XRBinding("Text", null, "CompanyStandard.Projects.Project specifications.Name", ""));
                layout.Bands.OfType<DetailBand>().First().Controls.Add(label);
                var report = service.Create<TypicalManagerReport>(new TypicalManagerReportHelper().SaveReportToDefinitionString(layout));
                report.CreateDocument();

                Assert.Same(report.DataSetReport, report.DataSource);
                var specification = report.DataSetReport.Tables["Project specifications"].Rows.Cast<DataRow>().Single();
                Assert.Equal("Voltage", specification["Name"]);
                var projectRow = report.DataSetReport.Tables["Project"].Rows.Cast<DataRow>().Single();
                Assert.Same(specification, projectRow.GetChildRows("Project specifications").Single());
                Assert.Same(report.DataSetReport.Tables["CompanyStandard"].Rows[0], projectRow.GetParentRow("Projects"));
            }
        }
    }
}
