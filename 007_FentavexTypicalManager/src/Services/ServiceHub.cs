using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services
{
    /// <summary>
    /// Single hub of lazily resolved services. Each getter resolves its interface once on first
    /// access and then reuses it.
    /// </summary>
    public sealed class ServiceHub : ContextAccessor<ServiceHub>
    {
        private IArticleRepository _articleService;
        private IArticleSynchronizer _reportService;
        private IAttributeRepository _templateService;
        private ILinkerService _linkerService;
        private ICompanyStandardRepository _importService;
        private IProjectService _projectService;
        private IPluginModuleSettingsProvider _moduleService;
        private ICurrentUserContext _teamService;
        private ITypicalVariableResolver _exportService;
        private IUserProfileRepository _notificationService;

        private ServiceHub()
        {
        }

        public IArticleRepository ArticleService
            => _articleService ?? (_articleService = ServiceLocator.Resolve<IArticleRepository>());

        /// <summary>
        /// The property name differs from the interface it returns, so rely on the type rather than
        /// the name.
        /// </summary>
        public IArticleSynchronizer ReportService
            => _reportService ?? (_reportService = ServiceLocator.Resolve<IArticleSynchronizer>());

        public IAttributeRepository TemplateService
        {
            get => _templateService ?? (_templateService = ServiceLocator.Resolve<IAttributeRepository>());
        }

        public ILinkerService LinkerService
        {
            get => _linkerService ?? (_linkerService = ServiceLocator.Resolve<ILinkerService>());
        }

        public ICompanyStandardRepository ImportService
        {
            get => _importService ?? (_importService = ServiceLocator.Resolve<ICompanyStandardRepository>());
        }

        public IProjectService ProjectService
        {
            get => _projectService ?? (_projectService = ServiceLocator.Resolve<IProjectService>());
        }

        public IPluginModuleSettingsProvider ModuleService
        {
            get => _moduleService ?? (_moduleService = ServiceLocator.Resolve<IPluginModuleSettingsProvider>());
        }

        public ICurrentUserContext TeamService
            => _teamService ?? (_teamService = ServiceLocator.Resolve<ICurrentUserContext>());

        public ITypicalVariableResolver ExportService
        {
            get => _exportService ?? (_exportService = ServiceLocator.Resolve<ITypicalVariableResolver>());
        }

        public IUserProfileRepository NotificationService
        {
            get => _notificationService ?? (_notificationService = ServiceLocator.Resolve<IUserProfileRepository>());
        }

        /// <summary>
        /// Delegates to ServiceLocator2 so that both accessors share one cached IDataService.
        /// </summary>
        /// <summary>
        /// The holder of the root-derived provider: the data service.
        /// </summary>
        public IDataService RootDerivedProviders => DataService;

        public IDataService DataService
        {
            get => ServiceLocator2.Instance.DataService;
        }

        /// <summary>
        /// Exposes ServiceLocator2's ConfigurationService, so it is the same cached session object.
        /// </summary>
        public IDataLayerSession ProjectSettings
            => ServiceLocator2.Instance.ConfigurationService;

        public ApplicationContext Context
        {
            get => ApplicationContext.Instance;
        }
    }
}
