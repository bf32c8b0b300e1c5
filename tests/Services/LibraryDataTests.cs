/*
 * Checks the library data grid's module list for a company standard, and the attribute-value
 * import that writes sheet cells into those modules. Two modules each carry one text attribute,
 * named Power and Speed. The filter links only Power, and the import receives the GlobalIds of the
 * modules on show.
 */
using System.Data;
using System.Linq;
using System.Reflection;
using DevExpress.Xpo;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.ImportExport;
using Fentavex.TypicalManager.Client.Business;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Interface.ImportExport;
using Fentavex.TypicalManager.Services;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class LibraryDataTests
    {
        /// <summary>
        /// The library data grid lists the modules holding an attribute the filter links, all of them with "all rows",
        /// and none without a filter; its import writes a row to the shown module named in it.
        /// </summary>
        [Fact]
        public void ModulesAreListedByTheFilterAndARowWritesToTheModuleItNames()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var company = new CompanyStandard(uow);
                ServiceLocator.Resolve<ICompanyStandardRepository>().SetActiveCompany(company);
                var pump = Module(uow, company, "PUMP", "Power");
                var valve = Module(uow, company, "VALVE", "Speed");
                var filter = new AttributeFilter(uow);
                filter.AttributeFilterLinks.Add(new AttributeFilterLink(uow) { Attribute = pump.Attributes.Single() });
                uow.CommitChanges();
                var list = new BusinessLayerServices().ModuleLogical;

                // The filter picks PUMP alone, true for all rows lists both modules, and no filter
                // lists none.
                Assert.Equal(new object[] { pump }, list.GetModuleLogicalDisplayBases(filter, false).Cast<object>());
                Assert.Equal(2, list.GetModuleLogicalDisplayBases(filter, true).Count);
                Assert.Equal(0, list.GetModuleLogicalDisplayBases(null, false).Count);

                var table = new DataTable();
                table.Columns.Add("Module");
                table.Columns.Add("Power");
                table.Rows.Add("PUMP", "7");
                table.Rows.Add("MOTOR", "5");
                IImportMergeGuiPresentation shown = null;
                // The callback keeps the grid and lets the import go ahead.
                ServiceLocator.Resolve<IImportService>().ImportAttributeValues(table, false, ModuleType.ModuleLogical, filter,
                    new[] { pump.GlobalId, valve.GlobalId }, c => (shown = c) != null, false);

                Assert.Equal("7", pump.Attributes.Single().ValueAsText);
                // MOTOR is not among the modules passed in, so its Module cell is marked Unknown.
                Assert.Equal(ImportValueStatus.Unknown, shown.GetCell(1, 0).Status);
            }
        }

        /// <summary>
        /// Builds a module with one text attribute valued "1". The attribute's name is written
        /// straight into AttributeBase's private fName field by reflection.
        /// </summary>
        private static ModuleLogical Module(UnitOfWork uow, CompanyStandard company, string name, string attributeName)
        {
            var module = new ModuleLogical(uow) { Name = name };
            var attribute = new AttributeText(uow) { ValueAsObject = "1" };
            typeof(AttributeBase).GetField("fName", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(attribute, attributeName);
            module.Attributes.Add(attribute);
            company.Modules.Add(module);
            return module;
        }
    }
}
