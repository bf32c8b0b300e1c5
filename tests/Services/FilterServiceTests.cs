/*
 * Checks the filter items the filter service builds for a count attribute. A standard with one
 * document module and one electrical module is committed and made active. The Name field of a
 * ModuleDocument count must then offer only the document module's name.
 */
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.BusinessLayer.DataTransferObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Services;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class FilterServiceTests
    {
        /// <summary>
        /// A count's filter editor offers the fields of the modules it counts, with the values the active standard's modules of that kind hold.
        /// </summary>
        [Fact]
        public void ACountsFilterOffersTheValuesOfTheModulesOfItsKind()
        {
            var data = ServiceStore.Open();
            var standard = new CompanyStandard(data.UnitOfWork) { Name = "CS" };
            standard.Modules.Add(new ModuleDocument(data.UnitOfWork) { Name = "Drawings" });
            standard.Modules.Add(new ModuleElectrical(data.UnitOfWork) { Name = "Wiring" });
            data.UnitOfWork.CommitChanges();
            ServiceLocator.Resolve<ICompanyStandardRepository>().SetActiveCompany(standard);
            // The module kind comes from the subtype's CountType; with ModuleDocument, the
            // electrical module "Wiring" is not among the offered values.
            var count = new AttributeDefinitionCountTypeDto { SubtypeDto = new AttributeDefinitionSubtypeDto { CountType = AttributeCountMainType.ModuleDocument } };

            var items = ServiceLocator.Resolve<IFilterService>().GetFilterItems(count).ToList();

            Assert.Equal(new[] { "Drawings" }, items.Single(p => p.FieldName == "Name").FilterValues.Select(v => v.Caption));
        }
    }
}
