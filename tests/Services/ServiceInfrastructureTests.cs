/*
 * Checks the service wiring set up by the API dependency container: what the locator resolves, how
 * the data service creates and opens a database for a login, and how the licence manager answers a
 * key it does not accept. The constructor calls SetupApiDependencies before each fact. The
 * database fact uses a Login stub with a GUID-named database, so each run creates a new store.
 */
using System;
using DevExpress.Data.Filtering;
using DevExpress.Xpo;
using DevExpress.Xpo.DB;
using Fentavex.TypicalManager;
using Fentavex.TypicalManager.Api;
using Fentavex.TypicalManager.BusinessLayer.BusinessObjects;
using Fentavex.TypicalManager.DataLayer.Support;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;
using Fentavex.TypicalManager.Interface.BusinessLayer.BusinessObject;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Interface.DataLayer;
using Fentavex.TypicalManager.Interface.DataLayerXpo;
using Fentavex.TypicalManager.Interface.Enum;
using Fentavex.TypicalManager.Services;
using Ninject;
using Xunit;

namespace TypicalManager.UnitTesting.Services
{
    public class ServiceInfrastructureTests
    {
        /// <summary>
        /// Stub login with Windows authentication, no SQL credentials, key KEY-1 and user anna;
        /// DatabaseName gets a new GUID suffix for each instance.
        /// </summary>
        private sealed class Login : IDatabaseConnectionLogin
        {
            public bool IsAuthenticationModeWindows => true;
            public string ServerName => "(local)";
            public string DatabaseName { get; } = "P3" + Guid.NewGuid();
            public string UserName => "anna";
            public string SqlUserName => null;
            public string UserPassword => null;
            public string SqlUserPassword => null;
            public bool IsIndirectLogin => false;
            public string LicenseKey => "KEY-1";
            public DateTime LoginTime => DateTime.Now;
            public LoginResult LoginResult => default;
        }

        public ServiceInfrastructureTests()
        {
            ApiDependencyContainer.Instance.SetupApiDependencies();
        }

        [Fact]
        public void KernelResolvesTheServices()
        {
            Assert.NotNull(ServiceLocator.Resolve<IDataConnectService>());
            Assert.IsType<XpoDataService>(ServiceLocator.Resolve<IDataService>());
            Assert.NotNull(ServiceLocator.Resolve<IUserService>());
            Assert.NotNull(ServiceLocator.Get<IDatEngineeringReaderService>());
            // The locator and the application host resolver must hand out the same
            // IXpoConnectorService instance.
            Assert.Same(ServiceLocator.Resolve<IXpoConnectorService>(), global::App.ApplicationHost.Resolver(typeof(IXpoConnectorService)));
            foreach (var service in new[] { typeof(IModuleIoProvider), typeof(ITemplateProvider), typeof(IDocumentTypeLocationProvider),
                typeof(ITemplateTypeManager<ITemplateTypeLogical>), typeof(ITemplateTypeManager<ITemplateTypeScada>),
                typeof(ITemplateTypeElectricalService), typeof(ITemplateTypeLogicalService), typeof(ITemplateTypeScadaService), typeof(ITemplateTypeDocumentService),
                typeof(IIoChannelEditor), typeof(IProductStructureQuery), typeof(ISessionDataAccess), typeof(ITypicalElectricalService) })
                Assert.IsAssignableFrom(service, ServiceLocator.Singleton.Get(service));
        }

        [Fact]
        public void TrySetDatabaseConnectionOpensTheStoreOfTheLoginAndFindsItsUser()
        {
            var login = new Login();
            var dataService = ServiceLocator.Resolve<IDataService>();
            dataService.CreateDatabase(login);
            // CreateDatabase must leave this login on the shared SqlConnectionBuilder instance.
            Assert.Same(login, SqlConnectionBuilder.Instance.Login);
            // The first call, on a store with no user named anna, returns non-null; once that user
            // is committed, the same call returns null and the connection is open.
            Assert.NotNull(dataService.TrySetDatabaseConnection(login));
            using (var unitOfWork = dataService.CreateUnitOfWork())
            {
                new User(unitOfWork) { UserName = login.UserName, Name = "Anna", Enabled = true };
                unitOfWork.CommitChanges();
            }

            Assert.Null(dataService.TrySetDatabaseConnection(login));
            Assert.True(dataService.IsConnectionOpen());
            using (var unitOfWork = dataService.CreateUnitOfWork())
                Assert.Equal("Anna", unitOfWork.FindObject<User>(CriteriaOperator.Parse("UserName = ?", login.UserName)).Name);
        }

        [Fact]
        public void TheLicenceManagerRefusesALogin()
        {
            var licenseManager = ServiceLocator.Resolve<ITMLicenseManager>();

            // Login still hands back an object for KEY-1, yet validation is critical, a licence
            // exception is flagged and no company name is known.
            Assert.NotNull(licenseManager.Login("KEY-1", ModulePermission.Electrical));
            Assert.True(licenseManager.ValidateLicense().IsCritical);
            Assert.True(licenseManager.HasLicenseException);
            Assert.Null(licenseManager.LicenseInfo.CompanyName);
        }

        [Fact]
        public void TheLicenceManagerRefusesAnOfflineActivation()
        {
            var licenseManager = ServiceLocator.Resolve<ITMLicenseManager>();

            // Every offline step fails for this key; reading the licence file returns false but
            // still fills the out message.
            Assert.False(licenseManager.CreateOfflineLicenceActivationFile("KEY-1", "ls_activation.req"));
            Assert.False(licenseManager.ReadOfflineLicenseFile("licence.lic", out var message));
            Assert.NotNull(message);
            Assert.False(licenseManager.AnyActiveLicense());
            Assert.False(licenseManager.CreateOfflineLicenceDeactivationFile("ls_deactivation.req"));
        }
    }
}
