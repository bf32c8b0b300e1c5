/*
 * Each test builds a project on a report-kernel store and fills a DataTable with the columns its
 * import reads. It passes a callback that keeps the merge presentation and returns true, so values
 * are written. Asserts then read cell statuses by row and column index and check the linked
 * objects.
 */
using System.Data;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.ImportExport;
using Fentavex.TypicalManager.Common.UI.Import;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The hardware screens' imports: the configuration's re-links stations and units, the structure's sets tag ids.
    /// </summary>
    public class ImportHardwareConfigurationTests
    {
        [Fact]
        public void ATagIdReLinksItsStationWhileUnknownStationsAndTagsAreLeftOut()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var project = new Project(uow);
                var panel = new Panel(uow) { Name = "P1" };
                project.Panels.Add(panel);
                var station = new IoStation(uow) { Position = 1 };
                panel.IoStations.Add(station);
                // Each hardware product gets a Tag it owns and joins the project's hardware
                // products, where its tag id can be matched.
                HardwareProduct Hardware(string tag)
                {
                    var hardware = new HardwareProduct(uow);
                    hardware.Tag = new Tag(uow, hardware) { Id = tag };
                    project.HardwareProducts.Add(hardware);
                    return hardware;
                }
                station.HardwareProduct = Hardware("T1");
                var other = Hardware("T2");
                var columns = new ImportColumnsHardwareConfiguration();
                var table = new DataTable();
                // Column names and order come from the import's grid fields; the asserts show that
                // column 1 holds the station position and column 7 the tag id.
                foreach (var field in columns.GetGridFields)
                    table.Columns.Add(field.Name);
                table.Rows.Add("P1");
                // Station 1 gets T2, so it is re-linked from the T1 product to other and its tag
                // cell is ChangedValue.
                table.Rows.Add("P1", "1", "S", "", "", "", "", "T2");
                // The panel has no station at position 2, so this row's position cell is Unknown.
                table.Rows.Add("P1", "2", "S", "", "", "", "", "T1");
                // No hardware product has the tag T9, so this tag cell is WrongValue and station 1
                // keeps T2.
                table.Rows.Add("P1", "1", "S", "", "", "", "", "T9");
                IImportMergeGuiPresentation shown = null;

                ServiceLocator.Resolve<IImportService>().ImportHardwareConfigurationValues(table, project, columns, false, c => (shown = c) != null);

                Assert.Equal(ImportValueStatus.ChangedValue, shown.GetCell(1, 7).Status);
                Assert.Equal(ImportValueStatus.Unknown, shown.GetCell(2, 1).Status);
                Assert.Equal(ImportValueStatus.WrongValue, shown.GetCell(3, 7).Status);
                Assert.Same(other, station.HardwareProduct);
            }
        }

        [Fact]
        public void AStructureRowSetsTheTagIdOfItsHardwareProductAndAnUnknownStructureIdIsLeftOut()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var project = new Project(uow);
                var hardware = new HardwareProduct(uow) { StructureCode = "+A1" };
                hardware.Tag = new Tag(uow, hardware) { Id = "T1" };
                project.HardwareProducts.Add(hardware);
                var table = new DataTable();
                foreach (var column in new[] { "StructureId", "TagId", "ProductId", "ProductName", "ProductNameExtra", "Panel" })
                    table.Columns.Add(column);
                // "+A1" matches the hardware product's StructureCode, so the TagId cell in column
                // 1 changes and the tag id becomes T7; "+B9" matches nothing and its key cell is
                // Unknown.
                table.Rows.Add("+A1", "T7", "", "", "", "");
                table.Rows.Add("+B9", "T8", "", "", "", "");
                IImportMergeGuiPresentation shown = null;

                ServiceLocator.Resolve<IImportService>().HardwareStructureImport(table, project, false, c => (shown = c) != null);

                Assert.Equal(ImportValueStatus.ChangedValue, shown.GetCell(0, 1).Status);
                Assert.Equal(ImportValueStatus.Unknown, shown.GetCell(1, 0).Status);
                Assert.Equal("T7", hardware.Tag.Id);
            }
        }
    }
}
