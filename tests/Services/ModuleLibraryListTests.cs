/*
 * Checks that GetSandBoxModule on a company standard returns only that standard's modules of the
 * requested ModuleType. It uses a fresh store from ReportKernel.
 */
using System.Linq;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class ModuleLibraryListTests
    {
        [Fact]
        public void AModuleScreenListsTheModulesOfItsKindThatTheStandardHolds()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var company = new CompanyStandard(uow);
                var io = new ModuleIo(uow);
                company.Modules.Add(io);
                company.Modules.Add(new Product(uow));
                // A second standard holding its own ModuleIo makes the test catch a lookup that is
                // not limited to the calling standard, since Single would then throw.
                new CompanyStandard(uow).Modules.Add(new ModuleIo(uow));

                Assert.Same(io, company.GetSandBoxModule(ModuleType.ModuleIo).Cast<object>().Single());
                Assert.Empty(company.GetSandBoxModule(ModuleType.ModuleLogical));
            }
        }
    }
}
