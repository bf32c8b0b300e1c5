/*
 * Ninject module mapping each service interface the API resolves to its concrete class. Every
 * binding without a scope gives a new instance per resolve. Only the help and support bindings are
 * singletons.
 */
using Fentavex.TypicalManager.BusinessLayer.Generators;
using Fentavex.TypicalManager.BusinessLayer.Interfaces.Generators;
using Fentavex.TypicalManager.BusinessLayer.Interfaces.Services;
using Fentavex.TypicalManager.BusinessLayer.Services;
using Fentavex.TypicalManager.BusinessLayer.Services.ImportService;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Utils.Controller;
using Fentavex.TypicalManager.Utils.Interfaces;
using Ninject.Modules;

namespace Fentavex.TypicalManager.Api
{
    /// <summary>
    /// The services that the API resolves and that no other module binds.
    /// </summary>
    public class DependencyModuleApi : NinjectModule
    {
        public override void Load()
        {
            Bind<IXpoCollectionService>().To<XpoCollectionService>();
            Bind<IUserPermissionService>().To<UserPermissionService>();
            Bind<IAnalyticsLicenseContext>().To<AnalyticsLicenseContext>();
            // Resolves against the enclosing Fentavex.TypicalManager namespace, so this is
            // Container.ImportService with pause and cancel, not a type from the imported
            // ImportService namespace.
            Bind<IImportService>().To<Container.ImportService>();
            Bind<IElectricalGeneratorAutoCad>().To<ElectricalGeneratorAutoCad>();
            Bind<IGeneralApplicationService>().To<GeneralApplicationService>();
            Bind<ICompanyStandardService>().To<CompanyStandardService>();
            Bind<IUserSettingService>().To<UserSettingService>();
            // Ninject keeps a singleton per binding, so IHelpController and ISupportService each
            // get their own HelpController instance, not one shared object.
            Bind<IHelpController>().To<HelpController>().InSingletonScope();
            Bind<ISupportService>().To<HelpController>().InSingletonScope();
        }
    }
}
