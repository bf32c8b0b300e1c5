/*
 * Feeds the selection-list import service a DataTable shaped like the Excel sheet. It then checks
 * two things: the status the service reports for each cell, and the list values it leaves behind.
 * The numeric test matches rows by GlobalId, and the text test reads one column per language name.
 * Each test passes a callback that receives the grid presentation and returns whether to go on.
 */
using System.Data;
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.ImportExport;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The selection lists' Excel import as the import/export screens hand it the sheet's rows.
    /// </summary>
    public class ImportSelectionListValuesTests
    {
        /// <summary>
        /// Builds an empty table whose columns carry the given names in order; every column is of
        /// type string, as the sheet's cells arrive.
        /// </summary>
        private static DataTable Table(params string[] columns)
        {
            var table = new DataTable();
            foreach (var column in columns)
                table.Columns.Add(column);
            return table;
        }

        [Fact]
        public void NumericRowsChangeTheValueTheyNameAndAddTheOthersWhileBadRowsAreLeftOut()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var list = new AttributeLookUpItemListNumeric(uow);
                var ten = new AttributeLookUpItemValueNumeric(uow) { Value = 10, Description = "ten" };
                list.NumericAttributeLookUpItemValues.Add(ten);
                var table = Table("Value", "Description", "GlobalId");
                // Row 0 names the existing value by GlobalId. Its Value goes from 10 to 12, while
                // the empty Description leaves "ten" in place.
                table.Rows.Add("12", "", ten.GlobalId.ToString());
                table.Rows.Add("20", "twenty", "");
                // Rows 2 and 3 are left out: one has a GlobalId that matches no value in the list,
                // the other a Value that does not parse as a number.
                table.Rows.Add("30", "", "4c0c3a8e-0000-0000-0000-000000000000");
                table.Rows.Add("x", "", "");
                IImportMergeGuiPresentation shown = null;

                // The callback keeps the grid for the asserts and answers true, so the import goes
                // ahead.
                ServiceLocator.Resolve<IImportService>().ImportNumericValues(table, c => (shown = c) != null, list);

                Assert.Equal(new[] { ImportValueStatus.ChangedValue, ImportValueStatus.UnChangedValue, ImportValueStatus.OK },
                    Enumerable.Range(0, 3).Select(c => shown.GetCell(0, c).Status).ToArray());
                Assert.Equal(ImportValueStatus.Unknown, shown.GetCell(2, 2).Status);
                Assert.Equal(ImportValueStatus.WrongValue, shown.GetCell(3, 0).Status);
                // Only 12 (the changed value) and 20 (the added row) remain, ordered by
                // SequenceNumber.
                Assert.Equal(new double?[] { 12, 20 }, list.NumericAttributeLookUpItemValues.OrderBy(v => v.SequenceNumber).Select(v => v.Value));
                Assert.Equal("ten", ten.Description);
            }
        }

        [Fact]
        public void TextRowsSetTheTranslationOfEachLanguageColumnOnlyWhenTheCheckIsAgreedTo()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var english = new Language(uow) { Name = "English" };
                new Language(uow) { Name = "German" };
                uow.CommitChanges();
                var list = new AttributeLookUpItemListText(uow);
                var table = Table("English", "German", "Description", "GlobalId", "SequenceNumber");
                table.Rows.Add("Open", "Offen", "valve state", "", "");
                var service = ServiceLocator.Resolve<IImportService>();

                // Answering false to the check leaves the list untouched; the null callback in the
                // next call imports without asking.
                service.CreateAttributeLookUpItemValueTextsFromDataTable(table, c => false, list);
                Assert.Empty(list.TextAttributeLookUpItemValues);

                service.CreateAttributeLookUpItemValueTextsFromDataTable(table, null, list);
                var item = list.TextAttributeLookUpItemValues.Single();
                Assert.Equal("valve state", item.Description);
                Assert.Equal("Open", item.AttributeLookUpTextItem.LanguageValue);
                Assert.Equal("Open", item.AttributeLookUpTextItem.GetTextValue(english));
                // Every column named after a language gets a translated value of its own, besides
                // the item's LanguageValue.
                Assert.Equal(new[] { "English", "German" }, item.AttributeLookUpTextItem.TextTranslatedValues.Select(t => t.Language.Name).OrderBy(n => n));
            }
        }
    }
}
