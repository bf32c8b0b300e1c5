/*
 * Checks which electrical typicals the library repository shows. The active company standard is
 * set and only the Electrical module is granted. A (enabled) and B (template) qualify, C falls out
 * because its plug-in needs ElectricalPlant, and D falls out because it belongs to another
 * standard.
 */
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class TypicalElectricalRepositoryTests
    {
        [Fact]
        public void TheLibraryShowsTheActiveStandardsTypicalsOfTheUsersModulesEnabledOrTemplatesWhereAsked()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var company = new CompanyStandard(uow);
                ServiceLocator.Resolve<ICompanyStandardRepository>().SetActiveCompany(company);
                ServiceLocator.Resolve<ICurrentUserContext>().GrantModulePermission(ModulePermission.Electrical);
                var held = new PluginModuleSetting(uow) { Name = "AutoCAD", ModulePermission = ModulePermission.Electrical };
                var notHeld = new PluginModuleSetting(uow) { Name = "Other", ModulePermission = ModulePermission.ElectricalPlant };
                var enabled = new TypicalElectrical(uow) { Name = "A", Enabled = true, CompanyStandard = company, PluginModuleSetting = held };
                var template = new TypicalElectrical(uow) { Name = "B", IsTemplate = true, CompanyStandard = company, PluginModuleSetting = held };
                new TypicalElectrical(uow) { Name = "C", Enabled = true, CompanyStandard = company, PluginModuleSetting = notHeld };
                new TypicalElectrical(uow) { Name = "D", Enabled = true, CompanyStandard = new CompanyStandard(uow), PluginModuleSetting = held };
                var repository = ServiceLocator.Resolve<ITypicalElectricalRepository>();

                // The flag narrows the result to enabled typicals: B is a template and not
                // enabled, so true leaves only A.
                Assert.Equal(new[] { "A", "B" }, repository.GetByUserRight(false).Select(t => t.Name).OrderBy(n => n));
                Assert.Same(enabled, repository.GetByUserRight(true).Single());
                Assert.Same(template, repository.GetOnlyTemplatesByUserRight(false).Single());
                // Asking for templates with true yields nothing, because the only template, B, is
                // not enabled.
                Assert.Empty(repository.GetOnlyTemplatesByUserRight(true));
            }
        }
    }
}
