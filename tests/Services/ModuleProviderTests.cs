/*
 * Tests the module provider and the I/O type provider, both resolved through ServiceLocator over a
 * store from ServiceStore.Open. Each test builds standards and modules in the unit of work and
 * marks one standard active through the company standard repository. It then reads lists back from
 * the providers. The active standard is shared state, so it is set before any provider call that
 * depends on it.
 */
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
            // This document module sits on a second standard, so the result must leave it out, as
            // well as the electrical module of the other kind.
            new CompanyStandard(data.UnitOfWork).Modules.Add(new ModuleDocument(data.UnitOfWork) { Name = "Other" });
            // The commit persists the objects before GetModules queries them through
            // data.CurrentSession.
            data.UnitOfWork.CommitChanges();
            ServiceLocator.Resolve<ICompanyStandardRepository>().SetActiveCompany(standard);

            var modules = ServiceLocator.Resolve<IModuleProvider<IModuleDocument>>().GetModules(data.CurrentSession, true);

            Assert.Equal(new[] { "Drawings" }, modules.Select(m => m.Name));
        }

        /// <summary>
        /// The I/O type screen: added types join the active standard and are listed for it; a copy takes the values.
        /// </summary>
        [Fact]
        public void AddedIoTypesJoinTheActiveStandardAndACopyTakesTheirValues()
        {
            var data = ServiceStore.Open();
            var standard = new CompanyStandard(data.UnitOfWork) { Name = "CS" };
            ServiceLocator.Resolve<ICompanyStandardRepository>().SetActiveCompany(standard);
            var service = ServiceLocator.Resolve<IModuleIoProvider>();
            var ioType = new IoType(data.UnitOfWork) { Name = "DI", Description = "Digital in", Enabled = true };
            var signal = new IoSignalType(data.UnitOfWork) { Name = "24V" };
            // This I/O type is never passed to AddIoType, so it must not appear in the list for
            // the standard.
            new IoType(data.UnitOfWork) { Name = "Other" };

            service.AddIoType(ioType);
            service.AddIoSignalType(signal);
            data.UnitOfWork.CommitChanges();
            Assert.Equal(new[] { ioType }, service.GetIoTypesForStandard(data.CurrentSession, standard, false));
            Assert.Equal(new[] { signal }, service.GetSignalTypes(data.CurrentSession, standard));
            // Copy is expected to carry CompanyStandard over, so the copy is linked to the same
            // standard that AddIoType gave the original.
            var copy = (IoType)ioType.Copy();
            Assert.Equal(("DI", "Digital in", true, standard), (copy.Name, copy.Description, copy.Enabled, copy.CompanyStandard));
            Assert.Equal("24V", ((IoSignalType)signal.Copy()).Name);
        }
    }
}
