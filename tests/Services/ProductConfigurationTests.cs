/*
 * Exercises product configuration and library product locking against local SQL Server databases
 * made per run. The configuration test builds a standard, a product with an electrical module and
 * a library product. It gets a ProductConfigurator from the Ninject kernel and drives it through
 * update, save, apply, setting and reset. The locking tests go through Connect, which creates and
 * connects a database. They switch ApplicationContext.Instance.LoggedIn.Id between a created user
 * and a random id to act as two users.
 */
using System;
using System.Linq;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Api;
using Fentavex.TypicalManager.BusinessLayer;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.Interface.BusinessLayer.Basic;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Enum;
using Fentavex.TypicalManager.Interface.BusinessLayer.ProductConfiguration;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Services;
using Fentavex.TypicalManager.Utils.IoC;
using Ninject;
using Ninject.Parameters;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class ProductConfigurationTests
    {
        /// <summary>
        /// xUnit creates a new class instance for every test, and the GUID makes each instance's
        /// database name distinct, so every test gets its own schema.
        /// </summary>
        private readonly IDataLayer fLayer = XpoDefault.GetDataLayer(MSSqlConnectionProvider.GetConnectionString("(local)", "P4dConf" + Guid.NewGuid()), AutoCreateOption.DatabaseAndSchema);

        public ProductConfigurationTests()
        {
            // This runs before every test, since each one resolves services through
            // ServiceLocator; the business dependency module is loaded on top of the base setup.
            DependencyContainer.Instance.SetupDependencies(false, true);
            DependencyContainer.Instance.LoadSingleModule(new DependencyModuleBusiness());
        }

        /// <summary>
        /// As the control center's variant step makes it: the configurator for a unit of work and a company standard.
        /// </summary>
        [Fact]
        public void AVariantAttributeConfiguresAProductModuleAndResettingTakesItOut()
        {
            using (var uow = new UnitOfWork(fLayer))
            {
                var standard = new CompanyStandard(uow) { Name = "Plant standard" };
                var product = new Product(uow) { Id = "PUMP" };
                var motor = new ModuleElectrical(uow);
                product.ModuleElectricals.Add(motor);
                var library = new LibraryProduct(uow) { ProductDefinition = product };
                standard.LibraryProducts.Add(library);
                var dataService = ServiceLocator.Resolve<IDataService>();

                // Ninject matches each ConstructorArgument by parameter name, so these three names
                // must match the configurator's constructor parameters. The cast expects the
                // binding to yield a ProductConfigurator.
                using (var configurator = (ProductConfigurator)ServiceLocator.Singleton.Get<IProductConfigurationService>(new ConstructorArgument("session", uow),
                    new ConstructorArgument("companyStandard", standard), new ConstructorArgument("dataService", dataService)))
                {
                    // The attribute's name setter writes through a hidden member name; the stored field is set directly.
                    var heated = new AttributeSelect(uow) { CompanyStandard = standard };
                    heated.ClassInfo.GetMember("fName").SetValue(heated, "Heated");
                    configurator.UpdateLibraryProductConfiguration(library, new[] { heated });
                    // Save runs before library.ProductConfiguration is read, and the test expects
                    // the configuration to be set by then.
                    configurator.Save();
                    var configuration = library.ProductConfiguration;
                    var none = new IProductConfigurationAttributeBase[0];

                    // The configuration's element and value collections are reached through hidden member names, so the test
                    // configures the module by a composition without attribute values and by a setting.
                    ServiceLocator.Resolve<IProductConfigurationService2>().ApplyConfigurationAttributes(configuration, motor, none);
                    configurator.SetSettingType(configuration, motor, ProductConfigurationSettingType.TypicalsDefaultOff);

                    // The selected attribute is expected to appear on the product as a derived
                    // attribute carrying the AttributeSelect's name.
                    Assert.Equal("Heated", product.Attributes.Single().Name);
                    Assert.True(product.Attributes.Single().IsDerived);
                    Assert.Contains(motor.GlobalId, configurator.GetCompositions(configuration, motor).Single().ProductItems);
                    Assert.Equal(ProductConfigurationSettingType.TypicalsDefaultOff, configurator.GetSettingTypes(configuration, motor).Single());
                    Assert.Contains(motor, configurator.GetProductEntities(product));

                    // Resetting with no attribute values is expected to remove the setting type
                    // that SetSettingType added for the module.
                    configurator.ResetConfiguration(configuration, motor, none);
                    Assert.Empty(configurator.GetSettingTypes(configuration, motor));
                }
            }
        }

        [Fact]
        public void AConfigurationOpenedByOneUserIsShownInUseToAnotherUntilItIsGivenBack()
        {
            // LoggedIn is shared process state; its Id is rewritten below to switch which user the
            // two managers act for.
            var loggedIn = ApplicationContext.Instance.LoggedIn;
            using (var uow = Connect().CreateUnitOfWork())
            {
                var anna = new User(uow) { UserName = "anna", Enabled = true };
                var library = new LibraryProduct(uow);
                uow.CommitChanges();
                var first = ServiceLocator.Resolve<ILibraryProductManager>();
                var second = ServiceLocator.Resolve<ILibraryProductManager>();
                loggedIn.Id = anna.GlobalId;
                first.Attach(library);

                // A random id plays a different user. For that user, second reports the product as
                // held by the created user, and Validate returns a message.
                loggedIn.Id = Guid.NewGuid();
                Assert.Equal("anna", second.GetProductKey(library));
                Assert.NotNull(second.Validate(library));

                loggedIn.Id = anna.GlobalId;
                // For the holding user, GetProductKey is expected to be empty. Refresh on the
                // first manager then gives the lock back, after which Validate for another user
                // returns null.
                Assert.Empty(first.GetProductKey(library));
                first.Refresh();
                loggedIn.Id = Guid.NewGuid();
                Assert.Null(second.Validate(library));
            }
        }

        [Fact]
        public void DeletingLibraryProductsKeepsThoseAnotherUserHasLocked()
        {
            var loggedIn = ApplicationContext.Instance.LoggedIn;
            using (var uow = Connect().CreateUnitOfWork())
            {
                var anna = new User(uow) { UserName = "anna", Enabled = true };
                var locked = new LibraryProduct(uow);
                var free = new LibraryProduct(uow);
                uow.CommitChanges();
                loggedIn.Id = anna.GlobalId;
                ServiceLocator.Resolve<ILibraryProductManager>().Attach(locked);

                loggedIn.Id = Guid.NewGuid();
                // Expected: only the product attached by the other user comes back as not deleted,
                // and only the free one ends up marked deleted.
                var notDeleted = ServiceLocator.Resolve<IDeleteEntityService>().DeleteProductAndProductDefinition(new System.Collections.Generic.List<ILibraryProduct> { locked, free });
                Assert.Equal(new ILibraryProduct[] { locked }, notDeleted);
                Assert.True(free.IsDeleted);
                Assert.False(locked.IsDeleted);
            }
        }

        /// <summary>
        /// Sets up API dependencies, creates the database named by a fresh Login and connects the
        /// data service to it. Callers open units of work from the returned service.
        /// </summary>
        private static IDataService Connect()
        {
            ApiDependencyContainer.Instance.SetupApiDependencies();
            var login = new Login();
            var dataService = ServiceLocator.Resolve<IDataService>();
            dataService.CreateDatabase(login);
            dataService.TrySetDatabaseConnection(login);
            return dataService;
        }

        /// <summary>
        /// Uses Windows authentication against the local server, so the SQL credential members are
        /// null. DatabaseName is fixed per instance, so both calls in Connect hit the same new
        /// database.
        /// </summary>
        private sealed class Login : IDatabaseConnectionLogin
        {
            public bool IsAuthenticationModeWindows => true;
            public string ServerName => "(local)";
            public string DatabaseName { get; } = "P4dLock" + Guid.NewGuid();
            public string UserName => "anna";
            public string SqlUserName => null;
            public string UserPassword => null;
            public string SqlUserPassword => null;
            public bool IsIndirectLogin => false;
            public string LicenseKey => "KEY-1";
            public DateTime LoginTime => DateTime.Now;
            public LoginResult LoginResult => default;
        }
    }
}
