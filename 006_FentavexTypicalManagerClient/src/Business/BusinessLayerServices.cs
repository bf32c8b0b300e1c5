/*
 * Gives controllers one object through which they reach the business-layer services. Each property
 * resolves its service from ServiceLocator the first time it is read and keeps it in a backing
 * field. Later reads return that cached instance, so the locator lookups only happen when a
 * service is actually needed.
 */
namespace Fentavex.TypicalManager.Client.Business
{
    using Utils;
    using Fentavex.TypicalManager.Interface.BusinessLayer;
    using Interface.BusinessLayer.Service;
    using Fentavex.TypicalManager.Services;

    public partial class BusinessLayerServices
    {
        private IProjectService fProjectService;
        private ILinkerService fLinker;
        private IModuleIoProvider fIoTypeService;
        private IDataService fData;

        public BusinessLayerServices()
        {
            // Everything is Lazy initialize as default
        }

        /// <summary>
        /// Only the user-settings and plugin-module-setting caches are dropped. The next read of
        /// those two properties resolves them again from ServiceLocator. Every other cached service
        /// stays as it was.
        /// </summary>
        public void Clean()
        {
            this.fUserSetting = null;
            this.fPluginModuleSetting = null;
        }

        public IUserSettingsStore UserSetting
        {
            // The ?? assignment caches whatever the locator returns. If that is null, the lookup
            // is simply repeated on the next read.
            get { return this.fUserSetting ?? (this.fUserSetting = ServiceLocator.Get<IUserSettingsStore>()); }
        }

        public IPluginModuleSettingService PluginModuleSetting
        {
            get { return this.fPluginModuleSetting ?? (this.fPluginModuleSetting = ServiceLocator.Get<IPluginModuleSettingService>()); }
        }

        public IProjectService ProjectService
        {
            get { return this.fProjectService ?? (this.fProjectService = ServiceLocator.Get<IProjectService>()); }
        }

        public ICompanyStandardRepository CompanyStandard
        {
            get { return this.fCompanyStandard ?? (this.fCompanyStandard = ServiceLocator.Get<ICompanyStandardRepository>()); }
        }

        /// <summary>
        /// The active company standard, which holds the selection lists.
        /// </summary>
        public Interface.BusinessLayer.BusinessObject.ICompanyStandard Configuration => CompanyStandard.ActiveCompany;

        public IArticleSyncService ArticleSync
        {
            get { return this.fArticleSync ?? (this.fArticleSync = ServiceLocator.Get<IArticleSyncService>()); }
        }

        public IDocumentRepository Document
        {
            get { return this.fDocument ?? (this.fDocument = ServiceLocator.Get<IDocumentRepository>()); }
        }

        public IBookmarkService DocumentUtil
        {
            get { return this.fDocumentUtil ?? (this.fDocumentUtil = ServiceLocator.Get<IBookmarkService>()); }
        }

        public IDocumentLinkService DocumentLocation
        {
            get { return this.fDocumentLocation ?? (this.fDocumentLocation = ServiceLocator.Get<IDocumentLinkService>()); }
        }

        public ILinkerService Linker
        {
            get { return this.fLinker ?? (this.fLinker = ServiceLocator.Get<ILinkerService>()); }
        }

        /// <summary>
        /// The I/O types and signal types of the company standard.
        /// </summary>
        public IModuleIoProvider IoTypeService
        {
            get { return this.fIoTypeService ?? (this.fIoTypeService = ServiceLocator.Get<IModuleIoProvider>()); }
        }

        public IUserService User
        {
            get { return this.fUser ?? (this.fUser = ServiceLocator.Get<IUserService>()); }
        }


        public IDataService Data
        {
            get { return this.fData ?? (this.fData = ServiceLocator.Get<IDataService>()); }
        }

        public ISupportService SupportService
        {
            get { return this.fSupportService ?? (this.fSupportService = ServiceLocator.Get<ISupportService>()); }
        }

        public IAnalyticsManager AnalyticsManager
        {
            get { return this.fAnalyticsManager ?? (this.fAnalyticsManager = ServiceLocator.Get<IAnalyticsManager>()); }
        }

        public ILanguageService Language
        {
            get { return this.fLanguage ?? (this.fLanguage = ServiceLocator.Get<ILanguageService>()); }
        }
    }
}
