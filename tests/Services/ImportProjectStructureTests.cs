/*
 * Builds project-structure workbooks one sheet at a time in a temporary file, reads them back into
 * a DataTable and hands that to the import methods, then checks row and cell statuses and what was
 * written. Apart from the first test, the active project is a proxy whose products read and write
 * two dictionaries, so an entry's value shows whether an import called a setter. xUnit creates a
 * new instance for each test, so every test gets fresh dictionaries and a fresh file name, and
 * Dispose deletes that file.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Castle.DynamicProxy;
using ClosedXML.Excel;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.ImportExport;
using Fentavex.TypicalManager.BusinessLayer.Imports.ImportObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils;
using Fentavex.TypicalManager.Utils.Events;
using Fentavex.TypicalManager.Utils.IoC;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// A project-structure sheet written with ClosedXML, read by ExcelImporter and imported by tag id through the kernel's IImportService,
    /// into a project on the XPO stand-in store or, for the other rules, an interface object set as the project service's active project.
    /// </summary>
    public class ImportProjectStructureTests : IDisposable
    {
        /// <summary>
        /// Opened per instance; its UnitOfWork is where the first test builds its XPO project.
        /// </summary>
        private readonly IDataService fData = ServiceStore.Open();
        private readonly string fFile = Path.Combine(Path.GetTempPath(), "import" + Guid.NewGuid() + ".xlsx");
        /// <summary>
        /// Keys are the property names the proxy reads and writes; StructureId, ExternalRefId and
        /// RefId let the pump be found by each of the other key columns.
        /// </summary>
        private readonly Dictionary<string, object> fPump = new Dictionary<string, object> { ["StructureCode"] = "=A1", ["ProductNameExtra"] = "old", ["StructureId"] = "1.1", ["ExternalRefId"] = "EXT-7", ["RefId"] = 7 };
        /// <summary>
        /// The valve has none of those keys, so those properties read as null or zero on its proxy.
        /// </summary>
        private readonly Dictionary<string, object> fValve = new Dictionary<string, object> { ["StructureCode"] = "=A2", ["ProductNameExtra"] = "valve" };

        public ImportProjectStructureTests()
        {
            fPump["Tag"] = Proxy<ITag>(new Dictionary<string, object> { ["Id"] = "P-101" });
            fValve["Tag"] = Proxy<ITag>(new Dictionary<string, object> { ["Id"] = "V-201" });
            // The project has no panels, so every panel named in a sheet is one it lacks.
            SetActiveProject(Proxy<IProject>(new Dictionary<string, object>
            {
                ["ProjectProducts"] = new[] { Proxy<IProjectProduct>(fPump), Proxy<IProjectProduct>(fValve) },
                ["HardwareLocations"] = new IPanel[0]
            }));
        }

        /// <summary>
        /// The cast reaches the concrete service's data context and throws if the locator resolves
        /// another IProjectService.
        /// </summary>
        private static void SetActiveProject(IProject project) => ((ProjectService2)ServiceLocator.Resolve<IProjectService>()).Services.DataContext.SetProject(project);

        public void Dispose() => File.Delete(fFile);

        private void WriteSheet(string name, params string[][] rows)
        {
            // Opening the existing file lets repeated calls add sheets to one workbook; ClosedXML
            // rows and columns start at 1, so the first entry of rows becomes the header line.
            using (var workbook = File.Exists(fFile) ? new XLWorkbook(fFile) : new XLWorkbook())
            {
                var sheet = workbook.Worksheets.Add(name);
                for (var r = 0; r < rows.Length; r++)
                    for (var c = 0; c < rows[r].Length; c++)
                        sheet.Cell(r + 1, c + 1).Value = rows[r][c];
                workbook.SaveAs(fFile);
            }
        }

        /// <summary>
        /// Reads the file without a sheet list and imports by tag id. The callback receives the
        /// validated rows and returns whether they are written; a null callback still writes, as
        /// the empty-values test shows.
        /// </summary>
        private List<ImportRowProjectStructure> Import(bool importEmptyValues, Func<List<ImportRowProjectStructure>, bool> afterValidation)
        {
            var table = new ExcelImporter(ExcelImportOptions.All(false)).GetImportTable(fFile, null);
            return ServiceLocator.Resolve<IImportService>().ImportByTagId(table, importEmptyValues, afterValidation);
        }

        [Fact]
        public void GoodRowIsWrittenUnknownTagAndEmptyTagIdAreNot()
        {
            var uow = fData.UnitOfWork;
            var project = new Project(uow) { Name = "Plant", ProjectId = "S1" };
            ProjectProduct Product(string tag, string code)
            {
                var product = new ProjectProduct(uow) { Project = project, StructureCode = code, ProductNameExtra = "old" };
                product.Tag = new Tag(uow, product) { Id = tag };
                return product;
            }
            var pump = Product("P-101", "=A1");
            var valve = Product("V-201", "=A2");
            uow.CommitChanges();
            SetActiveProject(project);
            // The tag "p-101" differs from P-101 only in case and still finds the pump. Remark
            // maps to no property, so it is kept as the row's only unknown value.
            WriteSheet("Structure",
                new[] { "TagId", "StructureCode", "ProductNameExtra", "Remark" },
                new[] { "p-101", "=B7", "new", "first" },
                new[] { "X-999", "=C1", "ghost", "" },
                new[] { "", "=D1", "nobody", "" });
            List<ImportRowProjectStructure> shown = null;

            // The callback returns true for the non-null list, so the first row's values are
            // written, and the valve, which no row names, is untouched.
            var rows = Import(false, r => (shown = r) != null);

            Assert.Same(rows, shown);
            Assert.Equal(new[] { ImportValueStatus.ChangedValue, ImportValueStatus.Unknown, ImportValueStatus.WrongValue }, rows.Select(r => r.Status).ToArray());
            Assert.Equal(ImportValueStatus.OK, rows[0].ImportTagId.Status);
            Assert.Same(pump, rows[0].ProjectProduct);
            Assert.Equal(ImportValueStatus.Unknown, rows[1].ImportTagId.Status);
            Assert.Null(rows[1].ProjectProduct);
            Assert.Equal(ImportValueStatus.WrongValue, rows[2].ImportTagId.Status);
            Assert.False(string.IsNullOrEmpty(rows[2].ImportTagId.StatusMessage));
            Assert.Equal("Remark", rows[0].ImportUnknownValues.Single().ColumnName);
            Assert.Equal(("=B7", "new"), (pump.StructureCode, pump.ProductNameExtra));
            Assert.Equal(("=A2", "old"), (valve.StructureCode, valve.ProductNameExtra));
        }

        [Fact]
        public void NothingIsWrittenWhenTheCheckedRowsAreRefused()
        {
            WriteSheet("Structure", new[] { "TagId", "StructureCode" }, new[] { "P-101", "=B7" });

            // Refusing in the callback leaves the rows validated, with the change marked, but
            // nothing is set on the pump.
            var rows = Import(false, r => false);

            Assert.Equal(ImportValueStatus.ChangedValue, rows[0].ImportStructureCode.Status);
            Assert.Equal("=A1", fPump["StructureCode"]);
        }

        [Fact]
        public void EmptyCellsClearValuesOnlyWhenEmptyValuesAreImported()
        {
            // The empty ProductNameExtra cell is skipped unless empty values are imported, in
            // which case it clears the value. "=A1", already the pump's code, stays
            // UnChangedValue.
            WriteSheet("Structure", new[] { "TagId", "StructureCode", "ProductNameExtra" }, new[] { "P-101", "=A1", "" });

            Assert.Equal(ImportValueStatus.UnChangedValue, Import(false, null)[0].ImportProductNameExtra.Status);
            Assert.Equal("old", fPump["ProductNameExtra"]);

            var rows = Import(true, null);
            Assert.Equal(ImportValueStatus.ChangedValue, rows[0].ImportProductNameExtra.Status);
            Assert.Equal(ImportValueStatus.UnChangedValue, rows[0].ImportStructureCode.Status);
            Assert.Equal("", fPump["ProductNameExtra"]);
        }

        [Fact]
        public void EachImportMatchesRowsByItsOwnKeyColumn()
        {
            // Each row carries only one usable key, so each import marks as WrongValue the row
            // whose own key is empty.
            WriteSheet("Structure",
                new[] { "StructureId", "ExternalRefId", "TagId", "StructureCode" },
                new[] { "1.1", "", "X-999", "=S1" },
                new[] { "", "EXT-7", "", "=E1" });
            var table = new ExcelImporter(ExcelImportOptions.All(false)).GetImportTable(fFile, null);
            var service = ServiceLocator.Resolve<IImportService>();

            // StructureId "1.1" finds the pump although the row's TagId X-999 is unknown, and the
            // null callback lets "=S1" be written.
            var byStructureId = service.ImportByStructureId(table, false, null);
            Assert.Equal(new[] { ImportValueStatus.ChangedValue, ImportValueStatus.WrongValue }, byStructureId.Select(r => r.Status).ToArray());
            Assert.Equal("=S1", fPump["StructureCode"]);

            // This import keys by ExternalRefId, so the second row, EXT-7, now changes the code
            // from "=S1" to "=E1".
            var byExternalRefId = service.ImportProjectStructure(table, false, null);
            Assert.Equal(new[] { ImportValueStatus.WrongValue, ImportValueStatus.ChangedValue }, byExternalRefId.Select(r => r.Status).ToArray());
            Assert.Equal("=E1", fPump["StructureCode"]);

            WriteSheet("ByRef", new[] { "RefId", "StructureCode" }, new[] { "7", "=R1" });
            // Only the ByRef sheet is read; its RefId text "7" matches the pump's integer RefId 7.
            service.ProjectStructureImportOneRate(new ExcelImporter(ExcelImportOptions.All(false)).GetImportTable(fFile, new List<string> { "ByRef" }), false, null, null);
            Assert.Equal("=R1", fPump["StructureCode"]);
        }

        [Fact]
        public void WorksheetsAreOfferedByMandatoryColumnsAndReadTogether()
        {
            WriteSheet("Tags", new[] { "TagId", "ProductNameExtra" }, new[] { "P-101", "a" });
            WriteSheet("Notes", new[] { "Remark" }, new[] { "x" });
            WriteSheet("More tags", new[] { "StructureCode", "TagId" }, new[] { "=A2", "V-201" });
            var rules = new ImportMandatoryRulesDto();
            rules.Sets.Add(new MandatoryColumnSetDto());
            rules.Sets[0].ColumnsNames.Add("TagId");
            var importer = new ExcelImporter(ExcelImportOptions.All(false));

            // Only sheets holding the mandatory TagId column are offered, so Notes is left out;
            // empty rules offer all three sheets.
            var names = importer.GetWorksheetNames(fFile, rules);
            // The sheets are read together with their columns merged by name. More tags' TagId
            // lands in the first column and its StructureCode is appended after ProductNameExtra,
            // while its row's ProductNameExtra cell reads as DBNull.
            var table = importer.GetImportTable(fFile, names);

            Assert.Equal(new[] { "Tags", "More tags" }, names);
            Assert.Equal(new[] { "TagId", "ProductNameExtra", "StructureCode" }, table.Columns.Cast<System.Data.DataColumn>().Select(c => c.ColumnName).Take(3));
            Assert.Equal(new object[] { "V-201", "", "=A2" }, table.Rows[1].ItemArray.Take(3).Select(v => v is DBNull ? "" : v));
            Assert.Equal(3, importer.GetWorksheetNames(fFile, new ImportMandatoryRulesDto()).Count);
        }

        [Fact]
        public void RevalidationAndReplacementLinksWorkOnTheShownRows()
        {
            WriteSheet("Structure", new[] { "TagId", "StructureCode" }, new[] { "P-101", "=B7" }, new[] { "N-1", "" });
            var service = ServiceLocator.Resolve<IImportService>();
            var table = new ExcelImporter(ExcelImportOptions.All(false)).GetImportTable(fFile, null);
            // Inside the callback the pump is given the imported code and DoValidate rechecks the
            // shown rows, so the code cell turns UnChangedValue; returning false writes nothing.
            var rows = service.ImportByTagId(table, false, r =>
            {
                fPump["StructureCode"] = "=B7";
                service.DoValidate();
                return false;
            });
            Assert.Equal(ImportValueStatus.UnChangedValue, rows[0].ImportStructureCode.Status);

            // An obsolete row that did not come from the sheet is replaced by the second row, N-1.
            // Linking sets ReplaceBy and ReplacedBy on it and gives the new row an obsolete
            // element that points back to it and to the row itself; unlinking clears the reference
            // and the new row's element.
            var obsolete = new ImportRowProjectStructure(5) { ImportElementObsolete = new ImportElementObsolete(5) };
            service.LinkRows(obsolete, rows[1]);
            Assert.Equal(ActionToObsolete.ReplaceBy, obsolete.ImportElementObsolete.Action);
            Assert.Same(rows[1], obsolete.ImportElementObsolete.ReplacedBy);
            Assert.Same(obsolete, rows[1].ImportElementObsolete.ReplacementFor);
            Assert.Same(rows[1], rows[1].ImportElementObsolete.ImportRow);

            service.UnlinkRows(obsolete);
            Assert.Null(obsolete.ImportElementObsolete.ReplacedBy);
            Assert.Null(rows[1].ImportElementObsolete);
        }

        [Fact]
        public void PanelsTheProjectLacksAreAskedForAndCancelWritesNothing()
        {
            // "+p1" differs from "+P1" only in case and asks for no second panel, and "+P2" is on
            // the row whose tag X-9 is unknown, so only "+P1" is asked for.
            WriteSheet("Structure", new[] { "TagId", "StructureCode", "Panel" }, new[] { "P-101", "=B7", "+P1" }, new[] { "V-201", "=B8", "+p1" }, new[] { "X-9", "", "+P2" });
            var table = new ExcelImporter(ExcelImportOptions.All(false)).GetImportTable(fFile, null);
            CreateNotExistingPanelsEventArgs asked = null;

            // The handler answers Cancel, so the pump keeps its code.
            ServiceLocator.Resolve<IImportService>().ImportByTagId(table, false, null, (sender, e) => (asked = e).DecisionType = DecisionType.Cancel);

            Assert.Equal(new[] { "+P1" }, asked.PanelNames);
            Assert.Equal("=A1", fPump["StructureCode"]);
        }

        /// <summary>
        /// Castle DynamicProxy builds an implementation of T without a target, so every member call
        /// goes to the interceptor and its dictionary.
        /// </summary>
        private static T Proxy<T>(Dictionary<string, object> values) where T : class =>
            new ProxyGenerator().CreateInterfaceProxyWithoutTarget<T>(new ValuesInterceptor(values));

        private sealed class ValuesInterceptor : IInterceptor
        {
            private readonly Dictionary<string, object> fValues;

            public ValuesInterceptor(Dictionary<string, object> values)
            {
                fValues = values;
            }

            /// <summary>
            /// Maps accessors to dictionary keys by cutting the get_ or set_ prefix:
            /// get_StructureCode on the pump returns "=A1", and set_StructureCode stores the new
            /// value. When the dictionary has no value for a value-typed result, that result gets
            /// its default, such as 0 for an int, while a reference result is left null. Reflection
            /// counts void as a value type that Activator cannot create, so void calls are
            /// excluded.
            /// </summary>
            public void Intercept(IInvocation invocation)
            {
                string name = invocation.Method.Name;
                if (name.StartsWith("set_"))
                    fValues[name.Substring(4)] = invocation.Arguments[0];
                else if (name.StartsWith("get_") && fValues.TryGetValue(name.Substring(4), out object value))
                    invocation.ReturnValue = value;
                else if (invocation.Method.ReturnType.IsValueType && invocation.Method.ReturnType != typeof(void))
                    invocation.ReturnValue = Activator.CreateInstance(invocation.Method.ReturnType);
            }
        }
    }
}
