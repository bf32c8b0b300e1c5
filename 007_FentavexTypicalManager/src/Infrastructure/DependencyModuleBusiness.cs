/*
 * Registers the business layer's services with Ninject when the kernel loads this module. The
 * license bindings come first, then linking, import and analytics, then the two partial hooks. The
 * license manager, license gateway, linker and analytics manager are singletons, so every resolver
 * shares one instance; the other bindings yield a new instance per resolution.
 */
using Fentavex.TypicalManager.BusinessLayer.ImportExport;
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Licensing;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;
using Ninject.Modules;

namespace Fentavex.TypicalManager.BusinessLayer
{
    /// <summary>
    /// The business layer's services, each under the interface its callers resolve.
    /// </summary>
    public partial class DependencyModuleBusiness : NinjectModule
    {
        public override void Load()
        {
            // One singleton answers both ITMLicenseManager and ITmLicense, so code resolving
            // either interface gets the same license manager object.
            Bind<ITMLicenseManager, ITmLicense>().To<TmLicenseManager>().InSingletonScope();
            Bind<ILicenseGateway>().To<LicenseGateway>().InSingletonScope();
            Bind<ILicenseManager2>().To<DeviceLicenseManager>();
            Bind<ILicenseManagerFactory>().To<LicenseAdapter>();
            Bind<IDataConnectService>().To<DataConnectService>();

            // Linking
            Bind<ILinkerService>().To<LinkerService>().InSingletonScope();

            // Import and Excel
            Bind<IImportService>().To<ImportService>();

            // Usage events
            Bind<IAnalyticsManager>().To<AnalyticsManager>().InSingletonScope();

            // These run after the bindings above. A partial method with no implementing
            // declaration is removed together with its calls, so each hook does something only
            // where another part of the class gives it a body.
            LoadDataChain();
            LoadServices();
        }

        partial void LoadDataChain();

        partial void LoadServices();
    }
}
