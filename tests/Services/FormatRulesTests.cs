using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Services;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The rules the library's format screens show: whether a tag structure format's example tag conforms; the logical
    /// location formats and templates of the active standard.
    /// </summary>
    public class FormatRulesTests
    {
        [Theory]
        [InlineData("=AA.NN-X", null, "=P1.M2-K", true)]
        [InlineData("=AA.NN-X", null, "=P1-M2.K", false)]
        [InlineData(null, ".-=", "=P1.M2-K", true)]
        [InlineData(null, ".", "=P1.M2-K", false)]
        [InlineData("AA.NN", null, "", false)]
        public void ExampleTagConformsToTheStructureOrElseTheSeparators(string structure, string separators, string example, bool conform)
        {
            var uow = ServiceStore.Open().UnitOfWork;
            var format = new TagStructureFormat(uow) { TagStructure = structure, Separators = separators, ExampleTag = example };

            Assert.Equal(conform, format.IsExampleConformFormat);
        }

        [Fact]
        public void LogicalFormatScreenListsTheActiveStandardsFormatsAndEnabledTemplatesAndAddsToIt()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var company = new CompanyStandard(uow);
                ServiceLocator.Resolve<ICompanyStandardRepository>().SetActiveCompany(company);
                var enabled = new TemplateLogical(uow) { Name = "On" };
                company.Modules.Add(enabled);
                company.Modules.Add(new TemplateLogical(uow) { Name = "Off", Enabled = false });
                var format = new LocationFormatLogical(uow) { Name = "F" };

                FormModel.AddLocationFormat(format);

                Assert.Same(format, FormModel.LocationFormats(false).Single());
                Assert.Same(enabled, FormModel.LogicalTemplates(true).Single());
                Assert.Equal(2, FormModel.LogicalTemplates(false).Count());
            }
        }
    }
}
