/*
 * Registers the bindings that data access and the user session rely on, several of them as shared
 * singletons.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;
using Fentavex.TypicalManager.Services;

namespace Fentavex.TypicalManager.BusinessLayer
{
    public partial class DependencyModuleBusiness
    {
        // The data chain: the data service, the session's user and commit log, and the repositories
        // whose implementations stand under other names.
        partial void LoadDataChain()
        {
            Bind<IDataService>().To<XpoDataService>().InSingletonScope();
            Bind<IVersionedModule>().To<VersionInfo>().InSingletonScope();
            Bind<ICommitChangesRegisterService>().To<CommitChangesRegistrar>().InSingletonScope();
            // One binding serves four interfaces in singleton scope, so all of them resolve to the
            // same CurrentUserContext instance.
            Bind<ICurrentUserContext, IUserService, IAssemblyHandlerController, Interface.BusinessLayer.Service.ISecurityService>().To<CurrentUserContext>().InSingletonScope();
            Bind<IProjectService>().To<ProjectService2>();
            Bind<IAttributeLookUpItemRepository>().To<TagCodeTextProvider>();
            Bind<ILanguageService, IContextLanguage>().To<LanguageContext>();
            // LoadRepositories is a partial method, so if no part implements it, the compiler
            // drops the call.
            LoadRepositories();
            Bind<IUserSettingsStore>().To<UserSettingsService>();
            // These are two separate bindings without a scope, so each request for either
            // interface builds its own AdministratorRoleProvider.
            Bind<IUserProfileRepository>().To<AdministratorRoleProvider>();
            Bind<IUserProfileService>().To<AdministratorRoleProvider>();
            Bind<IPluginModuleSettingsProvider, IPluginModuleSettingService>().To<ModulePermissionProvider>();
            Bind<ITypicalVariableResolver>().To<TypicalSelectionState>();

            // Team work
            Bind<IGuiTeamWorkService>().To<TeamWorkGuiService>().InSingletonScope();
            // TeamWorkAgent is not a singleton here, so each request gets a new instance.
            Bind<ISelectableInstanceChecker>().To<TeamWorkAgent>();
        }

        partial void LoadRepositories();
    }
}
