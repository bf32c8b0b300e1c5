using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    /// <summary>
    /// The module lists of the library screens: the active company standard's modules of the one kind, not another
    /// standard's nor another kind's.
    /// </summary>
    public class ModuleProviderTests
    {
        [Fact]
        public void TheListHoldsTheActiveStandardsModulesOfItsKind()
        {
            var data = ServiceStore.Open();
            var standard = new CompanyStandard(data.UnitOfWork) { Name = "CS" };
            standard.Modules.Add(new ModuleDocument(data.UnitOfWork) { Name = "Drawings" });
            standard.Modules.Add(new ModuleElectrical(data.UnitOfWork) { Name = "Wiring" });
            new CompanyStandard(data.UnitOfWork).Modules.Add(new ModuleDocument(data.UnitOfWork) { Name = "Other" });
            data.UnitOfWork.CommitChanges();
            ServiceLocator.Resolve<ICompanyStandardRepository>().SetActiveCompany(standard);

            var modules = ServiceLocator.Resolve<IModuleProvider<IModuleDocument>>().GetModules(data.CurrentSession, true);

            Assert.Equal(new[] { "Drawings" }, modules.Select(m => m.Name));
        }
    }
}
