/*
 * Makes two product names under an active standard with two languages, initialises them through
 * the library product service and lets one hardware product use one of them. The test expects one
 * translated text per standard language and both names in the query. IsUsed should count one used
 * name, with usedValues keyed by the language value.
 */
using System.Collections.Generic;
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Services;
using TypicalManager.UnitTesting.Reports;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class ProductNameTests
    {
        [Fact]
        public void ANewProductNameGetsATextPerLanguageAndCountsAsUsedOnlyWhileAProductHoldsIt()
        {
            ReportKernel.Start();
            using (var uow = ReportKernel.NewStore())
            {
                var companyStandard = new CompanyStandard(uow);
                companyStandard.Languages.Add(new Language(uow) { Name = "English" });
                companyStandard.Languages.Add(new Language(uow) { Name = "German" });
                ServiceLocator.Resolve<ICompanyStandardRepository>().SetActiveCompany(companyStandard);
                var service = ServiceLocator.Resolve<ILibraryProductService>();
                var motor = new ProductName(uow) { LanguageValue = "Motor" };
                var pump = new ProductName(uow) { LanguageValue = "Pump" };

                // InitializeNew is expected to create texts for the active standard's languages,
                // so SetActiveCompany has to come first.
                service.InitializeNew(motor);
                service.InitializeNew(pump);
                // Only motor is referenced, so IsUsed should count 1 and report Motor once.
                new HardwareProduct(uow) { ProductName = motor };
                uow.CommitChanges();

                Assert.Equal(new[] { "English", "German" }, motor.TextTranslatedValues.Select(t => t.Language.Name).OrderBy(n => n));
                Assert.Equal(2, service.GetProductNamesQuery().Count);
                Assert.Equal(1, service.IsUsed(new[] { motor, pump }, out Dictionary<string, int> usedValues));
                Assert.Equal(1, usedValues["Motor"]);
            }
        }
    }
}
