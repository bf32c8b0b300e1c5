/*
 * Tests how the report service builds reports, and what they hold once their document is made.
 * Every test starts the kernel, opens a store and runs NewActiveProject before it touches the
 * service, so the report's data comes from that project. The first two tests build a layout and
 * save it to a definition string. They then make the report from that string, so the
 * saved-definition path is what gets checked. The last test adds parameters directly to a default
 * report. Each test then calls CreateDocument and reads the tables and rows of DataSetReport.
 */
using System.Data;
using System.Linq;
using DevExpress.XtraReports.Parameters;
using DevExpress.XtraReports.UI;
using DevExpress.Xpo;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.DevExpressComponent.Support;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Reports
{
    public class TmReportServiceTests
    {
        // A new company standard with a project "P1", both made the active ones.
        private static Project NewActiveProject(UnitOfWork uow)
        {
            var companyStandard = new CompanyStandard(uow);
            var project = new Project(uow) { Name = "P1" };
            companyStandard.Projects.Add(project);
            ReportKernel.ActiveProject = project;
            // The repository is taken from the locator, which every caller has filled by calling
            // ReportKernel.Start first.
            ServiceLocator.Resolve<ICompanyStandardRepository>().SetActiveCompany(companyStandard);
            return project;
        }

        [Fact]
        public void AReportMadeFromADefinitionFillsItsDataSetWithTheProjectsSpecificationsItsFilterKeeps()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var project = NewActiveProject(uow);
                // Two specifications are added so that the band filter has something to drop.
                // Voltage passes "[Name] = 'Voltage'" and Speed does not, so a single row is
                // expected below.
                foreach (var name in new[] { "Voltage", "Speed" })
                {
                    var specification = new AttributeNumeric(uow);
                    // The name setter writes through a hidden member name; the stored field is set directly.
                    specification.ClassInfo.GetMember("fName").SetValue(specification, name);
                    project.Attributes.Add(specification);
                }
                var service = ServiceLocator.Resolve<IReportService>();

                var layout = service.CreateDefault<TypicalManagerReport>();
                var label = new XRLabel();
                label.DataBindings.Add(new XRBinding("Text", null, "CompanyStandard.Projects.Project specifications.Name", ""));
                var specifications = new DetailReportBand { DataMember = "CompanyStandard.Projects.Project specifications", FilterString = "[Name] = 'Voltage'" };
                specifications.Controls.Add(label);
                layout.Bands.Add(specifications);
                // Making the report from the saved string, not from the layout object, means the
                // band's data member and filter must survive the round trip.
                var report = service.Create<TypicalManagerReport>(new TypicalManagerReportHelper().SaveReportToDefinitionString(layout));
                report.CreateDocument();

                Assert.Same(report.DataSetReport, report.DataSource);
                // Single throws if the filter let Speed through as well, so this also checks the
                // filter.
                var voltage = report.DataSetReport.Tables["Project specifications"].Rows.Cast<DataRow>().Single();
                Assert.Equal("Voltage", voltage["Name"]);
                var projectRow = report.DataSetReport.Tables["Project"].Rows.Cast<DataRow>().Single();
                // The tables are linked by relations named "Project specifications" (project to
                // its specifications) and "Projects" (company standard to project). These two
                // checks show that the rows are linked, not just present.
                Assert.Same(voltage, projectRow.GetChildRows("Project specifications").Single());
                Assert.Same(report.DataSetReport.Tables["CompanyStandard"].Rows[0], projectRow.GetParentRow("Projects"));
            }
        }

        [Fact]
        public void AnAttributeFieldSetToShowTheValueStillShowsTheProjectSpecificationsValueWhenTheReportIsMadeFromItsSavedDefinition()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var project = NewActiveProject(uow);
                // Value true is what the field must print back as "True" once it is filled.
                var motor = new AttributeSelect(uow) { Value = true };
                // The name setter writes through a hidden member name; the stored field is set directly.
                motor.ClassInfo.GetMember("fName").SetValue(motor, "Motor");
                project.Attributes.Add(motor);
                var service = ServiceLocator.Resolve<IReportService>();

                var layout = service.CreateDefault<TypicalManagerReport>();
                var field = new ReportAttributeField { ValueType = ReportAttributeField.AttributeReportValueType.Value };
                // The binding ends in the definition's id, not its name, and ValueType asks for
                // the value.
                field.DataBindings.Add(new XRBinding("Text", null, "CompanyStandard.Projects.Project specifications.Project specifications Attribute definitions." + motor.DefinitionId, ""));
                var projects = new DetailReportBand { DataMember = "CompanyStandard.Projects" };
                projects.Controls.Add(field);
                layout.Bands.Add(projects);
                var report = service.Create<TypicalManagerReport>(new TypicalManagerReportHelper().SaveReportToDefinitionString(layout));
                report.CreateDocument();

                // The field reads the project's id from the first column of its band's current row.
                var projectRow = new DataTable();
                projectRow.Columns.Add("Id", typeof(System.Guid));
                projectRow.Rows.Add(project.GlobalId);
                // Single means the round trip left exactly one attribute field in the made report.
                var printed = report.AllControls<ReportAttributeField>().Single();
                // The definition id is passed as text, with ProjectAttribute as the row type, so
                // the value is looked up on the project whose id heads the row.
                printed.SetAttributeValueInAttributeField(motor.DefinitionId.ToString(), projectRow.DefaultView[0], ReportAttributeField.DataRowType.ProjectAttribute);
                Assert.Equal("True", printed.Text);
            }
        }

        [Fact]
        public void AProjectFilterOnAParameterWhoseNameStartsWithAnotherParametersNameTakesTheLongerNamesValue()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var project = NewActiveProject(uow);
                // A second project in the same standard gives the filter a row to drop.
                project.CompanyStandard.Projects.Add(new Project(uow) { Name = "P2" });

                var report = ServiceLocator.Resolve<IReportService>().CreateDefault<TypicalManagerReport>();
                // "Project" is a prefix of "ProjectName", and the two point to different projects.
                // If ?ProjectName were matched against the shorter name, P2 would be kept instead
                // of P1.
                report.Parameters.Add(new Parameter { Name = "Project", Value = "P2" });
                report.Parameters.Add(new Parameter { Name = "ProjectName", Value = "P1" });
                var label = new XRLabel();
                label.DataBindings.Add(new XRBinding("Text", null, "CompanyStandard.Projects.Name", ""));
                var projects = new DetailReportBand { DataMember = "CompanyStandard.Projects", FilterString = "[Name] = ?ProjectName" };
                projects.Controls.Add(label);
                report.Bands.Add(projects);
                report.CreateDocument();

                // Only P1's row is left, so the filter took the value of the parameter whose whole
                // name matches.
                Assert.Equal(project.GlobalId, report.DataSetReport.Tables["Project"].Rows.Cast<DataRow>().Single()["Id"]);
            }
        }
    }
}
