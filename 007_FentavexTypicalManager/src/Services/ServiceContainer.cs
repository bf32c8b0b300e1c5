/*
 * Gives code one place to reach shared services. The properties backed by fields resolve their
 * service through ServiceLocator on first read, store it with ??= and return the stored instance
 * after that. If the locator returns null, the next read simply asks again. DataService,
 * DataAccess and DataContext are never stored and read the current ContextAccessor value on every
 * access, so they follow whatever context is active. TeamWork and TeamActivityNotifier likewise
 * return the SharedProjectCache instance for their type pair on each read.
 */
using Fentavex.TypicalManager.Interface.BusinessLayer;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service;

namespace Fentavex.TypicalManager.Services;

public class ServiceContainer {
    /// <summary>
    /// Each field starts null and is filled by its property on first use; nothing here clears it,
    /// so a resolved service stays for the container's lifetime.
    /// </summary>
    private IArticleRepository _articleRepository;
    private IArticleSynchronizer _articleSynchronizer;
    private IAttributeGroupRepository _attributeGroupRepository;
    private IAttributeRepository _attributeRepository;
    private ILinkerService _linkerService;
    private ICompanyStandardRepository _companyStandardRepository;
    private IProjectService _projectService;
    private IPluginModuleSettingsProvider _pluginModuleSettingsProvider;
    private ICurrentUserContext _currentUserContext;
    private ILanguageService _languageService;
    private IUserSettingsStore _userSettingsStore;
    private ITypicalVariableResolver _typicalVariableResolver;
    private ICommitChangesRegisterService _commitChangesRegisterService;

    // public - service properties

    #region Public - Properties - Accessor

    public IArticleRepository ArticleRepository
        => _articleRepository ??= ServiceLocator.Get<IArticleRepository>();

    public IArticleSynchronizer ArticleSynchronizer
        => _articleSynchronizer ??= ServiceLocator.Get<IArticleSynchronizer>();

    public IAttributeGroupRepository AttributeGroupRepository
        => _attributeGroupRepository ??= ServiceLocator.Get<IAttributeGroupRepository>();

    public IAttributeRepository AttributeRepository
        => _attributeRepository ??= ServiceLocator.Get<IAttributeRepository>();

    public ILinkerService Linker
        => _linkerService ??= ServiceLocator.Get<ILinkerService>();

    public ICompanyStandardRepository CompanyStandardRepository
        => _companyStandardRepository ??= ServiceLocator.Get<ICompanyStandardRepository>();

    public IProjectService Projects
        => _projectService ??= ServiceLocator.Get<IProjectService>();

    public IPluginModuleSettingsProvider PluginModuleSettingsProvider
        => _pluginModuleSettingsProvider ??= ServiceLocator.Get<IPluginModuleSettingsProvider>();

    public ICurrentUserContext CurrentUserContext
        => _currentUserContext ??= ServiceLocator.Get<ICurrentUserContext>();

    public ILanguageService LanguageService
        => _languageService ??= ServiceLocator.Get<ILanguageService>();

    public IUserSettingsStore UserSettingsStore
        => _userSettingsStore ??= ServiceLocator.Get<IUserSettingsStore>();

    public ITypicalVariableResolver TypicalVariableResolver
        => _typicalVariableResolver ??= ServiceLocator.Get<ITypicalVariableResolver>();

    /// <summary>
    /// Same lazy pattern as the expression-bodied properties above, written with a block getter.
    /// </summary>
    public ICommitChangesRegisterService CommitChangesRegister {
        get {
            return _commitChangesRegisterService ??= ServiceLocator.Get<ICommitChangesRegisterService>();
        }
    }

    #endregion

    //////////////// INTERNAL

    public IDataService DataService {
        // Taken from the current ServiceLocator2 context on every read instead of being cached,
        // unlike the services above.
        get {
            return ContextAccessor<ServiceLocator2>.Current.DataService;
        }
    }

    /// <summary>
    /// Returns the current context's DataLayerSession.
    /// </summary>
    public IDataLayerSession DataAccess {
        // Not stored either, so two reads under different contexts can return different sessions.
        get {
            return ContextAccessor<ServiceLocator2>.Current.DataLayerSession;
        }
    }

    public ApplicationContext DataContext {
        get {
            return ContextAccessor<ApplicationContext>.Current;
        }
    }

    /// <summary>
    /// The same shared TeamWorkState instance that TeamWorkGuiService forwards all its calls to.
    /// </summary>
    internal ITeamCalculationController TeamWork {
        get {
            return SharedProjectCache<TeamWorkState, ITeamCalculationController>.Instance;
        }
    }

    /// <summary>
    /// Uses TeamWorkMenuManager as the first type argument, so it resolves through a different
    /// SharedProjectCache type than TeamWork.
    /// </summary>
    internal ITeamActivityNotifier TeamActivityNotifier {
        get {
            return SharedProjectCache<TeamWorkMenuManager, ITeamActivityNotifier>.Instance;
        }
    }
}
