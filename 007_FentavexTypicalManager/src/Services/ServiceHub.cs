/*
 * Gives lazily cached access to business-layer services. Each property resolves its interface
 * through ServiceLocator.Resolve on first read and stores the result in a field. Later reads
 * return that stored object. DataService, RootDerivedProviders and DataLayerSession are forwarded
 * to ServiceLocator2, so every caller gets that class's single cached copy. Context returns
 * ApplicationContext.Instance. No locking is done, so two threads reading an unset property at
 * once can each call Resolve, and the later assignment is the one kept.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
    public sealed class ServiceHub : ContextAccessor<ServiceHub>
    {
        private IArticleRepository _articleRepository;
        private IArticleSynchronizer _articleSynchronizer;
        private IAttributeRepository _attributeRepository;
        private ILinkerService _linkerService;
        private ICompanyStandardRepository _companyStandardRepository;
        private IProjectService _projectService;
        private IPluginModuleSettingsProvider _pluginModuleSettingsProvider;
        private ICurrentUserContext _currentUserContext;
        private ITypicalVariableResolver _typicalVariableResolver;
        private IUserProfileRepository _userProfileRepository;

        private ServiceHub()
        {
        }

        /// <summary>
        /// The assignment inside ?? stores and returns the resolved object in one step. If Resolve
        /// yields null, the field stays null and the next read resolves again.
        /// </summary>
        public IArticleRepository ArticleRepository
            => _articleRepository ?? (_articleRepository = ServiceLocator.Resolve<IArticleRepository>());

        public IArticleSynchronizer ArticleSynchronizer
            => _articleSynchronizer ?? (_articleSynchronizer = ServiceLocator.Resolve<IArticleSynchronizer>());

        public IAttributeRepository AttributeRepository
        {
            get => _attributeRepository ?? (_attributeRepository = ServiceLocator.Resolve<IAttributeRepository>());
        }

        public ILinkerService LinkerService
        {
            get => _linkerService ?? (_linkerService = ServiceLocator.Resolve<ILinkerService>());
        }

        public ICompanyStandardRepository CompanyStandardRepository
        {
            get => _companyStandardRepository ?? (_companyStandardRepository = ServiceLocator.Resolve<ICompanyStandardRepository>());
        }

        public IProjectService ProjectService
        {
            get => _projectService ?? (_projectService = ServiceLocator.Resolve<IProjectService>());
        }

        public IPluginModuleSettingsProvider PluginModuleSettingsProvider
        {
            get => _pluginModuleSettingsProvider ?? (_pluginModuleSettingsProvider = ServiceLocator.Resolve<IPluginModuleSettingsProvider>());
        }

        /// <summary>
        /// Same resolve-once pattern as the other services: the first read resolves and later reads
        /// reuse the field.
        /// </summary>
        public ICurrentUserContext CurrentUserContext
            => _currentUserContext ?? (_currentUserContext = ServiceLocator.Resolve<ICurrentUserContext>());

        public ITypicalVariableResolver TypicalVariableResolver
        {
            get => _typicalVariableResolver ?? (_typicalVariableResolver = ServiceLocator.Resolve<ITypicalVariableResolver>());
        }

        public IUserProfileRepository UserProfileRepository
        {
            get => _userProfileRepository ?? (_userProfileRepository = ServiceLocator.Resolve<IUserProfileRepository>());
        }

        /// <summary>
        /// Delegates to ServiceLocator2 so that both accessors share one cached IDataService.
        /// </summary>
        /// <summary>
        /// The holder of the root-derived provider: the data service.
        /// </summary>
        public IDataService RootDerivedProviders => DataService;

        /// <summary>
        /// Nothing is cached here; every read goes to ServiceLocator2.Instance, which does the
        /// caching.
        /// </summary>
        public IDataService DataService
        {
            get => ServiceLocator2.Instance.DataService;
        }

        /// <summary>
        /// Exposes ServiceLocator2's DataLayerSession, so it is the same cached session object.
        /// </summary>
        public IDataLayerSession DataLayerSession
            => ServiceLocator2.Instance.DataLayerSession;

        /// <summary>
        /// Not stored in a field, so this always reflects whatever ApplicationContext.Instance
        /// returns at the time of the call.
        /// </summary>
        public ApplicationContext Context
        {
            get => ApplicationContext.Instance;
        }
    }
}
