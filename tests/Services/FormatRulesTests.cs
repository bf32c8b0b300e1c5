/*
 * Each test opens a store through ServiceStore or the report kernel and, where the code under test
 * reads the active company standard, sets one through the repository. The formats are then checked
 * directly, through the client form model's static lists, or after the import service fills them
 * from a table.
 */
using System.Data;
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.ImportExport;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Client.Controllers;
using Fentavex.TypicalManager.Services;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The rules the library's format screens show: whether a tag structure format's example tag conforms; the logical
    /// location formats and templates of the active standard; a tag code format's levels and its import.
    /// </summary>
    public class FormatRulesTests
    {
        /// <summary>
        /// The first two rows use the same example characters with the dot and dash swapped, and
        /// only the order the structure gives conforms. Without a structure, ".-=" holds every
        /// separator the example uses and conforms, while "." alone does not; an empty example
        /// fails.
        /// </summary>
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

                // The format is attached only through the form model, so finding it as the single
                // location format shows that AddLocationFormat adds it to the active standard.
                FormModel.AddLocationFormat(format);

                Assert.Same(format, FormModel.LocationFormats(false).Single());
                // Passing true keeps only enabled templates, so "Off" is left out; passing false
                // lists both.
                Assert.Same(enabled, FormModel.LogicalTemplates(true).Single());
                Assert.Equal(2, FormModel.LogicalTemplates(false).Count());
            }
        }

        [Fact]
        public void TagCodeImportPutsEachRowsCodesOnTheirLevelPathOrBelowTheFixedLevel()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                ServiceLocator.Resolve<ICompanyStandardRepository>().SetActiveCompany(new CompanyStandard(uow));
                var table = new DataTable();
                // The table holds ten level columns, "Level 1" to "Level 10", and each row's cells
                // fill them from the left.
                foreach (var level in Enumerable.Range(1, 10))
                    table.Columns.Add("Level " + level);
                table.Rows.Add("A");
                table.Rows.Add("A", "B");
                var dynamic = new TagCodeFormat(uow);
                dynamic.CreateNew(TagCodeFormatType.Dynamic);
                var fixedByLevel = new TagCodeFormat(uow);
                fixedByLevel.CreateNew(TagCodeFormatType.FixedByLevel);
                var import = ServiceLocator.Resolve<IImportService>();

                import.ImportTagCodeFormat(table, dynamic, null, false);
                // This row, which has no level-1 code, is added after the dynamic import, so only
                // the fixed-by-level import sees it.
                table.Rows.Add(null, "P");
                import.ImportTagCodeFormat(table, fixedByLevel, null, false);

                Assert.Equal("A", dynamic.TagCodeFormatItems.Single().Code);
                // The dynamic format nests row two's "B" under the one "A" that both rows share,
                // rather than making a second root.
                Assert.Equal("B", dynamic.TagCodeFormatItems[0].Children.Single().Code);
                // The fixed-by-level format holds one fixed item for each of the ten levels, and
                // codes go below the level of their column. Row two's "B" is not among level 2's
                // direct children.
                Assert.Equal(10, fixedByLevel.TagCodeFormatItems.Count(i => i.IsFixed));
                Assert.Equal(new[] { "A" }, fixedByLevel.TagCodeFormatItems.Single(i => i.IsTagLevel(1)).Children.Select(i => i.Code));
                Assert.Equal(new[] { "P" }, fixedByLevel.TagCodeFormatItems.Single(i => i.IsTagLevel(2)).Children.Select(i => i.Code));
                // The first fixed item yields messages when its removal is checked.
                Assert.NotEmpty(fixedByLevel.TagCodeFormatItems[0].ValidateRemove());
            }
        }
    }
}
