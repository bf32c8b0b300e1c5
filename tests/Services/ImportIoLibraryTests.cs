/*
 * Covers two library imports: IO-list rows onto the channels of a panel, and IO symbolics with
 * their text items into the active company standard. Each test builds objects on a report-kernel
 * store, fills a DataTable and calls an Import overload. That overload's callback gets the merge
 * presentation and, by its return value, decides whether anything is written.
 */
using System.Data;
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.BusinessLayer.ImportExport;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class ImportIoLibraryTests
    {
        /// <summary>
        /// Builds a 22-cell row to match the 22 columns. It holds station position 2 in cell 0, the
        /// unit in cell 2, the channel position in cell 4 and the IO type in cell 6. Cell 7 holds
        /// the signal type "24V" only when a type is given, cell 8 the address, then 13 empty cells
        /// follow (9 + 13 = 22).
        /// </summary>
        private static object[] Row(int unit, int position, string ioType, string address)
            => new object[] { 2, "", unit, "", position, 0, ioType, ioType == null ? null : "24V", address }.Concat(Enumerable.Repeat<object>("", 13)).ToArray();

        [Fact]
        public void ARowSetsTheChannelItsPositionsNameOnceAgreedToWhileUnknownChannelsAndTypesAreLeftOut()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var panel = new Panel(uow);
                var station = new IoStation(uow) { Position = 2 };
                panel.IoStations.Add(station);
                var unit = new IoUnit(uow);
                station.IoUnitBases.Add(unit);
                var channel = new IoChannel(uow) { Position = 3 };
                unit.IoChannels.Add(channel);
                var di = new IoType(uow) { Name = "DI" };
                channel.IoChannelConfigurations.Add(new IoChannelConfiguration(uow) { IoType = di, IoSignalType = new IoSignalType(uow) { Name = "24V" } });
                var table = new DataTable();
                for (var c = 0; c < 22; c++)
                    table.Columns.Add("C" + c);
                table.Rows.Add(Row(1, 3, "DI", "E1.0"));
                // Channel 9 does not exist, so this row's position cell (4) is Unknown. The next
                // row's AI is not among channel 3's configured types, so its type cell (6) is
                // WrongValue.
                table.Rows.Add(Row(1, 9, null, "E9.9"));
                table.Rows.Add(Row(1, 3, "AI", "E2.0"));
                var service = ServiceLocator.Resolve<IImportService>();
                IImportMergeGuiPresentation shown = null;

                // The first callback stores the presentation and returns false because it is not
                // null, so the address stays null; the second run returns true and writes.
                service.Import(table, panel, false, c => (shown = c) == null);
                Assert.Null(channel.Address);
                service.Import(table, panel, false, c => true);

                Assert.Equal(ImportValueStatus.Unknown, shown.GetCell(1, 4).Status);
                Assert.Equal(ImportValueStatus.WrongValue, shown.GetCell(2, 6).Status);
                Assert.Equal("E1.0", channel.Address);
                Assert.Same(di, channel.SelectedIoType);
            }
        }

        [Fact]
        public void ARowSetsTheSymbolicItNamesAndItsTextItemByTextAddingNewOnesWhileBadRowsAreLeftOut()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var company = new CompanyStandard(uow);
                ServiceLocator.Resolve<ICompanyStandardRepository>().SetActiveCompany(company);
                var english = new Language(uow) { Name = "English" };
                var motor = new IoSymbolic(uow) { Name = "MOTOR", Priority = 1 };
                company.IoSymbolics.Add(motor);
                var text = new IoTextItem(uow);
                motor.IoTextItems.Add(text);
                text.TextTranslatedValues.Add(new TextTranslatedValue(uow) { Language = english, TranslatedValue = "Motor" });
                uow.CommitChanges();
                var table = new DataTable();
                // The last column is named after the language and holds that language's text.
                foreach (var column in new[] { "Name", "Priority", "Enabled", "IsDefault", "English" })
                    table.Columns.Add(column);
                // MOTOR exists, gets priority 5 and marks its text item as default; the text
                // "Motor" matches that item, so no second item is added. PUMP is new and is added
                // with a text item "Pump". The empty name and the priority "x" make those cells
                // WrongValue.
                table.Rows.Add("MOTOR", "5", "", "true", "Motor");
                table.Rows.Add("PUMP", "", "", "", "Pump");
                table.Rows.Add("", "", "", "", "None");
                table.Rows.Add("VALVE", "x", "", "", "");
                IImportMergeGuiPresentation shown = null;

                ServiceLocator.Resolve<IImportService>().Import(table, c => (shown = c) != null);

                Assert.Equal(ImportValueStatus.WrongValue, shown.GetCell(2, 0).Status);
                Assert.Equal(ImportValueStatus.WrongValue, shown.GetCell(3, 1).Status);
                Assert.Equal(5, motor.Priority);
                Assert.True(text.IsDefault);
                Assert.Single(motor.IoTextItems);
                Assert.Equal(new[] { "MOTOR", "PUMP" }, company.IoSymbolics.Select(s => s.Name).OrderBy(n => n));
                Assert.Equal("Pump", company.IoSymbolics.Single(s => s.Name == "PUMP").IoTextItems.Single().GetTranslatedText(english).TranslatedValue);
            }
        }
    }
}
