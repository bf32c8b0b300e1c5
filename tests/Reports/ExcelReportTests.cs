/*
 * Checks the three Excel reports of the report service. The first test writes a template with one
 * sheet and a marker cell, and points the company standard at it. Each report then returns the
 * path of a workbook built from that template. The project structure report keeps the marker and
 * adds a header row plus one row for the project product. The second test shows that both article
 * reports throw a FunctionalException when the company standard has no article setting.
 */
using System;
using System.IO;
using ClosedXML.Excel;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataLayer.DataEntities;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.Exceptions;
using Xunit;

namespace TypicalManager.UnitTesting.Reports
{
    public class ExcelReportTests
    {
        [Fact]
        public void TheThreeExcelReportsAreWrittenFromTheCompanyStandardsTemplate()
        {
            string folder = Path.Combine(Path.GetTempPath(), "P5" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            string template = Path.Combine(folder, "template.xlsx");
            using (var workbook = new XLWorkbook())
            {
                // A marker far to the right of the header row. Finding it in the output shows the
                // structure report starts from the template's sheet.
                workbook.Worksheets.Add("Project structure").Cell(1, 40).Value = "kept";
                workbook.SaveAs(template);
            }
            using (var uow = ReportKernel.NewStore())
            {
                var companyStandard = new CompanyStandard(uow) { ReportExcelTemplateFile = template };
                // With this article setting present the article reports are produced; the second
                // test shows they are refused without one.
                companyStandard.ArticleSettings.Add(new ArticleSetting(uow));
                var project = new Project(uow) { Name = "P1" };
                companyStandard.Projects.Add(project);
                // The structure code and the product id set here are what row 2 of the structure
                // sheet must show.
                var pump = new ProjectProduct(uow) { StructureCode = "=P1+M1" };
                project.ProjectProducts.Add(pump);
                pump.InstanceProduct = new InstanceProductDE(uow) { Product = new Product(uow) { Id = "PUMP" } };
                ReportKernel.ActiveProject = project;
                var service = ServiceLocator.Resolve<IExcelReportService>();

                string structure = service.GetExcelProjectStructureDetailReport(Path.Combine(folder, "structure.xlsx"));
                string overview = service.GetExcelArticleOverviewReport(Path.Combine(folder, "overview.xlsx"));
                string details = service.GetExcelArticleDetailsReport(Path.Combine(folder, "details.xlsx"));

                using (var workbook = new XLWorkbook(structure))
                {
                    var sheet = workbook.Worksheet("Project structure");
                    Assert.Equal("kept", sheet.Cell(1, 40).GetString());
                    // Row 1 holds the headers, and row 2 the one project product, with the
                    // structure code in column 1 and the product id in column 4.
                    Assert.Equal("Structure code", sheet.Cell(1, 1).GetString());
                    Assert.Equal("=P1+M1", sheet.Cell(2, 1).GetString());
                    Assert.Equal("PUMP", sheet.Cell(2, 4).GetString());
                }
                using (var workbook = new XLWorkbook(overview))
                    Assert.True(workbook.Worksheets.Contains("Article overview"));
                using (var workbook = new XLWorkbook(details))
                    Assert.True(workbook.Worksheets.Contains("Article details"));
            }
            Directory.Delete(folder, true);
        }

        [Fact]
        public void TheArticleReportsAreRefusedWithoutAnArticleSetting()
        {
            using (var uow = ReportKernel.NewStore())
            {
                var project = new Project(uow) { Name = "P2" };
                new CompanyStandard(uow).Projects.Add(project);
                ReportKernel.ActiveProject = project;
                var service = ServiceLocator.Resolve<IExcelReportService>();

                // This company standard has no article setting, so both article reports throw
                // FunctionalException.
                Assert.Throws<FunctionalException>(() => service.GetExcelArticleOverviewReport("overview.xlsx"));
                Assert.Throws<FunctionalException>(() => service.GetExcelArticleDetailsReport("details.xlsx"));
            }
        }
    }
}
