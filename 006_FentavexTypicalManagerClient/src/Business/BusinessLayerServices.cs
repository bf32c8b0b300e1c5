namespace Fentavex.TypicalManager.Client.Business
{
    using Utils;
    using Fentavex.TypicalManager.Interface.BusinessLayer;
    using Interface.BusinessLayer.Service;

    public partial class BusinessLayerServices
    {
        private IProjectService fProjectService;
        private ILinkerService fLinker;
        private IDataService fData;

        public BusinessLayerServices()
        {
            // Everything is Lazy initialize as default
        }

        /// <summary>
        /// Only the user and plugin module settings are dropped, so the next read fetches them
        /// again from ServiceLocator. All other cached services are kept.
        /// </summary>
        public void Clean()
        {
            this.fUserSetting = null;
            this.fPluginModuleSetting = null;
        }

        public IUserSetting UserSetting
        {
            // Each service is resolved on its first read and cached. A null result is not cached,
            // so the locator is asked again on the next read.
            get { return this.fUserSetting ?? (this.fUserSetting = ServiceLocator.Get<IUserSetting>()); }
        }

        public IPluginModuleSetting PluginModuleSetting
        {
            get { return this.fPluginModuleSetting ?? (this.fPluginModuleSetting = ServiceLocator.Get<IPluginModuleSetting>()); }
        }

        public IProjectService ProjectService
        {
            get { return this.fProjectService ?? (this.fProjectService = ServiceLocator.Get<IProjectService>()); }
        }

        public ICompanyStandard CompanyStandard
        {
            get { return this.fCompanyStandard ?? (this.fCompanyStandard = ServiceLocator.Get<ICompanyStandard>()); }
        }

        public IArticleSync ArticleSync
        {
            get { return this.fArticleSync ?? (this.fArticleSync = ServiceLocator.Get<IArticleSync>()); }
        }

        public IDocument Document
        {
            get { return this.fDocument ?? (this.fDocument = ServiceLocator.Get<IDocument>()); }
        }

        public IDocumentUtil DocumentUtil
        {
            get { return this.fDocumentUtil ?? (this.fDocumentUtil = ServiceLocator.Get<IDocumentUtil>()); }
        }

        public IDocumentLocation DocumentLocation
        {
            get { return this.fDocumentLocation ?? (this.fDocumentLocation = ServiceLocator.Get<IDocumentLocation>()); }
        }

        public ILinkerService Linker
        {
            get { return this.fLinker ?? (this.fLinker = ServiceLocator.Get<ILinkerService>()); }
        }

        public IUser User
        {
            get { return this.fUser ?? (this.fUser = ServiceLocator.Get<IUser>()); }
        }


        public IDataService Data
        {
            // Unlike the other services, Data does not come from ServiceLocator.
            get { return this.fData ?? (this.fData = Data<DataService>.No1.No1); }
        }

        public ISupportService SupportService
        {
            get { return this.fSupportService ?? (this.fSupportService = ServiceLocator.Get<ISupportService>()); }
        }

        public IAnalyticsManager AnalyticsManager
        {
            get { return this.fAnalyticsManager ?? (this.fAnalyticsManager = ServiceLocator.Get<IAnalyticsManager>()); }
        }

        public ILanguage Language
        {
            get { return this.fLanguage ?? (this.fLanguage = ServiceLocator.Get<ILanguage>()); }
        }
    }
}
