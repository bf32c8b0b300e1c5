/*
 * Client for the catalogue web service. The URL provider builds every address and the executor
 * sends every request. Reads go through Get, which asks for translated values when Language is
 * set. Company lookups and the changed-article list always use the plain request. An article
 * lookup makes a second request for custom field values when the article has an id.
 */
using System;
using System.Collections.Generic;
using Fentavex.TypicalManager.Connector.BeeFinity.Interfaces;

namespace Fentavex.TypicalManager.Connector.BeeFinity.Connector
{
    public class BeeFinityConnector : IBeeFinityConnector
    {
        private readonly IBeeFinityUrlProvider fUrlProvider;
        private readonly IBeeFinityWebRequestExecutor fExecutor;

        public BeeFinityConnector(IBeeFinityUrlProvider urlProvider, IBeeFinityWebRequestExecutor executor)
        {
            fUrlProvider = urlProvider;
            fExecutor = executor;
        }

        public string Language { get; set; }

        /// <summary>
        /// Without an article number the catalogue opens on the company's own page.
        /// </summary>
        public void OpenBeeFinity(string articleNumber)
        {
            // A null or blank number first asks for the company, one extra request, to build the
            // company page address.
            fExecutor.Start(string.IsNullOrWhiteSpace(articleNumber)
                ? fUrlProvider.GetUri_OpenApplication(GetCompanyName())
                : fUrlProvider.GetUri_OpenApplicationByArticle(articleNumber));
        }

        public IArticleDto GetArticleByArticleNumber(string articleNumber) => GetArticle(fUrlProvider.GetUri_ArticleById(articleNumber));

        public IArticleDto GetArticleByRefId(string refId) => GetArticle(fUrlProvider.GetUri_ArticleByRefId(refId));

        public ICustomFieldDto[] GetCustomFields() => Get<CustomFieldDto[]>(fUrlProvider.GetUri_CustomFields());

        /// <summary>
        /// True when the company request returns an object.
        /// </summary>
        public bool ValidateConnection() => GetCompany() != null;

        public string ValidateApiKey(string apiKey) =>
            fExecutor.ExecuteWebRequestForApiKeyValidation(fUrlProvider.GetUri_CompanyNameCurrent(), apiKey);

        public string GetCompanyName() => GetCompany()?.Name;

        /// <summary>
        /// Gives an empty array when there is no company or it lists no languages.
        /// </summary>
        public IEnumerable<string> GetContentLanguages() => GetCompany()?.ContentLanguages ?? new string[0];

        public ArticleIdentifierDto[] GetArticleIdentifierDtosByDate(DateTime lastChangedDate) =>
            fExecutor.ExecuteWebRequest_Get<ArticleIdentifierDto[]>(fUrlProvider.GetUri_ArticlesByLastChangedDate(lastChangedDate));

        private ArticleDto GetArticle(string uri)
        {
            var article = Get<ArticleDto>(uri);
            // The custom field request is made only when the article was found and has a BfId.
            if (article?.BfId != null)
                article.CustomFieldValueDtos = Get<CustomFieldValueDto[]>(fUrlProvider.GetUri_ArticleCustomFieldValues(article.BfId.ToString()));
            return article;
        }

        /// <summary>
        /// With a language set, the catalogue answers in it.
        /// </summary>
        private T Get<T>(string uri) where T : class => string.IsNullOrEmpty(Language)
            ? fExecutor.ExecuteWebRequest_Get<T>(uri)
            : fExecutor.ExecuteWebRequest_Get_TranslatedValue<T>(uri, Language);

        /// <summary>
        /// Not cached: GetCompanyName, GetContentLanguages and ValidateConnection each send their
        /// own request.
        /// </summary>
        private CompanyDto GetCompany() => fExecutor.ExecuteWebRequest_Get<CompanyDto>(fUrlProvider.GetUri_CompanyNameCurrent());

        private sealed class CompanyDto
        {
            public string Name { get; set; }
            public string[] ContentLanguages { get; set; }
        }
    }
}
