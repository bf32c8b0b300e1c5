using System.Collections;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces;
using Fentavex.TypicalManager.Interface.BusinessLayer.Service.Support;

namespace Fentavex.TypicalManager
{
    /// <summary>
    /// Synchronisation of the articles with the external article catalogue.
    /// </summary>
    public interface IArticleSyncService
    {
        bool IsBeeFinityEnabled { get; }

        bool IsSyncActive { get; }

        IBeeFinityConnector BeeFinityConnector { get; }

        IGuiProgressController GuiAutoUpdateProgress { get; }

        IList BeeFinityArticlePropertyDisplayValues();

        void SyncAllArticles();

        void SyncOutdatedArticles();

        string GetValidateBeeFinitySettings(string apiKey);

        string GetCompanyName();

        /// <summary>
        /// The catalogue company's name and the content languages it offers, in one call.
        /// </summary>
        (string companyName, System.Collections.Generic.IEnumerable<string> languages) GetLanguagesAndCompanyName();

        System.Collections.Generic.IEnumerable<string> GetArticleGroupNames();

        void SaveBeeFinitySettings(string apiKey, string apiLanguage);
    }
}
