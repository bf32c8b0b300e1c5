/*
 * Backing fields for the lazily resolved service properties, one per service interface, each
 * starting null. fDocumentUtil holds a bookmark service and fDocumentLocation a document link
 * service, whatever their names suggest.
 */
namespace Fentavex.TypicalManager.Client.Business
{
    using Fentavex.TypicalManager.Services;

    /// <summary>
    /// The cached services of the lazy properties.
    /// </summary>
    public partial class BusinessLayerServices
    {
        private IUserSettingsStore fUserSetting;
        private IPluginModuleSettingService fPluginModuleSetting;
        private ICompanyStandardRepository fCompanyStandard;
        private IArticleSyncService fArticleSync;
        private IDocumentRepository fDocument;
        private IBookmarkService fDocumentUtil;
        private IDocumentLinkService fDocumentLocation;
        private IUserService fUser;
        private ISupportService fSupportService;
        private IAnalyticsManager fAnalyticsManager;
        private ILanguageService fLanguage;
    }
}
