/*
 * Checks the typed report dataset, the report helper, and the Excel writer used for reports. The
 * first test fills a company standard, a project, one project specification and one module
 * attribute, then follows the dataset's relations between them. The second resolves a dotted
 * data-member path to its first table and last property. The third writes two tables into a
 * template workbook, each into the sheet named after its table, with column captions as headers.
 * The DataRow extension With sets one column and returns the row, so a new row can be filled in a
 * single expression.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using AppBootstrap;
using ClosedXML.Excel;
using Fentavex.TypicalManager.DevExpressComponent.Support;
using Xunit;

namespace TypicalManager.UnitTesting.Reports
{
    public class ReportDataSetTests
    {
        [Fact]
        public void ReportDataSetHoldsAProjectWithItsSpecificationsAndModuleAttributes()
        {
            var dataSet = new DataSetReporting();
            // The typed dataset defines 58 tables, so adding or removing a table changes this
            // count.
            Assert.Equal(58, dataSet.Tables.Count);
            Guid standardId = Guid.NewGuid(), projectId = Guid.NewGuid(), moduleId = Guid.NewGuid();
            // The standard row needs only its id. The project points to it through
            // CompanyStandardId, which is what the "Projects" relation follows.
            dataSet.Tables["CompanyStandard"].Rows.Add(dataSet.Tables["CompanyStandard"].NewRow().With("Id", standardId));
            var project = dataSet.Tables["Project"].NewRow().With("Id", projectId).With("CompanyStandardId", standardId);
            dataSet.Tables["Project"].Rows.Add(project);

            var specification = (DataSetReporting.Project_specificationsRow)dataSet.Project_specifications.NewRow();
            specification["Id"] = Guid.NewGuid();
            specification.ProjectId = projectId;
            specification.DefinitionId = "D1";
            specification.Name = "Voltage";
            specification.Value = "400";
            specification.Selected = true;
            dataSet.Project_specifications.Rows.Add(specification);

            var attribute = (DataSetReporting.Module_AttributesRow)dataSet.Module_Attributes.NewRow();
            attribute.ModuleId = moduleId;
            attribute.Name = "Speed";
            attribute.DefinitionId = "D2";
            dataSet.Module_Attributes.Rows.Add(attribute);

            // GetChildRows takes a relation name. The specification is found under the project
            // through "Project specifications", and the project under the standard through
            // "Projects".
            Assert.Same(specification, project.GetChildRows("Project specifications").Single());
            Assert.Same(project, dataSet.Tables["CompanyStandard"].Rows[0].GetChildRows("Projects").Single());
            Assert.Equal("400", dataSet.Project_specifications.Single(x => x.ProjectId == projectId).Value);
            // IdRelation was never set, so it reads as null, yet the attribute is still found by
            // its module id.
            Assert.True(attribute.IsIdRelationNull());
            Assert.Equal("Speed", dataSet.Module_Attributes.Where(x => x.ModuleId == moduleId).Single().Name);
        }

        [Fact]
        public void ReportHelperFindsTheParentTableOfABoundField()
        {
            var helper = new ReportHelper();
            // The path crosses two relations and ends in a column. The helper returns the first
            // segment as the table and the last as the property.
            var (table, property) = helper.GetParentTableAndPropertyName(new DataSetReporting(), "CompanyStandard.Projects.Project specifications.Value");
            Assert.Equal("CompanyStandard", table);
            Assert.Equal("Value", property);
        }

        [Fact]
        public void ExcelWriterWritesEachTableIntoItsTemplateSheet()
        {
            string folder = Path.Combine(Path.GetTempPath(), "P5" + Guid.NewGuid());
            Directory.CreateDirectory(folder);
            string template = Path.Combine(folder, "template.xlsx"), output = Path.Combine(folder, "report.xlsx");
            using (var workbook = new XLWorkbook())
            {
                workbook.Worksheets.Add("Project structure").Cell(1, 30).Value = "kept";
                workbook.SaveAs(template);
            }
            var dataSet = new DataSet("Report");
            var structure = new DataTable("Project structure");
            structure.Columns.Add("Structure code");
            // The column is named A1 but captioned Voltage. The header cell must show the caption.
            structure.Columns.Add(new DataColumn("A1") { Caption = "Voltage" });
            structure.Rows.Add("=P1+M1", "400");
            var articles = new DataTable("Article overview");
            articles.Columns.Add("ArticleCount", typeof(int));
            // Article overview is not in the template, yet its sheet appears in the output with
            // the int value in row 2, below its header.
            articles.Rows.Add(3);
            dataSet.Tables.Add(structure);
            dataSet.Tables.Add(articles);

            // WriteToExcel runs before SaveToFile, and the writer is disposed only after saving.
            using (var writer = new ExcelWriter())
            {
                writer.WriteToExcel(dataSet, template);
                writer.SaveToFile(output);
            }

            using (var workbook = new XLWorkbook(output))
            {
                var sheet = workbook.Worksheet("Project structure");
                Assert.Equal("kept", sheet.Cell(1, 30).GetString());
                Assert.Equal("Voltage", sheet.Cell(1, 2).GetString());
                Assert.Equal("=P1+M1", sheet.Cell(2, 1).GetString());
                Assert.Equal(3, workbook.Worksheet("Article overview").Cell(2, 1).GetValue<int>());
            }
            Directory.Delete(folder, true);
        }
    }

    internal static class DataRowExtensions
    {
        /// <summary>
        /// Sets the value and returns the same row, so With calls chain on a NewRow before
        /// Rows.Add.
        /// </summary>
        public static DataRow With(this DataRow row, string column, object value)
        {
            row[column] = value;
            return row;
        }
    }
}
