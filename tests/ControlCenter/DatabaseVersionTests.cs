/*
 * Checks how the database service classifies a database version against the upgrade chain, and
 * what one step of that chain does to a company standard. The static constructor loads the control
 * center business module into the dependency container once, before any test runs. The version
 * cases cover four outcomes. The current version is up to date, versions on the chain can be
 * updated, an older one only to a given version, and versions off the chain or newer cannot be
 * updated. The last test builds a standard with one product and calls the 4.2 step's
 * company-standard method on it directly.
 */
using System;
using System.Linq;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Factory;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Updater;
using Fentavex.TypicalManager.ControlCenter.BusinessLayer.Utils;
using Fentavex.TypicalManager.Utils.IoC;
using TypicalManager.UnitTesting.Services;
using Xunit;

namespace TypicalManager.UnitTesting.ControlCenter
{
    /// <summary>
    /// The version check before an update: which database versions the upgrade chain takes, and the code steps of the chain.
    /// </summary>
    public class DatabaseVersionTests
    {
        static DatabaseVersionTests() => DependencyContainer.Instance.LoadSingleModule(new DependencyModuleControlCenterBusiness());

        [Theory]
        [InlineData("5.1.2402.1", DatabaseVersionStatus.Up_To_Date)]
        [InlineData("3.6.0.8", DatabaseVersionStatus.Update_Available)]
        [InlineData("5.0.2314.0", DatabaseVersionStatus.Update_Available)]
        [InlineData("3.0.0.0", DatabaseVersionStatus.Update_To_Version)]
        [InlineData("5.0.2314.7", DatabaseVersionStatus.Cannot_Be_Updated)]
        [InlineData("9.0.0.0", DatabaseVersionStatus.Cannot_Be_Updated)]
        public void DatabaseVersionDecidesWhetherItCanBeUpdated(string version, DatabaseVersionStatus expected)
        {
            Assert.Equal(expected, new DatabaseService().GetTMVersionStatus(new Version(version)));
        }

        [Fact]
        public void TheChainStartsAtTheOldestSupportedVersion()
        {
            Assert.Equal(new Version(3, 6, 0, 8), new DatabaseService().GetLowestUpdateableVersion());
        }

        [Fact]
        public void TheStepTo420GivesAProductsLookUpAttributeWithoutAllowedValuesTheItemsOfItsList()
        {
            var uow = ServiceStore.Open().UnitOfWork;
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleControlCenterBusiness());
            var standard = new CompanyStandard(uow) { Name = "Plant standard" };
            // The list has two text items. The step is expected to turn each one into an allowed
            // value of the look-up attribute that uses this list.
            var list = new AttributeLookUpItemListText(uow);
            list.TextAttributeLookUpItemValues.Add(new AttributeLookUpItemValueText(uow));
            list.TextAttributeLookUpItemValues.Add(new AttributeLookUpItemValueText(uow));
            var product = new Product(uow) { Id = "PUMP" };
            // The attribute starts with no allowed values, which is the case the step fills in.
            var size = new AttributeLookUp(uow) { LookUpList = list };
            product.Attributes.Add(size);
            standard.LibraryProducts.Add(new LibraryProduct(uow) { ProductDefinition = product });

            // Single fails unless exactly one available update ends at 4.2.0.0. That step must
            // also carry exactly one company-standard method, which is invoked with the standard
            // as its only argument.
            var step = new DatabaseUpdater().AvailableTmUpdates.Single(u => u.ToVersion == new Version(4, 2, 0, 0));
            step.UpdateCompanyStandardMethods.Single()(standard);

            // Assert.Equal on two sequences compares them item by item, so the allowed values must
            // point at the list items in the same order.
            Assert.Equal(list.ListItems, size.AllowedLookUpValues.Select(a => a.LookUpListItem));
        }
    }
}
